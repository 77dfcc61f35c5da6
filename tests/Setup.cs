/*
 * Gives every host-based test a clean environment: a reset Host, a fresh temporary directory as
 * the persistent data path, and the static fields of several game classes set back to defaults.
 * Because this state is static and shared, parallel test runs are turned off for the whole
 * assembly.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class HostTest : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, so each test writes to its own folder.
        /// </summary>
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));

        protected HostTest()
        {
            Host.Reset();
            Directory.CreateDirectory(dir);
            Host.SetPersistentDataPath(dir);
            ResetStatics();
        }

        protected static void ResetStatics()
        {
            foreach (var type in new[] { typeof(Lanravex.IAP.Purchases), typeof(Lanravex.Settings.AppSettings),
                typeof(Lanravex.Assets.Texts.Core.LanguageCache), typeof(Game.Tracking.GameAnalytics),
                typeof(Lanravex.Externals.FacebookAndroid) })
            {
                foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                {
                    if (field.IsLiteral)
                    {
                        continue;
                    }
                    // Dictionaries are cleared in place, which also works for readonly caches that
                    // cannot be reassigned.
                    if (field.GetValue(null) is IDictionary cache)
                    {
                        cache.Clear();
                    }
                    else if (!field.IsInitOnly)
                    {
                        // Other writable statics go back to a zero-valued struct or null; readonly
                        // fields that are not dictionaries are left as they are.
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                    }
                }
            }
        }

        public virtual void Dispose()
        {
            Host.Reset();
            // An IOException while deleting is ignored, so a file still held open cannot fail
            // teardown.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
