/*
 * Loads and saves an encrypted JSON snapshot of progress, kept in a main file and a backup copy.
 * Reads happen on the calling thread and fall back from the main file to the backup. Writes are
 * queued and done in order by one worker thread started in the constructor. The worker writes the
 * main file and then copies it over the backup, and OnApplicationQuit stops it once the queue has
 * drained.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Lanravex.Cryptography;
using Lanravex.Data.Core;
using UnityEngine;

namespace Lanravex.Progress {
    public class ProgressFileIo<T> where T : class, Duplicable<T> {
        private static readonly byte[] KEY = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F };

        private readonly string mainFilePath;
        private readonly string backupFilePath;

        private readonly BlockingCollection<T> writeQueue;
        private readonly Thread writeThread;

        public ProgressFileIo(string mainFilePath, string backupFilePath) {
            this.mainFilePath = mainFilePath;
            this.backupFilePath = backupFilePath;

            this.writeQueue = new BlockingCollection<T>(new ConcurrentQueue<T>());
            this.writeThread = new Thread(PerformAsynchronousWrites);
            this.writeThread.Start();
        }

        public T ReadFileSynchronously() {
            var pathsToReadFrom = new[] {
                mainFilePath,
                backupFilePath
            };

            // The first file that exists and both decrypts and parses wins. Any failure moves on
            // to the backup, and null means neither file could be loaded.
            foreach (var pathToReadFrom in pathsToReadFrom) {
                if (File.Exists(pathToReadFrom)) {
                    try {
                        var loadedBytes = File.ReadAllBytes(pathToReadFrom);
                        var json = AesEncryptor.DecryptString(loadedBytes, KEY);
                        var progress = JsonUtility.FromJson<T>(json);
                        return progress;
                    } catch (Exception) {
                        // Ignore and try to read the next file
                    }
                } else {
                    // Ignore and try to read the next file
                }
            }

            return null;
        }

        private void PerformAsynchronousWrites() {
            while (true) {
                var workItem = writeQueue.Take();

                // null is the stop signal queued by OnApplicationQuit; items added after it are
                // never written.
                if (workItem == null) {
                    break;
                }

                try {
                    WriteFile(mainFilePath, workItem);
                    // The backup is refreshed only after the main write succeeded, so a failed
                    // write leaves the previous backup intact.
                    File.Copy(mainFilePath, backupFilePath, true);
                } catch (Exception exception) {
                    // The thread goes on: each queued save holds the whole progress, so the next
                    // one that can be written brings the files up to date.
                    Debug.LogException(exception);
                }
            }
        }

        private static void WriteFile(string filePath, T progressFile) {
            var json = JsonUtility.ToJson(progressFile);
            var encryptedBytes = AesEncryptor.EncryptString(json, KEY);
            File.WriteAllBytes(filePath, encryptedBytes);
        }

        public void WriteFileAsynchronously(T progressFile) {
            // The queue receives the result of progressFile.Copy(), not the caller's object, so
            // the worker serializes that returned instance.
            writeQueue.Add(progressFile.Copy());
        }

        public void OnApplicationQuit() {
            // Blocks until every save queued before the stop signal has been written.
            writeQueue.Add(null);
            writeThread.Join();
        }

        public static void WriteFileForDebugging(string mainFilePath, string backupFilePath, T progressFile) {
            WriteFile(mainFilePath, progressFile);
            File.Copy(mainFilePath, backupFilePath, true);
        }
    }
}
