// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;
using System.Diagnostics;

namespace com.ibm.team.foundation.core.tracing
{
    /// <summary>
    /// The client's logger: when it started, and the trace switch it last read.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();

        public static Logger DefaultInstance
        {
            get
            {
                return instance;
            }
        }

        private Logger()
        {
            Timestamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            LastKnownTraceSwitch = new TraceSwitch("LoggerTraceLevel", "The switch of the client's logger");
        }

        public String Timestamp
        {
            get;
            private set;
        }

        public TraceSwitch LastKnownTraceSwitch
        {
            get;
            private set;
        }
    }
}

namespace com.ibm.team.foundation.core.utils
{
    /// <summary>
    /// Plain stand-in for the Windows shell calls: starts explorer.exe on the path.
    /// </summary>
    public static class Shell32
    {
        /// <summary>
        /// Opens a folder, or a shell folder given as ::{CLSID}.
        /// </summary>
        public static void OpenFolder(String path)
        {
            Process.Start("explorer.exe", "\"" + path + "\"");
        }

        /// <summary>
        /// Opens a folder in Explorer's view with the folder tree.
        /// </summary>
        public static void ExploreFolder(String path)
        {
            Process.Start("explorer.exe", "/e,\"" + path + "\"");
        }
    }
}
