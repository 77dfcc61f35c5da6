/*
 * Creates level buttons for the current pack on demand. Index 0 becomes level 1, the pack's
 * completed count picks a state, the prefab for that state is cloned under parent, and the button
 * is then initialized and customized.
 */
using System;
using System.Linq;
using Lanravex.Levels.Core;
using Lanravex.Progress;
using Lanravex.UI.Core;
using Lanravex.UI.Scroll;
using UnityEngine;

namespace Lanravex.Levels.Selector
{

    public class LevelButtonInstantiator : ItemInstantiator
    {
        public AbstractProgress progress;

        public LevelStatePrefab[] levelStatePrefabs;

        public Menu callbackMenu;

        public LevelButtonCustomizer customizer;

        private LevelId currentLevelId;

        public void SetCurrentLevel(LevelId currentLevelId)
        {
            this.currentLevelId = currentLevelId;
        }

        public override GameObject Instantiate(int index)
        {
            // SetCurrentLevel must run before any button is built.
            if (currentLevelId == null)
            {
                throw new SystemException("Current level not set");
            }

            int levelNo = index + 1;

            int completedLevels = progress.GetCompletedLevelsForPack(currentLevelId.packNo);

            LevelState state = DetermineState(levelNo, completedLevels);

            LevelButton levelButton = CreateAppropriateLevelButton(state);

            LevelId levelId = LevelId.Of(currentLevelId.packNo, levelNo);

            // callbackMenu must implement LevelButtonCallback, or this cast throws.
            levelButton.Initialize(levelId, state, (LevelButtonCallback) callbackMenu);

            customizer.Customize(levelButton, currentLevelId);

            return levelButton.gameObject;
        }

        /// <summary>
        /// With 3 levels completed, levels 1 to 3 are COMPLETED, 4 is UNLOCKED, 5 is UNLOCKABLE,
        /// and 6 onward are LOCKED.
        /// </summary>
        private LevelState DetermineState(int levelNo, int completedLevels)
        {
            if (levelNo <= completedLevels)
            {
                return LevelState.COMPLETED;
            }

            if (levelNo == completedLevels + 1)
            {
                return LevelState.UNLOCKED;
            }

            if (levelNo == completedLevels + 2)
            {
                return LevelState.UNLOCKABLE;
            }

            return LevelState.LOCKED;
        }
        
        private LevelButton CreateAppropriateLevelButton(LevelState state)
        {
            // First throws when no entry matches the state, so levelStatePrefabs needs one entry
            // per state; when there are duplicates, the first one wins.
            GameObject prefab = levelStatePrefabs.First(it => it.state == state).prefab;
            return Instantiate(prefab, parent.transform).GetComponent<LevelButton>();
        }
        
    }

}
