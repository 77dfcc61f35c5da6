/*
 * Turns each swipe into its result at once (facing, undo entry, slot contents, moves counter,
 * pointers) and returns a MoveSequence that only animates what already happened. Update advances
 * the one running sequence each frame; when it finishes, SequenceEnded returns control and checks,
 * in order, a fall, a finished level and running out of moves. While a sequence runs, the board
 * already holds the final state. StartLevel cancels any sequence before it rebuilds the board.
 */
using Game.Characters;
using Game.Guidance;
using Game.Moves;
using Game.Slots;
using Game.UI.Death;
using Game.UI.Game;
using Game.UI.OutOfMoves;
using Game.Undos;
using Lanravex.Data.Spatial;
using Lanravex.Extensions;
using UnityEngine;

namespace Game.Levels
{
    /// <summary>
    /// Applies a swipe by the rules of a move at once and animates it over the next frames.
    /// </summary>
    public class LevelMovement : MonoBehaviour
    {
        /// <summary>
        /// Step durations are in seconds, as Update feeds Time.deltaTime; fallDepth is how far
        /// below the board a falling character sinks.
        /// </summary>
        public float turnDuration = 0.1f;
        public float moveDuration = 0.2f;
        public float flipDuration = 0.4f;
        public float fallDuration = 0.4f;
        public float fallDepth = 2;

        private LevelManager levelManager;
        /// <summary>
        /// The only running animation, or null when none is running.
        /// </summary>
        private MoveSequence sequence;

        private void Awake()
        {
            levelManager = GetComponent<LevelManager>();
        }

        /// <summary>
        /// Null when nothing happens: no slot that way, or a move other than the forced one.
        /// </summary>
        public MoveSequence AttemptMove(Slot from, Slot to)
        {
            Pointers pointers = levelManager.pointers;
            // While forced moves remain, any other swipe does nothing at all, not even a turn.
            if (to == null || (pointers.ForcedMovesRemaining() && !pointers.IsCurrentMove(from, to)))
            {
                return null;
            }
            Character character = from.GetCharacter();
            Direction oldDirection = character.GetDirection();
            Direction direction = from.GetDirectionToNeighbor(to);
            // A wall or another character in the way leaves only a turn: no move is counted and no
            // undo entry is made.
            bool countsAsMove = !from.HasWallInDirection(direction) && !to.HasCharacter();
            bool falls = countsAsMove && !to.HasPlatform();
            sequence = new MoveSequence(countsAsMove, falls);
            // Facing changes at once, so game logic sees the final direction; AddTurn then winds
            // the rotation back to animate it.
            character.SetDirection(direction);
            AddTurn(character, oldDirection, direction);
            if (countsAsMove)
            {
                // Read before GoalReached, so the undo command records that a goal was here.
                bool goal = to.HasGoal();
                levelManager.undoManager.Push(new MoveCommand(levelManager.characters, character, from, to, oldDirection, goal));
                // The target slot gets the character only in the plain case: on a goal it rides
                // the flipping platform, and when falling it leaves the board.
                from.ClearCharacter();
                levelManager.gameMenu.DecrementMovesLeft();
                pointers.MoveMade(from, to);
                Transform characterTransform = character.transform;
                sequence.AddStep(moveDuration, p => characterTransform.position = Vector3.Lerp(from.ToPosition(), to.ToPosition(), p));
                if (goal)
                {
                    to.GoalReached();
                    AddFlip(character, to.GetThePlatform());
                }
                else if (falls)
                {
                    sequence.AddStep(fallDuration, p =>
                    {
                        characterTransform.position = to.ToPosition().WithY(-fallDepth * p);
                        characterTransform.localScale = V3.Uniform(1 - p);
                    });
                }
                else
                {
                    to.SetCharacter(character);
                }
            }
            return sequence;
        }

        private void AddTurn(Character character, Direction oldDirection, Direction direction)
        {
            // A zero delta, a swipe in the direction already faced, adds no turn step.
            int delta = Turns.GetTurnDeltaPreferringRight(oldDirection.yRotation, direction.yRotation);
            if (delta != 0)
            {
                Transform characterTransform = character.transform;
                // SetDirection already snapped the rotation, so it is reset to the old facing for
                // the animation to start from.
                characterTransform.rotation = oldDirection.ToRotation();
                sequence.AddStep(turnDuration, p => characterTransform.rotation = Quaternion.Euler(0, oldDirection.yRotation + delta * p, 0));
            }
        }

        /// <summary>
        /// The character rides the platform as it turns over, leaving its plain side up.
        /// </summary>
        private void AddFlip(Character character, Transform platform)
        {
            // Parented to the platform, the character turns over with it.
            character.AssignParent(platform.gameObject);
            float flipped = 0;
            sequence.AddStep(flipDuration, p =>
            {
                // Rotate is relative, so each frame applies only the change since the last one:
                // progress 0.25 then 0.5 applies -45 and then -45 again, reaching -180 in total at
                // 1.
                platform.Rotate(-180 * p - flipped, 0, 0, Space.World);
                flipped = -180 * p;
            });
        }

        public void CancelAnyOngoingMovement()
        {
            sequence = null;
        }

        private void Update()
        {
            if (sequence != null)
            {
                sequence.Update(Time.deltaTime);
                if (sequence.IsDone())
                {
                    // Cleared before the end handling, so nothing started from that handling is
                    // wiped out afterwards.
                    MoveSequence ended = sequence;
                    sequence = null;
                    SequenceEnded(ended);
                }
            }
        }

        private void SequenceEnded(MoveSequence ended)
        {
            // Control comes back after every attempt, including a turn only.
            levelManager.inputManager.ReturnControl();
            if (!ended.CountsAsMove())
            {
                return;
            }
            GameMenu gameMenu = levelManager.gameMenu;
            // A fall is checked before completion, and completion before moves left, so a move
            // that reaches the last goal with 0 moves left still wins the level.
            if (ended.Falls())
            {
                levelManager.analytics.ReportBrokenLevel(levelManager.currentLevelId, gameMenu.GetMovesLeft());
                levelManager.menus.Transition<DeathMenu>();
            }
            else if (!levelManager.AnyGoalLeft())
            {
                levelManager.LevelCompleted();
            }
            else if (!gameMenu.AnyMovesLeft())
            {
                levelManager.menus.Transition<OutOfMovesMenu>();
            }
            else
            {
                Pointers pointers = levelManager.pointers;
                bool offerHint = pointers.ShouldOfferHint();
                gameMenu.ControlReturningAfterMove(offerHint);
                gameMenu.RefreshHintPanel(offerHint, pointers.GetMovesMade());
            }
        }
    }
}
