/*
 * Turns pointer gestures on the board into swipe moves between neighbouring slots. PointerDown
 * picks a character slot near the touch and starts a swipe. PointerMove and PointerUp each try the
 * move once the pointer has travelled past their own threshold. A move that is performed blocks
 * input and disables the game menu buttons until ReturnControl is called; a move that is refused
 * returns to idle. When GameLogs.SOLUTION is set, counted moves are appended to solutionString in
 * the format that SolutionFactory parses.
 */
using Game.Audio;
using Game.Constants;
using Game.Guidance;
using Game.Levels;
using Game.Moves;
using UnityEngine;
using UnityEngine.EventSystems;
using Lanravex.UI.Core;
using Lanravex.Animation;
using Lanravex.Data.Spatial;

namespace Game.Slots
{
    public class InputManager : MonoBehaviour
    {
        /// <summary>
        /// IDLE waits for a press, SWIPING holds a chosen start slot, and BLOCKED ignores all
        /// pointer input until SetIdle or ReturnControl.
        /// </summary>
        public enum State
        {
            IDLE, SWIPING, BLOCKED
        }

        public GameObject selectionPrefab;
        public Menu gameMenu;
        public GameFx fx;
        
        /// <summary>
        /// Each threshold is a world-space distance. The down threshold bounds how far a press may
        /// land from a character slot on each axis; the move and up thresholds are the travel
        /// needed before a swipe turns into a move attempt.
        /// </summary>
        public float downDistanceThreshold;
        public float moveDistanceThreshold;
        public float upDistanceThreshold;

        private Pointers pointers;
        private LevelMovement levelMovement;
        private SlotSelector slotSelector;
        private State state;
        private Slot fromSlot;
        private Vector3 startPosition;
        private GameObject currentSelection;

        /// <summary>
        /// Space-separated entries of the form "x,z,directionName", one for each counted move, e.g.
        /// "1,2,north 3,0,west".
        /// </summary>
        public string solutionString = string.Empty;

        public void Awake()
        {
            pointers = GetComponent<Pointers>();
            levelMovement = GetComponent<LevelMovement>();
            SetIdle();
        }

        public void SetIdle()
        {
            state = State.IDLE;
            fromSlot = null;
        }

        public void SetSlotSelector(SlotSelector slotSelector)
        {
            this.slotSelector = slotSelector;
        }

        public void PointerDown(Vector3 position)
        {
            if (state != State.BLOCKED)
            {
                // Returns null when no character slot is close enough, and the manager then drops
                // back to idle.
                Slot slot = slotSelector.GetSelectedSlotOrNull(position, downDistanceThreshold);
                if (slot != null)
                {
                    fromSlot = slot;
                    startPosition = position;
                    state = State.SWIPING;

                    // The start slot is still armed even when forced moves remain and it does not
                    // match; only the selection marker and sound are skipped in that case.
                    if (!pointers.ForcedMovesRemaining() || pointers.SlotMatchesCurrentMove(fromSlot))
                    {
                        ScaleDownAndForgetAnyExistingSelection();
                        currentSelection = Instantiate(selectionPrefab, slot.ToPosition(), Quaternion.identity, transform);
                        fx.Play(fx.characterSelected);
                    }
                }
                else
                {
                    SetIdle();
                }
            }
        }

        private void ScaleDownAndForgetAnyExistingSelection()
        {
            if (currentSelection != null)
            {
                // The old marker is left to its scale animation and is only forgotten here, so a
                // new marker can be created without losing it.
                currentSelection.GetComponent<ScaleAnimation>().Restart();
                currentSelection = null;
            }
        }

        public void PointerMove(Vector3 position)
        {
            AttemptMoveIfThresholdExceeded(position, moveDistanceThreshold);
        }

        public void PointerUp(Vector3 position)
        {
            AttemptMoveIfThresholdExceeded(position, upDistanceThreshold);
            // Still SWIPING here means the release was too short to attempt a move, because
            // AttemptMove always leaves the state BLOCKED or IDLE.
            if (state == State.SWIPING)
            {
                ScaleDownAndForgetAnyExistingSelection();
                SetIdle();
            }
        }

        private void AttemptMoveIfThresholdExceeded(Vector3 position, float distanceThreshold)
        {
            if (state == State.SWIPING)
            {
                // Example: a swipe from (2,0,3) to (2.6,0,3.1) covers about 0.61 units, so it is
                // attempted only if the threshold is below that.
                float distance = Vector3.Distance(startPosition, position);
                if (distance > distanceThreshold)
                {
                    Direction dominantDirection = Direction.GetDominantDirection(startPosition, position);
                    // At the edge of the board there is no neighbour in that direction, and the
                    // null is passed on unchanged.
                    Slot neighborSlot = fromSlot.GetNeighborInDirection(dominantDirection);
                    AttemptMove(fromSlot, neighborSlot);
                    ScaleDownAndForgetAnyExistingSelection();
                }
            }
        }

        private void AttemptMove(Slot fromSlot, Slot toSlot)
        {
            MoveSequence movePerformed = levelMovement.AttemptMove(fromSlot, toSlot);
            if (movePerformed != null)
            {
                if (GameLogs.SOLUTION && movePerformed.CountsAsMove())
                {
                    // Trim removes the leading space the first entry gets, so "" becomes
                    // "1,2,north" rather than " 1,2,north".
                    solutionString += $" {fromSlot.x},{fromSlot.z},{fromSlot.GetDirectionToNeighbor(toSlot).name}";
                    solutionString = solutionString.Trim();
                }
                gameMenu.SetAllButtonsEnabled(false);
                SetBlocked();
            }
            else
            {
                SetIdle();
            }
        }

        private void SetBlocked()
        {
            // Clearing fromSlot means later pointer moves cannot reuse the old start slot once
            // control comes back.
            state = State.BLOCKED;
            fromSlot = null;
        }

        public void ReturnControl()
        {
            SetIdle();
            gameMenu.SetAllButtonsEnabled(true);
        }

        public void ClearSolution()
        {
            solutionString = string.Empty;
        }

        public void LevelCompleted()
        {
            if (GameLogs.SOLUTION)
            {
                Debug.Log(solutionString);
            }
        }

        /// <summary>
        /// Drops the last logged entry, e.g. "1,2,north 3,0,west" becomes "1,2,north"; a single
        /// entry leaves an empty string.
        /// </summary>
        public void Undo()
        {
            if (solutionString.Contains(" "))
            {
                solutionString = solutionString.Substring(0, solutionString.LastIndexOf(' '));
            }
            else
            {
                ClearSolution();
            }
        }

        public State GetState()
        {
            return state;
        }
    }
}
