using Lanravex.Levels.Core;
using UnityEngine;

namespace Game.Assets
{
    /// <summary>
    /// Each run of levelsPerTheme levels shares a theme; the themes repeat in order.
    /// </summary>
    public class ThemeSelector : MonoBehaviour
    {
        public Theme[] themes;
        public int levelsPerTheme;

        public Theme SelectTheme(LevelId levelId)
        {
            return themes[(levelId.levelNo - 1) / levelsPerTheme % themes.Length];
        }
    }
}
