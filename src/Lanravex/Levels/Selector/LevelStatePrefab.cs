/*
 * An inspector pair that maps one level state to the button prefab used for it.
 */
using System;
using Lanravex.Levels.Core;
using UnityEngine;

namespace Lanravex.Levels.Selector
{

    [Serializable]
    public class LevelStatePrefab
    {
        public LevelState state;
        public GameObject prefab;
    }

}
