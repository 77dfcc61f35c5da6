/*
 * Float radian constants for quarter, half, three-quarter and full turns.
 */
namespace Lanravex.Calculations
{
    public static class Radians
    {
        public const float DEG_90 = 1.5707964f;
        public const float DEG_180 = 3.1415927f;
        public const float DEG_270 = 4.712389f;
        public const float DEG_360 = 6.2831855f;
    }
}
