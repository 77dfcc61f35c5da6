/*
 * Identifies a level by pack and level number, with value equality so that ids can be compared and
 * used as keys. Previous and Next stay within the same pack and check no bounds, so Previous of
 * level 1 gives level 0.
 */
using System;
using Lanravex.Data.Core;

namespace Lanravex.Levels.Core
{

    [Serializable]
    public class LevelId : Duplicable<LevelId>
    {
        
        public int packNo;
        public int levelNo;

        private LevelId(int packNo, int levelNo)
        {
            this.packNo = packNo;
            this.levelNo = levelNo;
        }

        public static LevelId FirstLevel()
        {
            return new LevelId(1, 1);
        }

        public static LevelId Of(int packNo, int levelNo)
        {
            return new LevelId(packNo, levelNo);
        }

        public LevelId Previous()
        {
            return new LevelId(packNo, levelNo - 1);
        }

        public LevelId Next()
        {
            return new LevelId(packNo, levelNo + 1);
        }

        /// <summary>
        /// Pack 1 keeps the plain level number, and other packs add the pack number times 1000:
        /// pack 1 level 5 gives 5, and pack 3 level 12 gives 3012.
        /// </summary>
        public int AnalyticsIndex()
        {
            return packNo == 1 ? levelNo : packNo * 1000 + levelNo;
        }

        protected bool Equals(LevelId other)
        {
            return packNo == other.packNo && levelNo == other.levelNo;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((LevelId) obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplication wrap around instead of throwing in checked builds.
            unchecked
            {
                return (packNo * 397) ^ levelNo;
            }
        }

        public LevelId Copy()
        {
            return new LevelId(packNo, levelNo);
        }
    }
}
