/*
 * Parses the solution log written by InputManager into a Solution. A null or empty string gives
 * null. Otherwise each space-separated token becomes one SolutionMove, so "1,2,north 3,0,west"
 * gives two moves. A malformed coordinate throws through int.Parse.
 */
using System.Linq;
using Lanravex.Data.Spatial;

namespace Game.Solutions
{
    public static class SolutionFactory
    {
        public static Solution Create(string solutionString)
        {
            if (!string.IsNullOrEmpty(solutionString))
            {
                string[] movesStrings = solutionString.Split(' ');
                SolutionMove[] moves = movesStrings.Select(ToMove).ToArray();
                return new Solution(moves);
            }
            return null;
        }

        private static SolutionMove ToMove(string moveString)
        {
            string[] parts = moveString.Split(',');
            int x = int.Parse(parts[0]);
            int z = int.Parse(parts[1]);
            // The third field is the direction name that InputManager writes from Direction.name.
            Direction direction = Direction.ForName(parts[2]);
            return new SolutionMove(x, z, direction);
        }
    }
}
