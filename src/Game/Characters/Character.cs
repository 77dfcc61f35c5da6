/*
 * Keeps a character's facing direction and its transform rotation in step; both change only
 * together through SetDirection, starting from north.
 */
using Lanravex.Data.Spatial;
using UnityEngine;

namespace Game.Characters
{
    public class Character : MonoBehaviour
    {
        private Direction direction = Direction.NORTH;

        public void SetDirection(Direction direction)
        {
            this.direction = direction;
            transform.rotation = direction.ToRotation();
        }

        public Direction GetDirection()
        {
            return direction;
        }
    }
}
