/*
 * Checks the persistence layer from end to end. It covers AES string encryption round trips, and
 * ProgressFileIo writing a nested Save and falling back to its backup when the main file is
 * damaged or gone. It also covers when RegeneratingItemStatus consumes, depletes and tops up, and
 * how LevelId compares by value. Save is a small serializable record built from the same LevelId
 * and RegeneratingItemStatus types that the other tests check on their own. Each test gets its own
 * temporary directory from HostTest, so the file paths here never clash between tests.
 */
using System;
using System.IO;
using System.Linq;
using Lanravex.Cryptography;
using Lanravex.Data.Core;
using Lanravex.Data.Time;
using Lanravex.Items;
using Lanravex.Levels.Core;
using Lanravex.Progress;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveTests : HostTest
    {
        /// <summary>
        /// Serializable record that ProgressFileIo writes and reads back; its Copy is what lets a
        /// queued write keep the values it was handed.
        /// </summary>
        [Serializable]
        public class Save : Duplicable<Save>
        {
            public int coins;
            public LevelId current;
            public RegeneratingItemStatus hints;

            public Save Copy()
            {
                // Calls Copy on the level and the hints instead of passing the same references on
                // to the new record.
                return new Save { coins = coins, current = current.Copy(), hints = hints.Copy() };
            }
        }

        [Fact]
        public void AesRoundTripsTheWholeTextWithAFreshIvEachTime()
        {
            // The bytes 0 to 15 make a 16-byte key, the AES-128 size.
            var key = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
            // Covers a JSON save, the empty string, and a text of non-ASCII letters followed by
            // 1000 characters.
            foreach (var text in new[] { "{\"coins\":120,\"current\":{\"packNo\":1,\"levelNo\":3}}", "", "Åäö " + new string('x', 1000) })
            {
                var first = AesEncryptor.EncryptString(text, key);
                var second = AesEncryptor.EncryptString(text, key);
                // Encrypting the same text twice must give different output, which needs a new IV
                // per call; both outputs still decrypt to the same text below.
                Assert.NotEqual(first, second);
                // Output is a whole number of 16-byte AES blocks for every text, the empty one
                // included.
                Assert.Equal(0, first.Length % 16);
                Assert.Equal(text, AesEncryptor.DecryptString(first, key));
                Assert.Equal(text, AesEncryptor.DecryptString(second, key));
            }
        }

        [Fact]
        public void ProgressFileIoSavesACopyAndFallsBackToTheBackup()
        {
            string main = Path.Combine(dir, "main.dat"), backup = Path.Combine(dir, "backup.dat");
            var writer = new ProgressFileIo<Save>(main, backup);
            // With neither file present, the read gives null rather than throwing.
            Assert.Null(writer.ReadFileSynchronously());
            var save = new Save { coins = 120, current = LevelId.Of(1, 3), hints = new RegeneratingItemStatus(0, 42) };
            // The save is changed right after the write is queued; reading 120 later shows the
            // writer kept the values it had when called.
            writer.WriteFileAsynchronously(save);
            save.coins = 5;
            // The reader below expects the queued write to be on disk once OnApplicationQuit
            // returns.
            writer.OnApplicationQuit();
            var reader = new ProgressFileIo<Save>(main, backup);
            try
            {
                var read = reader.ReadFileSynchronously();
                Assert.Equal(120, read.coins);
                Assert.Equal(LevelId.Of(1, 3), read.current);
                // Zero remaining hints with a depleted time survive the round trip, so the nested
                // status is stored, not only the coins.
                Assert.Equal(0, read.hints.Remaining());
                Assert.True(read.hints.HasDepletedTime());
                // Three junk bytes make the main file unreadable; the read falls back to the
                // backup and still sees 120.
                File.WriteAllBytes(main, new byte[] { 1, 2, 3 });
                Assert.Equal(120, reader.ReadFileSynchronously().coins);
                File.Delete(main);
                Assert.Equal(120, reader.ReadFileSynchronously().coins);
                // Once the backup is damaged too and the main file is gone, the read gives null.
                File.WriteAllText(backup, "damaged");
                Assert.Null(reader.ReadFileSynchronously());
            }
            finally
            {
                // Sits in finally so the reader is shut down even when an assertion fails.
                reader.OnApplicationQuit();
            }
            File.Delete(backup);
            // A directory at the backup path makes every backup write fail.
            Directory.CreateDirectory(backup);
            var failing = new ProgressFileIo<Save>(main, backup);
            failing.WriteFileAsynchronously(save);
            save.coins = 6;
            // Even with failing backups, the main file ends with the later value 6: the last write
            // wins and the backup failure does not stop the main write.
            failing.WriteFileAsynchronously(save);
            failing.OnApplicationQuit();
            Assert.Equal(6, failing.ReadFileSynchronously().coins);
        }

        [Fact]
        public void RegeneratingItemDepletesOnItsLastUseAndTopsUp()
        {
            // Starts with two items and no depleted time, so both marking depletion and asking for
            // a regeneration time throw.
            var status = new RegeneratingItemStatus(2, 0);
            Assert.Throws<SystemException>(() => status.SetDepletedNow());
            Assert.Throws<SystemException>(() => status.GetRegenerationTime(60));
            status.Consume();
            Assert.False(status.HasDepletedTime());
            // Reading the clock on both sides of the last Consume bounds the moment the depleted
            // time is taken.
            long before = Times.Now();
            status.Consume();
            long after = Times.Now();
            Assert.True(status.HasDepletedTime());
            // Regeneration time is the depleted time plus 60 seconds in ticks, that is 600,000,000
            // ticks added to each bound.
            Assert.InRange(status.GetRegenerationTime(60), before + 60 * TimeSpan.TicksPerSecond, after + 60 * TimeSpan.TicksPerSecond);
            Assert.Throws<SystemException>(() => status.Consume());
            // From zero, TopUp(3) leaves 3 and clears the depleted time.
            status.TopUp(3);
            Assert.Equal(3, status.Remaining());
            Assert.False(status.HasDepletedTime());
        }

        [Fact]
        public void LevelIdComparesByValue()
        {
            var id = LevelId.Of(1, 4);
            // FirstLevel is 1-1, and three Next calls stay in pack 1 and reach 1-4.
            Assert.Equal(id, LevelId.FirstLevel().Next().Next().Next());
            Assert.Equal(LevelId.Of(1, 3), id.Previous());
            Assert.Equal(id.GetHashCode(), LevelId.Of(1, 4).GetHashCode());
            Assert.NotEqual(id, LevelId.Of(2, 4));
            // Equals gives false for null and for other types, even a string that reads like the
            // id.
            Assert.False(id.Equals(null));
            Assert.False(id.Equals("1-4"));
            // Contains goes through Equals, so a separately built 1-4 is found.
            Assert.Contains(id, new[] { LevelId.Of(1, 2), LevelId.Of(1, 4) });
            Assert.Equal(4, id.AnalyticsIndex());
            // Pack 1 levels report their bare level number, while level 4 of pack 2 reports 2004.
            Assert.Equal(2004, LevelId.Of(2, 4).AnalyticsIndex());
        }
    }
}
