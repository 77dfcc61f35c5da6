/*
 * Finds which character-holding slot a world position points at. The constructor flattens the grid
 * column by column. Each query first picks the character slot nearest in the XZ plane, then
 * accepts it only if the point lies inside a square around it whose half-width is the threshold.
 * Empty boards and far-off touches give null.
 */
using Game.Constants;
using System.Linq;
using UnityEngine;

namespace Game.Slots
{
    public class SlotSelector
    {
        private Slot[] slots;

        public SlotSelector(Slot[][] slots)
        {
            // Assumes every column has the length of the first one; slot [x][z] lands at index x *
            // depth + z.
            this.slots = new Slot[slots.Length * slots[0].Length];
            int used = 0;
            for (int x = 0; x < slots.Length; x++)
            {
                for (int z = 0; z < slots[0].Length; z++)
                {
                    this.slots[used++] = slots[x][z];
                }
            }
        }

        public Slot GetSelectedSlotOrNull(Vector3 worldPosition, float distanceThreshold)
        {
            Slot[] characterSlots = slots.Where(it => it.HasCharacter()).ToArray();
            if (characterSlots.Length == 0)
            {
                return null;
            }
            Slot candidate = GetNearestCharacterSlot(characterSlots, worldPosition);
            float distanceX = Mathf.Abs(worldPosition.x - candidate.x);
            float distanceZ = Mathf.Abs(worldPosition.z - candidate.z);
            // A square test rather than a circle: with threshold 0.5, the point (2.4, 3.6) is
            // nearest to slot (2,3) but is rejected, because its z offset is 0.6.
            bool selected = distanceX < distanceThreshold && distanceZ < distanceThreshold;
            return selected ? candidate : null;
        }

        private Slot GetNearestCharacterSlot(Slot[] characterSlots, Vector3 worldPosition)
        {
            Slot nearestSlot = null;
            float nearestDistance = 0;
            foreach (Slot slot in characterSlots)
            {
                float distance = CalculateDistance(slot, worldPosition);
                // The strict comparison keeps the first slot in flattened order when two are
                // equally close.
                if (nearestSlot == null || distance < nearestDistance)
                {
                    nearestSlot = slot;
                    nearestDistance = distance;
                }
            }
            return nearestSlot;
        }

        private float CalculateDistance(Slot characterSlot, Vector3 worldPosition)
        {
            return Vector2.Distance(new Vector2(characterSlot.x, characterSlot.z), new Vector2(worldPosition.x, worldPosition.z));
        }
    }
}
