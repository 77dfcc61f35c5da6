/*
 * Keeps a stack of MoveCommands, so the most recent move is undone first. Push turns the undo
 * button on and Clear turns it off. Undo stops any movement in progress, tells the InputManager,
 * reverses the top command, spawns particles at its destination, gives the move back to the
 * counter and steps the pointers back. It needs LevelMovement and InputManager components on the
 * same GameObject.
 */
using System.Collections.Generic;
using Game.Guidance;
using UnityEngine;

namespace Game.Undos
{
    public class UndoManager : MonoBehaviour
    {
        public UI.Game.MovesLeft movesLeft;
        public Pointers pointers;
        public UI.Game.GameMenu gameMenu;
        public GameObject particleEffect;
        private Stack<MoveCommand> moveCommandStack = new Stack<MoveCommand>();

        public void Clear ()
        {
            moveCommandStack.Clear();
            gameMenu.SetUndoEnabled(false);
        }

        public void Push (MoveCommand moveCommand)
        {
            moveCommandStack.Push(moveCommand);
            gameMenu.SetUndoEnabled(true);
        }

        public void Undo ()
        {
            if (moveCommandStack.Count > 0)
            {
                // The movement in progress is cancelled before the character is put back, so it
                // cannot keep moving the restored character.
                GetComponent<Game.Levels.LevelMovement>().CancelAnyOngoingMovement();
                GetComponent<Game.Slots.InputManager>().Undo();
                MoveCommand moveCommand = moveCommandStack.Pop();
                moveCommand.Undo();
                Instantiate(particleEffect, moveCommand.destinationSlot.ToPosition(), Quaternion.identity, transform);
                movesLeft.Increment();
                pointers.Undo();
            }
            // This also runs when the stack was already empty. After undoing the only move, both
            // the undo and restart buttons turn off.
            bool anyMovesLeft = moveCommandStack.Count > 0;
            gameMenu.SetUndoEnabled(anyMovesLeft);
            gameMenu.SetRestartEnabled(anyMovesLeft);
        }
    }
}
