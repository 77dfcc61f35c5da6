/*
 * Keeps three counters against the solution parsed at level start: movesMade counts every move
 * still on the board, movesFollowed counts the leading moves that matched the solution in order,
 * and forcedMoves caps how many solution moves are forced. LevelStarted must run first, since
 * every other member reads the solution. Each change ends in RefreshPointer, which replaces the
 * pointer object on the current move's slot. LevelMovement asks it whether a swipe is allowed, and
 * the game menu whether to offer a hint.
 */
using System;
using Game.Levels;
using Game.Slots;
using Game.Solutions;
using UnityEngine;

namespace Game.Guidance
{
    /// <summary>
    /// Follows the moves made against the level's solution. The first forcedMoves solution moves
    /// are forced while every move so far followed it; a pointer stands at the current one.
    /// </summary>
    public class Pointers : MonoBehaviour
    {
        public GameObject pointerPrefab;

        private Solution solution;
        private int movesMade;
        private int movesFollowed;
        private int forcedMoves;
        private GameObject pointer;

        public void LevelStarted(Level level)
        {
            solution = SolutionFactory.Create(level.blueprint.metadata.solutionString);
            movesMade = 0;
            movesFollowed = 0;
            forcedMoves = 0;
            RefreshPointer();
        }

        public void ForceAllMoves()
        {
            forcedMoves = solution.GetMoveCount();
            RefreshPointer();
        }

        public void AddHint()
        {
            // Forces just the next move: with 3 moves made, forcedMoves becomes 4, so the pointer
            // shows until the fourth move is made.
            forcedMoves = movesMade + 1;
            RefreshPointer();
        }

        public void MoveMade(Slot from, Slot to)
        {
            // Once any move strays, movesFollowed stops growing, so a later move that happens to
            // match is not counted.
            if (AllMovesFollowed() && IsCurrentMove(from, to))
            {
                movesFollowed++;
            }
            movesMade++;
            RefreshPointer();
        }

        public void Undo()
        {
            movesMade--;
            // Undoing a followed move pulls movesFollowed back with movesMade; undoing a stray
            // move leaves it, so with 2 followed of 3 made, one undo gives 2 and 2 and the
            // solution is being followed again.
            movesFollowed = Math.Min(movesFollowed, movesMade);
            RefreshPointer();
            // Undoing back onto the solution offers the hint again.
            GetComponent<LevelManager>().gameMenu.RefreshHintPanel(ShouldOfferHint(), movesMade);
        }

        public int GetMovesMade()
        {
            return movesMade;
        }

        public bool ForcedMovesRemaining()
        {
            return AllMovesFollowed() && movesMade < forcedMoves;
        }

        public bool ShouldOfferHint()
        {
            return AllMovesFollowed() && movesMade < solution.GetMoveCount() && !ForcedMovesRemaining();
        }

        public bool SlotMatchesCurrentMove(Slot slot)
        {
            // The bounds check comes first, so CurrentMove never indexes past the last solution
            // move.
            return movesMade < solution.GetMoveCount() && slot.x == CurrentMove().x && slot.z == CurrentMove().z;
        }

        public bool IsCurrentMove(Slot from, Slot to)
        {
            return SlotMatchesCurrentMove(from) && from.GetDirectionToNeighbor(to).Is(CurrentMove().direction);
        }

        private bool AllMovesFollowed()
        {
            return movesFollowed == movesMade;
        }

        private SolutionMove CurrentMove()
        {
            return solution.moves[movesMade];
        }

        private void RefreshPointer()
        {
            // Destroyed before any new one is made, so at most one pointer exists.
            if (pointer != null)
            {
                Destroy(pointer);
                pointer = null;
            }
            if (ForcedMovesRemaining())
            {
                SolutionMove move = CurrentMove();
                // Turned to the direction of the swipe it asks for.
                pointer = Instantiate(pointerPrefab, new Vector3(move.x, 0, move.z), move.direction.ToRotation(), transform);
            }
        }
    }
}
