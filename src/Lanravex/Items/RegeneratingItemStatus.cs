/*
 * Serializable runtime state of a regenerating item: how many uses remain and when it ran out. A
 * depletion time of zero means none is recorded.
 */
using System;
using Lanravex.Data.Core;
using Lanravex.Data.Time;
using UnityEngine;

namespace Lanravex.Items
{

    [Serializable]
    public class RegeneratingItemStatus : Duplicable<RegeneratingItemStatus>
    {
        [SerializeField]
        private int remaining;

        [SerializeField]
        private long depletionTime;

        public RegeneratingItemStatus(int remaining, long depletionTime)
        {
            this.remaining = remaining;
            this.depletionTime = depletionTime;
        }

        public int Remaining()
        {
            return remaining;
        }
        
        /// <summary>
        /// Throws when nothing remains; the use that brings the count to zero also records the
        /// depletion time.
        /// </summary>
        public void Consume()
        {
            if (remaining <= 0)
            {
                throw new SystemException("Consumable already depleted");
            }
            
            remaining--;

            if (remaining == 0)
            {
                SetDepletedNow();
            }
        }

        /// <summary>
        /// Valid only at exactly zero remaining, so the timestamp always marks an empty state.
        /// </summary>
        public void SetDepletedNow()
        {
            if (remaining != 0)
            {
                throw new SystemException("Consumable not actually depleted");
            }
            
            depletionTime = Times.Now();
        }

        public bool HasDepletedTime()
        {
            return depletionTime != 0;
        }

        /// <summary>
        /// Adds the interval to the depletion moment and returns the result as DateTime ticks; with
        /// an interval of 600 the result is ten minutes after depletion.
        /// </summary>
        public long GetRegenerationTime(long regenerationIntervalSeconds)
        {
            if (!HasDepletedTime())
            {
                throw new SystemException("Regeneration time not available when there is no depleted time");
            }

            return Times.ToDateTime(depletionTime).AddSeconds(regenerationIntervalSeconds).Ticks;
        }

        /// <summary>
        /// Refills to capacity and clears the depletion time, which makes HasDepletedTime false
        /// again.
        /// </summary>
        public void TopUp(int capacity)
        {
            remaining = capacity;
            depletionTime = 0;
        }

        public RegeneratingItemStatus Copy()
        {
            return new RegeneratingItemStatus(remaining, depletionTime);
        }
    }

}
