/*
 * Four ways to step through a series: sequential, bounce, random, random without repeat.
 */
namespace Lanravex.Data.Core
{
    public enum SeriesType
    {
        SEQUENTIAL, BOUNCE, RANDOM, RANDOM_NO_REPEAT
    }
}
