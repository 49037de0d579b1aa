// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;
using System.Collections.Generic;
using System.IO;
using com.ibm.team.filesystem.common;
using com.ibm.team.filesystem.common.events;

namespace com.ibm.team.filesystem.client
{
    /// <summary>
    /// Knows the current sandbox and which of its files changed since it was connected.
    /// </summary>
    public class SyncCache
    {
        private static readonly SyncCache instance = new SyncCache();
        private Dictionary<String, DateTime> connectedFiles = new Dictionary<String, DateTime>();

        public static SyncCache Instance
        {
            get
            {
                return instance;
            }
        }

        public SandboxWorkingCopy CurrentSandbox
        {
            get;
            private set;
        }

        /// <summary>
        /// Makes the folder the current sandbox, notes the write time of each file under it, then
        /// raises SandboxConnected.
        /// </summary>
        public void Connect(String folder)
        {
            connectedFiles = ReadFiles(folder);
            CurrentSandbox = new SandboxWorkingCopy(folder);
            FilesystemEventMediator.DefaultInstance.Raise(CurrentSandbox, true);
        }

        /// <summary>
        /// Clears the current sandbox, then raises SandboxDisconnected with it.
        /// </summary>
        public void Disconnect()
        {
            SandboxWorkingCopy sandbox = CurrentSandbox;
            CurrentSandbox = null;
            FilesystemEventMediator.DefaultInstance.Raise(sandbox, false);
        }

        /// <summary>
        /// Counts the files of the current sandbox that are new or written since it was
        /// connected, e.g. "2 changed files".
        /// </summary>
        public String GetSandboxSyncStatus()
        {
            int changed = 0;
            foreach (KeyValuePair<String, DateTime> file in ReadFiles(CurrentSandbox.DisplayName))
            {
                DateTime connectedWriteTime;
                if (!connectedFiles.TryGetValue(file.Key, out connectedWriteTime) || connectedWriteTime != file.Value)
                {
                    changed++;
                }
            }
            return changed + " changed files";
        }

        private static Dictionary<String, DateTime> ReadFiles(String folder)
        {
            Dictionary<String, DateTime> files = new Dictionary<String, DateTime>();
            foreach (String file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                files.Add(file, File.GetLastWriteTimeUtc(file));
            }
            return files;
        }
    }
}
