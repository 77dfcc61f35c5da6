/*
 * An asset for an item that refills over time: capacity is the full amount, and
 * regenerationIntervalSeconds is the wait after the item runs out. Runtime state lives in a
 * RegeneratingItemStatus supplied through AddStatus, which must be called first because every
 * other method delegates to it.
 */
using UnityEngine;

namespace Lanravex.Items
{

    [CreateAssetMenu]
    public class RegeneratingItem : ScriptableObject
    {
        public int capacity;

        public int regenerationIntervalSeconds;

        private RegeneratingItemStatus status;
        
        public void AddStatus(RegeneratingItemStatus status)
        {
            this.status = status;
        }

        public int Remaining()
        {
            return status.Remaining();
        }

        public void Consume()
        {
            status.Consume();
        }

        public void SetDepletedNow()
        {
            status.SetDepletedNow();
        }

        public bool HasDepletedTime()
        {
            return status.HasDepletedTime();
        }

        public long GetRegenerationTime()
        {
            return status.GetRegenerationTime(regenerationIntervalSeconds);
        }

        public void TopUp()
        {
            status.TopUp(capacity);
        }
    }

}
