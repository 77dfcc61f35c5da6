/*
 * Checks board-level pieces on a real engine host: a hand-built grid of Slot components, their
 * neighbor links, goal state shown on a platform, the slot selector, and parsing of solution
 * strings. Board creates every slot before linking any neighbors, because SetNeighbors takes the
 * whole grid. Each test then drives the public slot API and compares the results with hand-worked
 * positions.
 */
using System;
using Game.Characters;
using Game.Slots;
using Game.Solutions;
using Lanravex.Data.Spatial;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BoardTests : HostTest
    {
        /// <summary>
        /// The grid is indexed [x][z], with width columns of height slots. Each slot gets a child
        /// object named platform carrying a MeshRenderer, which the goal test reaches through
        /// GetThePlatform.
        /// </summary>
        private static Slot[][] Board(int width, int height)
        {
            var slots = new Slot[width][];
            for (int x = 0; x < width; x++)
            {
                slots[x] = new Slot[height];
                for (int z = 0; z < height; z++)
                {
                    var slot = new GameObject(x + "," + z).AddComponent<Slot>();
                    var platform = new GameObject("platform");
                    platform.AddComponent<MeshRenderer>();
                    platform.transform.SetParent(slot.transform);
                    slot.x = x;
                    slot.z = z;
                    slots[x][z] = slot;
                }
            }
            // Neighbors are linked in a second pass. While the first loop is still filling the
            // grid, a slot's east or north neighbor does not exist yet.
            foreach (var column in slots)
            {
                foreach (var slot in column)
                {
                    slot.SetNeighbors(slots);
                }
            }
            return slots;
        }

        [Fact]
        public void SlotNeighborsStopAtTheBoardEdge()
        {
            // On a 3 by 4 board the corner [2][3] has the largest x and z. North (z+1) and east
            // (x+1) fall off the board and give null, while west is [1][3] and south is [2][2].
            var board = Board(3, 4);
            var corner = board[2][3];
            Assert.Null(corner.GetNeighborInDirection(Direction.NORTH));
            Assert.Null(corner.GetNeighborInDirection(Direction.EAST));
            Assert.Same(board[1][3], corner.GetNeighborInDirection(Direction.WEST));
            Assert.Same(board[2][2], corner.GetNeighborInDirection(Direction.SOUTH));
            Assert.Same(board[0][1], board[0][0].GetNeighborInDirection(Direction.NORTH));
            Assert.Same(Direction.SOUTH, corner.GetDirectionToNeighbor(board[2][2]));
            // [1][2] is diagonal to the corner, so it is not a neighbor. Asking for the direction
            // to the slot itself, or to a slot two steps away, throws.
            Assert.False(corner.IsNeighbor(board[1][2]));
            Assert.Throws<SystemException>(() => corner.GetDirectionToNeighbor(corner));
            Assert.Throws<SystemException>(() => corner.GetDirectionToNeighbor(board[2][1]));
        }

        [Fact]
        public void SlotGoalNeedsAPlatformAndFlipsItOncePerChange()
        {
            var slot = Board(1, 1)[0][0];
            var platform = slot.GetThePlatform();
            // While the platform is hidden, setting a goal is ignored: HasGoal stays false and the
            // platform's quaternion x stays 0.
            slot.SetPlatform(false);
            Assert.False(platform.GetComponent<MeshRenderer>().enabled);
            slot.SetGoalStatusAndVisuals(true);
            Assert.False(slot.HasGoal());
            Assert.Equal(0, platform.rotation.x, 4);
            slot.SetPlatform(true);
            Assert.True(platform.GetComponent<MeshRenderer>().enabled);
            // Setting the goal twice flips the platform only once. An x component of magnitude 1
            // is a half turn about x, which a second flip would have undone.
            slot.SetGoalStatusAndVisuals(true);
            slot.SetGoalStatusAndVisuals(true);
            Assert.True(slot.HasGoal());
            Assert.Equal(1, Math.Abs(platform.rotation.x), 4);
            slot.GoalReached();
            Assert.False(slot.HasGoal());
            // The rotation is reset by hand so the next check shows that UndoGoalReached flips the
            // platform itself, rather than relying on a leftover rotation.
            platform.rotation = Quaternion.identity;
            slot.UndoGoalReached();
            Assert.True(slot.HasGoal());
            Assert.Equal(1, Math.Abs(platform.rotation.x), 4);
            slot.ToggleGoalStatusAndVisuals();
            Assert.False(slot.HasGoal());
            Assert.Equal(0, platform.rotation.x, 4);
        }

        [Fact]
        public void SlotSelectorPicksTheNearestCharacterWithinASquare()
        {
            var board = Board(4, 5);
            var selector = new SlotSelector(board);
            // The selector only returns slots that hold a character, so an empty board gives null
            // even at an exact slot position.
            Assert.Null(selector.GetSelectedSlotOrNull(new Vector3(2, 0, 3), 0.5f));
            board[2][3].SetCharacter(new GameObject("c").AddComponent<Character>());
            // Height is ignored and the tolerance is per axis. 2.45,3.45 is within 0.5 of slot 2,3
            // on both x and z, while 2.6 is 0.6 off on x and is rejected.
            Assert.Same(board[2][3], selector.GetSelectedSlotOrNull(new Vector3(2.45f, 9, 3.45f), 0.5f));
            Assert.Null(selector.GetSelectedSlotOrNull(new Vector3(2.6f, 0, 3.4f), 0.5f));
            board[1][2].SetCharacter(new GameObject("d").AddComponent<Character>());
            // The point 1.5,2.5 is 0.5 from both [1][2] and [2][3] on each axis. The test expects
            // [1][2] while it holds a character, and [2][3] once it is cleared.
            Assert.Same(board[1][2], selector.GetSelectedSlotOrNull(new Vector3(1.5f, 0, 2.5f), 1));
            board[1][2].ClearCharacter();
            Assert.Same(board[2][3], selector.GetSelectedSlotOrNull(new Vector3(1.5f, 0, 2.5f), 1));
        }

        [Fact]
        public void SolutionFactoryParsesMovesInOrder()
        {
            // Null and empty input both give no solution at all, not an empty one.
            Assert.Null(SolutionFactory.Create(null));
            Assert.Null(SolutionFactory.Create(""));
            // Moves are separated by single spaces, each written as x,z,direction letter, and
            // coordinates may have more than one digit.
            var solution = SolutionFactory.Create("0,1,N 12,3,W");
            Assert.Equal(2, solution.GetMoveCount());
            Assert.Same(Direction.NORTH, solution.moves[0].direction);
            Assert.Equal((12, 3), (solution.moves[1].x, solution.moves[1].z));
            Assert.Same(Direction.WEST, solution.moves[1].direction);
        }

        /// <summary>
        /// Rejected inputs are a doubled space, which leaves an empty move between them, an unknown
        /// direction letter, and a move with no direction.
        /// </summary>
        [Theory]
        [InlineData("0,1,N  1,1,E")]
        [InlineData("0,1,Q")]
        [InlineData("0,1")]
        public void SolutionFactoryRejectsMalformedStrings(string solution)
        {
            Assert.ThrowsAny<Exception>(() => SolutionFactory.Create(solution));
        }
    }
}
