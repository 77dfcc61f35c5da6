/*
 * Checks value helpers from the Lanravex data, calculation and time namespaces: index series, span
 * progress and interpolation, compass directions and their lookups, neighbor tables, turn angles
 * and time formatting. Each test feeds fixed inputs and compares them with hand-worked results, so
 * the inline data records the expected edge behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanravex.Calculations;
using Lanravex.Data.Core;
using Lanravex.Data.Spatial;
using Lanravex.Data.Time;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests : HostTest
    {
        /// <summary>
        /// SEQUENTIAL wraps from count-1 back to 0. BOUNCE reverses at both ends without repeating
        /// the end value, so with count 4 it goes 3 then 2, and with count 2 it just alternates.
        /// </summary>
        [Theory]
        [InlineData(SeriesType.SEQUENTIAL, 3, "0,1,2,0,1")]
        [InlineData(SeriesType.BOUNCE, 4, "0,1,2,3,2,1,0,1")]
        [InlineData(SeriesType.BOUNCE, 2, "0,1,0,1")]
        public void SeriesFollowsItsPattern(SeriesType type, int count, string expected)
        {
            var series = SeriesFactory.Create(type);
            // The expected string is split only to get one Next call per listed value, so the
            // number of calls equals the length of the expected sequence.
            Assert.Equal(expected, string.Join(",", expected.Split(',').Select(_ => series.Next(count))));
        }

        [Fact]
        public void RandomNoRepeatSeriesNeverRepeatsAndReachesEveryIndex()
        {
            var series = SeriesFactory.Create(SeriesType.RANDOM_NO_REPEAT);
            var seen = new HashSet<int>();
            int previous = -1;
            // 300 draws over three values make it all but certain that every index appears, and
            // every draw is checked against the draw before it.
            for (int i = 0; i < 300; i++)
            {
                int value = series.Next(3);
                Assert.InRange(value, 0, 2);
                Assert.NotEqual(previous, value);
                seen.Add(value);
                previous = value;
            }
            Assert.Equal(3, seen.Count);
            // With a count of 1, only index 0 can be returned.
            Assert.Equal(0, Series.RandomNoRepeat().Next(1));
            // The factory throws for an enum value with no name, here cast from an int.
            Assert.Throws<SystemException>(() => SeriesFactory.Create((SeriesType)9));
        }

        /// <summary>
        /// Progress is (value - from) / (to - from), clamped to 0..1, and the span may run
        /// downward. 15 in 20..10 gives 0.5, while 9, past the end of 20..10, clamps to 1. For the
        /// empty span 4..4 the expected result is 0.
        /// </summary>
        [Theory]
        [InlineData(15, 20, 10, 0.5)]
        [InlineData(-1, 0, 10, 0)]
        [InlineData(11, 0, 10, 1)]
        [InlineData(21, 20, 10, 0)]
        [InlineData(9, 20, 10, 1)]
        [InlineData(3, 4, 4, 0)]
        public void ProgressWithinSpanIsClampedInBothDirections(float value, float from, float to, float expected)
        {
            Assert.Equal(expected, Maths.GetProgressWithinSpan(value, from, to), 4);
            Assert.Equal(expected, new Span(from, to).GetProgress(value), 4);
            // The int casts lose nothing here, because every row uses whole numbers for value,
            // from and to.
            Assert.Equal(expected, new IntSpan((int)from, (int)to).GetProgress((int)value), 4);
        }

        [Fact]
        public void SpanInterpolatesUnclampedAndMultiplies()
        {
            var span = new Span(0, 10);
            // Step 2 of 5 on 0..10 gives 2/(5-1) × 10 = 5, so the steps cover both ends. A single
            // step gives the from value, 0.
            Assert.Equal(5, span.InterpolateDiscrete(2, 5), 4);
            Assert.Equal(0, span.InterpolateDiscrete(3, 1));
            // Interpolate does not clamp: 1.5 gives 15 and -0.5 gives -5.
            Assert.Equal(15, span.Interpolate(1.5f), 4);
            Assert.Equal(-5, span.Interpolate(-0.5f), 4);
            // Multiply pairs the ends: 1×3 for from and 2×4 for to.
            var product = new Span(1, 2).Multiply(new Span(3, 4));
            Assert.Equal((3f, 8f), (product.from, product.to));
            // A flat span has equal ends, so randomizing it can only give 7.
            Assert.Equal(7, Span.Flat(7).Randomize());
        }

        /// <summary>
        /// Absolute dx and dz are compared. A tie such as (1,1) goes to z, giving N, and a zero
        /// offset gives S. The height difference of 5 is ignored.
        /// </summary>
        [Theory]
        [InlineData(1, 1, "N")]
        [InlineData(-2, 1, "W")]
        [InlineData(2, -1, "E")]
        [InlineData(0, 0, "S")]
        public void DominantDirectionGivesTiesToTheZAxis(float dx, float dz, string expected)
        {
            var from = new Vector3(3, 0, 3);
            Assert.Same(Direction.ForName(expected), Direction.GetDominantDirection(from, new Vector3(3 + dx, 5, 3 + dz)));
        }

        [Fact]
        public void DirectionLookupsReturnTheFourSharedInstancesOrThrow()
        {
            foreach (var d in Direction.ALL)
            {
                // Assert.Same checks identity, so every lookup must return one of the four shared
                // instances, not a new object that is merely equal.
                Assert.Same(d, Direction.Of(d.x, d.z));
                Assert.Same(d, Direction.ForName(d.name));
                Assert.Same(d, d.Inverse().Inverse());
                Assert.False(d.Is(d.Inverse()));
            }
            Assert.Same(Direction.WEST, Direction.EAST.Inverse());
            // (1,1) is diagonal and matches no direction.
            Assert.Throws<SystemException>(() => Direction.Of(1, 1));
            Assert.Throws<SystemException>(() => Direction.ForName("X"));
            Assert.Contains(Direction.Random(), Direction.ALL);
        }

        [Fact]
        public void NeighborsMatchObjectsToSidesAndIgnoreNull()
        {
            var neighbors = new Neighbors();
            var a = new GameObject("a");
            var b = new GameObject("b");
            // A null query returns null instead of throwing.
            Assert.Null(neighbors.GetDirectionOfOrNull(null));
            neighbors.SetForDirection(Direction.EAST, a);
            neighbors.SetForDirection(Direction.SOUTH, a);
            neighbors.SetForDirection(Direction.WEST, b);
            Assert.Same(a, neighbors.GetForDirectionOrNull(Direction.SOUTH));
            Assert.Null(neighbors.GetForDirectionOrNull(Direction.NORTH));
            Assert.Same(Direction.WEST, neighbors.GetDirectionOfOrNull(b));
            // a is stored under both EAST and SOUTH, and the reverse lookup gives EAST for it. An
            // object stored nowhere gives null.
            Assert.Same(Direction.EAST, neighbors.GetDirectionOfOrNull(a));
            Assert.Null(neighbors.GetDirectionOfOrNull(new GameObject("c")));
        }

        /// <summary>
        /// The result is the shortest signed turn in degrees. An exact half turn is +180 in both
        /// directions, and 0 to 270 gives -90 rather than +270.
        /// </summary>
        [Theory]
        [InlineData(0, 180, 180)]
        [InlineData(180, 0, 180)]
        [InlineData(0, 270, -90)]
        public void TurnDeltaIsShortestAndPrefersRightOnHalfTurns(int from, int to, int expected)
        {
            Assert.Equal(expected, Turns.GetTurnDeltaPreferringRight(from, to));
        }

        /// <summary>
        /// 65 s is 1 min 5 s, so "1:05", with the lower part padded to two digits. 3725 s is 1 h 2
        /// min 5 s.
        /// </summary>
        [Theory]
        [InlineData(5, "5")]
        [InlineData(65, "1:05")]
        [InlineData(3725, "1:02:05")]
        public void HmsTextDropsLeadingZeroParts(long seconds, string expected)
        {
            Assert.Equal(expected, Times.ToHmsText(seconds));
        }

        [Fact]
        public void TimesClampRemainingTimeButNotElapsedTime()
        {
            // Times are in ticks. A target 90 s ahead may read 89 remaining seconds once the clock
            // has moved. Remaining time to a past moment clamps to 0, while SecondsSince a future
            // moment is negative.
            long future = Times.Now() + 90 * TimeSpan.TicksPerSecond;
            Assert.InRange(Times.RemainingSecondsTo(future), 89, 90);
            Assert.Equal(0, Times.RemainingTicksTo(Times.Now() - 1000));
            Assert.InRange(Times.SecondsSince(future), -90, -89);
            Assert.True(Times.HavePassed(Times.Now() - 1));
            Assert.False(Times.HavePassed(future));
        }
    }
}
