/*
 * Records one character move so it can be reversed: the character, its origin and destination
 * slots, its original facing, and whether the move reached a goal. Undo reverses the goal first,
 * empties the destination, then puts the character back at the origin with its old parent,
 * position, scale and rotation.
 */
using Lanravex.Extensions;
using Lanravex.Data.Spatial;
using UnityEngine;

namespace Game.Undos
{
    public class MoveCommand
    {
        private readonly GameObject characters;
        private readonly Characters.Character character;
        private readonly Slots.Slot originSlot;
        public readonly Slots.Slot destinationSlot;
        private readonly Direction originDirection;
        /// <summary>
        /// Tells Undo to reverse the goal state on the destination slot as well.
        /// </summary>
        private readonly bool goalReached;
        
        public MoveCommand (GameObject characters, Characters.Character character, Slots.Slot originSlot, Slots.Slot destinationSlot, Direction originDirection, bool goalReached)
        {
            this.characters = characters;
            this.character = character;
            this.originSlot = originSlot;
            this.destinationSlot = destinationSlot;
            this.originDirection = originDirection;
            this.goalReached = goalReached;
        }
        
        public void Undo ()
        {
            if (goalReached)
            {
                // The goal is reversed while the destination slot still holds the character.
                destinationSlot.UndoGoalReached();
            }
            destinationSlot.ClearCharacter();
            character.SetDirection(originDirection);
            character.AssignParent(characters);
            // The character is placed at ground height y 0 at the origin slot's x and z, and its
            // scale is reset to one.
            character.transform.position = new Vector3(originSlot.x, 0, originSlot.z);
            character.transform.localScale = Vector3.one;
            character.transform.rotation = Quaternion.Euler(0, originDirection.yRotation, 0);
            // The origin slot is given the character only after its transform has been restored.
            originSlot.SetCharacter(character);
        }
    }
}
