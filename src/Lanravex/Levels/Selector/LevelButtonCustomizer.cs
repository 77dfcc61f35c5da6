/*
 * A hook that lets a game adjust each level button after it is created.
 */
using Lanravex.Levels.Core;
using UnityEngine;

namespace Lanravex.Levels.Selector
{

    public abstract class LevelButtonCustomizer : MonoBehaviour
    {
        public abstract void Customize(LevelButton levelButton, LevelId currentLevelId);
    }

}
