/*
 * An immutable step of a solution: the start slot's x and z, and the swipe direction.
 */
using Lanravex.Data.Spatial;

namespace Game.Solutions
{
    public class SolutionMove
    {
        public readonly int x;
        public readonly int z;
        public readonly Direction direction;

        public SolutionMove(int x, int z, Direction direction)
        {
            this.x = x;
            this.z = z;
            this.direction = direction;
        }
    }
}
