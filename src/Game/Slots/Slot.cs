/*
 * One board cell at integer grid coordinates x and z, holding its neighbours, walls, platform and
 * goal flags and the character on it. SetNeighbors must run over the full grid before
 * GetNeighborInDirection can return anything. The goal flag is tied to the platform: it can be set
 * only on a cell that has a platform, and each change flips the first child 180 degrees.
 * GoalReached and UndoGoalReached change the flag without that flip, restoring the rotation saved
 * at the last goal change.
 */
using Game.Characters;
using Lanravex.Data.Spatial;
using UnityEngine;
using System;

namespace Game.Slots
{
    public class Slot : MonoBehaviour
    {
        public int x;
        public int z;
        
        [SerializeField]
        private Neighbors neighbors = new Neighbors();
        [SerializeField]
        private Neighbors walls = new Neighbors();
        [SerializeField]
        private bool platform;
        [SerializeField]
        private bool goal;
        [SerializeField]
        private Character character;

        /// <summary>
        /// Platform rotation saved after the last goal flip, restored by UndoGoalReached.
        /// </summary>
        private Quaternion originalRotation;

        /// <summary>
        /// Expects a rectangular grid indexed [x][z], because the column length is read from
        /// slots[0]. North is z+1 and east is x+1; cells on the border get null in the outward
        /// directions.
        /// </summary>
        public void SetNeighbors(Slot[][] slots)
        {
            Slot north = z == slots[0].Length - 1 ? null : slots[x][z + 1];
            Slot south = z == 0 ? null : slots[x][z - 1];
            Slot west = x == 0 ? null : slots[x - 1][z];
            Slot east = x == slots.Length - 1 ? null : slots[x + 1][z];
            
            neighbors.north = north != null ? north.gameObject : null;
            neighbors.west = west != null ? west.gameObject : null;
            neighbors.east = east != null ? east.gameObject : null;
            neighbors.south = south != null ? south.gameObject : null;
        }

        public void SetPlatform(bool platform)
        {
            this.platform = platform;
            // The search covers this object and all of its children, so every mesh under the slot
            // is shown or hidden together.
            MeshRenderer[] platformRenderers = GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer platformRenderer in platformRenderers)
            {
                platformRenderer.enabled = platform;
            }
        }

        public bool HasPlatform()
        {
            return platform;
        }
        
        public void SetCharacter(Character character)
        {
            this.character = character;
        }

        public void ClearCharacter()
        {
            character = null;
        }

        public bool HasCharacter()
        {
            return character != null;
        }

        public Character GetCharacter()
        {
            return character;
        }

        public void ToggleGoalStatusAndVisuals()
        {
            SetGoalStatusAndVisuals(!goal);
        }

        public void SetGoalStatusAndVisuals(bool goal)
        {
            bool wasGoal = this.goal;
            // A slot without a platform can never be a goal, and asking for one is quietly turned
            // into false.
            this.goal = platform && goal;
            if (wasGoal != this.goal)
            {
                Transform platformTransform = GetThePlatform();
                int rotation = this.goal ? 180 : -180;
                // Rotates about the world X axis, +180 when becoming a goal and -180 when losing
                // it, so two changes return the platform to its first orientation.
                platformTransform.Rotate(rotation, 0, 0, Space.World);
                originalRotation = platformTransform.rotation;
            }
        }

        public Transform GetThePlatform()
        {
            // The platform is expected to be the first child of the slot.
            return transform.GetChild(0);
        }

        public void GoalReached()
        {
            goal = false;
        }

        public bool HasGoal()
        {
            return goal;
        }

        public bool IsNeighbor(Slot other)
        {
            int deltaX = other.x - x;
            int deltaZ = other.z - z;
            // Manhattan distance of exactly 1: (2,3) to (3,3) gives 1, while the diagonal (3,4)
            // gives 2, and the slot itself gives 0.
            return Math.Abs(deltaX) + Math.Abs(deltaZ) == 1;
        }

        public Direction GetDirectionToNeighbor(Slot other)
        {
            if (!IsNeighbor(other))
            {
                throw new SystemException("Not a neighbor: " + other);
            }
            return Direction.Of(other.x - x, other.z - z);
        }

        public Slot GetNeighborInDirection(Direction direction)
        {
            GameObject neighbor = neighbors.GetForDirectionOrNull(direction);
            return neighbor != null ? neighbor.GetComponent<Slot>() : null;
        }

        public void SetWall(Direction direction, GameObject wall)
        {
            walls.SetForDirection(direction, wall);
        }

        public bool HasWallInDirection(Direction direction)
        {
            return GetWallInDirectionOrNull(direction) != null;
        }

        public GameObject GetWallInDirectionOrNull(Direction direction)
        {
            return walls.GetForDirectionOrNull(direction);
        }

        public Direction GetDirectionOfWallOrNull(GameObject wall)
        {
            return walls.GetDirectionOfOrNull(wall);
        }
        
        public void UndoGoalReached()
        {
            goal = true;
            // The platform goes back to the rotation saved at the last goal change, undoing any
            // rotation applied to it since then.
            GetThePlatform().rotation = originalRotation;
        }

        public Vector3 ToPosition()
        {
            // Grid coordinates map straight to world units on the y = 0 plane.
            return new Vector3(x, 0, z);
        }
    }
}
