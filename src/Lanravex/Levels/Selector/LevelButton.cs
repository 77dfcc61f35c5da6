/*
 * A button for one level in the selector; the instantiator fills it through Initialize, and a
 * click is sent to a LevelButtonCallback according to the level's state.
 */
using Lanravex.Levels.Core;
using Lanravex.UI.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.Levels.Selector
{

    [RequireComponent(typeof(Button))]
    public class LevelButton : MonoBehaviour
    {
        private const string NAME_TEMPLATE = "Level Button {0}-{1}";

        public Image decoration;

        private LevelId levelId;
        private LevelState state;

        private LevelButtonCallback callback;

        public void Initialize(LevelId levelId, LevelState state, LevelButtonCallback callback)
        {
            // Pack 2 level 7 names the object "Level Button 2-7".
            name = string.Format(NAME_TEMPLATE, levelId.packNo, levelId.levelNo);

            this.levelId = levelId;
            this.state = state;
            this.callback = callback;
        }

        public LevelId GetLevelId()
        {
            return levelId;
        }

        public LevelState GetState()
        {
            return state;
        }

        /// <summary>
        /// Completed and unlocked levels start or resume, an unlockable level requests unlocking,
        /// and a click on a locked level is ignored.
        /// </summary>
        public void LevelClicked()
        {
            if (state == LevelState.COMPLETED || state == LevelState.UNLOCKED)
            {
                callback.StartOrResumeLevel(levelId);
            }
            else if (state == LevelState.UNLOCKABLE)
            {
                callback.LevelUnlocked(levelId);
            }
        }
    }

}
