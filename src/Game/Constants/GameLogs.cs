/*
 * One global static flag, SOLUTION, false unless code sets it.
 */
namespace Game.Constants
{
    public static class GameLogs
    {
        public static bool SOLUTION = false;
    }
}
