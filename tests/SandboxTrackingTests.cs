/*
 * Connects a temporary folder as the SyncCache sandbox and changes files after that. It then
 * checks that ShellNotificationData takes the folder and the change text, and resets both when
 * given a null sandbox.
 */
using System;
using System.IO;
using com.ibm.team.filesystem.client;
using Xunit;

namespace com.ibm.team.explorer.notification
{
    /// <summary>
    /// The sandbox and its pending changes that ShellNotificationData keeps for the popup.
    /// </summary>
    public class SandboxTrackingTests
    {
        [Fact]
        public void SetSandbox_TakesTheFolderAndItsChangesAndNullClearsThem()
        {
            String folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "loaded.txt"), "loaded");
                // Setting the write time an hour back makes the later rewrite get a different
                // write time, so the edit counts as a change.
                File.SetLastWriteTimeUtc(Path.Combine(folder, "loaded.txt"), DateTime.UtcNow.AddHours(-1));
                SyncCache.Instance.Connect(folder);
                File.WriteAllText(Path.Combine(folder, "loaded.txt"), "edited");
                File.WriteAllText(Path.Combine(folder, "added.txt"), "added");
                ShellNotificationData data = new ShellNotificationData();

                data.SetSandbox(SyncCache.Instance.CurrentSandbox);
                Assert.Equal(folder, data.sandbox);
                // The edited file plus the file missing from the connect snapshot gives 2.
                Assert.Equal("2 changed files", data.changes);

                SyncCache.Instance.Disconnect();
                // After Disconnect, CurrentSandbox is null.
                data.SetSandbox(SyncCache.Instance.CurrentSandbox);
                Assert.Null(data.sandbox);
                Assert.Equal("There are no pending changes.", data.changes);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
