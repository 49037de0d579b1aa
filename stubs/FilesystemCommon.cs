// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;

namespace com.ibm.team.filesystem.common
{
    /// <summary>
    /// A sandbox: a folder that holds loaded files.
    /// </summary>
    public class SandboxWorkingCopy
    {
        public SandboxWorkingCopy(String folder)
        {
            DisplayName = folder;
        }

        /// <summary>
        /// The sandbox's folder.
        /// </summary>
        public String DisplayName
        {
            get;
            private set;
        }
    }
}

namespace com.ibm.team.filesystem.common.events
{
    /// <summary>
    /// Carries the sandbox that was connected or disconnected.
    /// </summary>
    public class SandboxEventArgs : EventArgs
    {
        public SandboxWorkingCopy sandbox;

        public SandboxEventArgs(SandboxWorkingCopy sandbox)
        {
            this.sandbox = sandbox;
        }
    }

    /// <summary>
    /// Raises the connect and disconnect events of the sandboxes of the process.
    /// </summary>
    public class FilesystemEventMediator
    {
        private static readonly FilesystemEventMediator instance = new FilesystemEventMediator();

        public static FilesystemEventMediator DefaultInstance
        {
            get
            {
                return instance;
            }
        }

        public event EventHandler<SandboxEventArgs> SandboxConnected;
        public event EventHandler<SandboxEventArgs> SandboxDisconnected;

        internal void Raise(SandboxWorkingCopy sandbox, bool connected)
        {
            EventHandler<SandboxEventArgs> handler = connected ? SandboxConnected : SandboxDisconnected;
            if (handler != null)
            {
                handler(this, new SandboxEventArgs(sandbox));
            }
        }
    }
}
