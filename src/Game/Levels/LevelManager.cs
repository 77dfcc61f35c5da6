/*
 * Owns the current level id and its restart count; every start or restart runs StartLevel, which
 * cancels any running animation, loads the blueprint, rebuilds slots, characters and walls, and
 * resets input, undo history, the moves counter, pointers, the game menu and analytics for the new
 * board. Restart goes through the skip-level menu when that menu asks for it, and
 * ChangeToNextLevel is the only level change here that saves the id itself. LevelMovement calls
 * AnyGoalLeft and LevelCompleted after moves; LevelCompleted records progress and opens the final
 * or the normal completion menu.
 */
using Game.Characters;
using Game.Guidance;
using Game.Persistence;
using Game.Slots;
using Game.Tracking;
using Game.UI.AllLevelsCompleted;
using Game.UI.Game;
using Game.UI.LevelCompleted;
using Game.UI.SkipLevel;
using Game.Undos;
using Lanravex.Data.Events;
using Lanravex.Data.Spatial;
using Lanravex.Extensions;
using Lanravex.Levels.Core;
using Lanravex.UI.Core;
using UnityEngine;

namespace Game.Levels
{
    /// <summary>
    /// Builds the board of the current level and starts, restarts and changes levels.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public GameObject slotPrefab;
        public GameObject characterPrefab;
        public GameObject wallPrefab;
        public GameObject board;
        public GameObject characters;
        public GameMenu gameMenu;
        public InputManager inputManager;
        public UndoManager undoManager;
        public Pointers pointers;
        public Progress progress;
        public GameAnalytics analytics;
        public Menus menus;

        public LevelId currentLevelId;
        /// <summary>
        /// Restarts of the current level; reset to 0 on every level change and passed to analytics
        /// and the skip-level menu.
        /// </summary>
        public int levelRestarts;

        /// <summary>
        /// Indexed [x][z]: x is the column in a row string, z counts rows up from the last string.
        /// </summary>
        private Slot[][] slots;
        /// <summary>
        /// Once set, stays set; it only has effect while the first level is still uncompleted.
        /// </summary>
        private bool tutorialPointer;

        private void Start()
        {
            currentLevelId = progress.GetCurrentLevel();
            StartLevel();
        }

        public void Restart()
        {
            SkipLevelMenu skipLevelMenu = menus.Get<SkipLevelMenu>();
            if (skipLevelMenu.ShouldBeDisplayed(currentLevelId, levelRestarts))
            {
                menus.Transition(skipLevelMenu);
            }
            else
            {
                ConfirmRestart();
            }
        }

        public void ConfirmRestart()
        {
            levelRestarts += 1;
            StartLevel();
            menus.Transition<GameMenu>();
        }

        public void ChangeToNextLevel()
        {
            currentLevelId = currentLevelId.Next();
            levelRestarts = 0;
            // Saved before the board is built, so the new level is restored on the next launch.
            PersistCurrentLevel();
            StartLevel();
        }

        public void RestartLastLevel()
        {
            levelRestarts = 0;
            StartLevel();
        }

        public void StartOrResumeLevel(LevelId levelId)
        {
            // Choosing the level already in play keeps the board, its moves and its restart count
            // as they are.
            if (!levelId.Equals(currentLevelId))
            {
                currentLevelId = levelId;
                levelRestarts = 0;
                StartLevel();
            }
        }

        public void PersistCurrentLevel()
        {
            progress.SetCurrentLevel(currentLevelId);
        }

        /// <summary>
        /// From now on every move of the first level is forced until it is completed.
        /// </summary>
        public void ActivateTutorialPointer()
        {
            tutorialPointer = true;
            // On any other level the flag just waits until StartLevel reaches the first level.
            if (IsTutorialPointerLevel())
            {
                pointers.ForceAllMoves();
                gameMenu.RefreshHintPanel(pointers.ShouldOfferHint(), pointers.GetMovesMade());
            }
        }

        private bool IsTutorialPointerLevel()
        {
            return tutorialPointer && currentLevelId.Equals(LevelId.FirstLevel()) && !progress.IsLevelCompleted(currentLevelId);
        }

        public bool AnyGoalLeft()
        {
            // Scans every slot; the level counts as completed once no goal is left.
            foreach (Slot[] column in slots)
            {
                foreach (Slot slot in column)
                {
                    if (slot.HasGoal())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void LevelCompleted()
        {
            // Analytics only report a first completion, so they go before progress records it.
            analytics.LevelCompleted(currentLevelId, levelRestarts);
            inputManager.LevelCompleted();
            progress.LevelCompleted(currentLevelId);
            // Only the last level of its own pack counts as last here.
            if (progress.IsLastLevel(currentLevelId))
            {
                menus.Transition<AllLevelsCompletedMenu>();
            }
            else
            {
                menus.Transition<LevelCompletedMenu>();
            }
        }

        private void StartLevel()
        {
            // Cancelled first, so the old board's animation steps and end handling never run
            // against the new board.
            GetComponent<LevelMovement>().CancelAnyOngoingMovement();
            // levelNo is 1-based: level 1 of a pack is index 0 of its levels array.
            Level level = new Level(currentLevelId, LevelPack.Load(currentLevelId.packNo).levels[currentLevelId.levelNo - 1]);
            board.ClearChildren(DestroyStrategy.IMMEDIATE);
            characters.ClearChildren(DestroyStrategy.IMMEDIATE);
            BuildBoard(level.blueprint);
            inputManager.SetSlotSelector(new SlotSelector(slots));
            inputManager.ClearSolution();
            // Undo history refers to the old board's slots and characters, so it cannot outlive
            // it.
            undoManager.Clear();
            gameMenu.SetMovesLeft(level.blueprint.moves);
            pointers.LevelStarted(level);
            // Must come after pointers.LevelStarted, which resets forcedMoves to 0.
            if (IsTutorialPointerLevel())
            {
                pointers.ForceAllMoves();
            }
            gameMenu.LevelStarted(level);
            // No move is made yet, so the moves count passed is 0.
            gameMenu.RefreshHintPanel(pointers.ShouldOfferHint(), 0);
            analytics.LevelStarted(currentLevelId, levelRestarts);
        }

        private void BuildBoard(LevelBlueprint blueprint)
        {
            string[] rows = blueprint.rows;
            int depth = rows.Length;
            // Width comes from the first row; a shorter row later would index past its end.
            slots = new Slot[rows[0].Length][];
            for (int x = 0; x < slots.Length; x++)
            {
                slots[x] = new Slot[depth];
                for (int z = 0; z < depth; z++)
                {
                    // Rows are listed top first: with rows {"G.", "N#"}, slot (0,0) takes 'N' from
                    // the last row and slot (0,1) takes 'G'.
                    slots[x][z] = CreateSlot(x, z, rows[depth - 1 - z][x]);
                }
            }
            // Neighbors are linked only once every slot exists.
            foreach (Slot[] column in slots)
            {
                foreach (Slot slot in column)
                {
                    slot.SetNeighbors(slots);
                }
            }
            foreach (string wall in blueprint.walls)
            {
                string[] parts = wall.Split(',');
                // Each entry reads "x,z,direction", so "2,0,E" walls the east side of slot (2,0);
                // a malformed number makes int.Parse throw.
                CreateWall(slots[int.Parse(parts[0])][int.Parse(parts[1])], Direction.ForName(parts[2]));
            }
        }

        private Slot CreateSlot(int x, int z, char symbol)
        {
            Slot slot = Instantiate(slotPrefab, new Vector3(x, 0, z), Quaternion.identity, board.transform).GetComponent<Slot>();
            slot.x = x;
            slot.z = z;
            // '#' has no platform, 'G' is a goal, N, E, S or W places a character facing that way,
            // and any other symbol is a plain platform.
            slot.SetPlatform(symbol != '#');
            slot.SetGoalStatusAndVisuals(symbol == 'G');
            if ("NESW".IndexOf(symbol) >= 0)
            {
                Character character = Instantiate(characterPrefab, slot.ToPosition(), Quaternion.identity, characters.transform).GetComponent<Character>();
                character.SetDirection(Direction.ForName(symbol.ToString()));
                slot.SetCharacter(character);
            }
            return slot;
        }

        private void CreateWall(Slot slot, Direction direction)
        {
            // The wall prefab stands on a slot's north side; it is turned to the given side.
            Vector3 position = new Vector3(slot.x + direction.x * 0.5f, 0, slot.z + direction.z * 0.5f);
            // Facing east from slot (2,0) puts the wall at (2.5, 0, 0), on the edge between the
            // two slots.
            GameObject wall = Instantiate(wallPrefab, position, direction.ToRotation(), board.transform);
            slot.SetWall(direction, wall);
            Slot neighbor = slot.GetNeighborInDirection(direction);
            // One wall object serves both sides; an edge slot has no neighbor to share it with.
            if (neighbor != null)
            {
                neighbor.SetWall(direction.Inverse(), wall);
            }
        }
    }
}
