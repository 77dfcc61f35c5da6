/*
 * An ordered list of parsed moves that together solve a level.
 */
namespace Game.Solutions
{
    public class Solution
    {
        public readonly SolutionMove[] moves;

        public Solution(SolutionMove[] moves)
        {
            this.moves = moves;
        }

        public int GetMoveCount()
        {
            return moves.Length;
        }
    }
}
