/*
 * Base for the saved-progress component: subclasses supply the pack, level and flag queries and
 * SaveFile, while the shared helpers act on a RegeneratingItem. Each helper that changes the item
 * (Consume, SetDepleted, TopUp) calls SaveFile straight after, so the change is stored at once;
 * the read-only helpers do not save.
 */
using Lanravex.Items;
using UnityEngine;

namespace Lanravex.Progress {
    public abstract class AbstractProgress : MonoBehaviour {
        public abstract int GetLevelCountForPack(int packNo);
        public abstract int GetCompletedLevelsForPack(int packNo);
        public abstract bool HaveAdsBeenRemoved();
        public abstract bool HasRatedGame();
        public abstract bool HasVisitedFacebookPage();
        public abstract void SaveFile();

        public bool HasRemaining(RegeneratingItem item) {
            return item.Remaining() > 0;
        }

        public void Consume(RegeneratingItem item) {
            item.Consume();
            SaveFile();
        }

        public void SetDepleted(RegeneratingItem item) {
            item.SetDepletedNow();
            SaveFile();
        }

        public bool HasDepletedTime(RegeneratingItem item) {
            return item.HasDepletedTime();
        }

        public long GetRegenerationTime(RegeneratingItem item) {
            return item.GetRegenerationTime();
        }

        public void TopUp(RegeneratingItem item) {
            item.TopUp();
            SaveFile();
        }
    }
}
