using System;
using System.Windows.Threading;
using com.ibm.team.filesystem.client;
using com.ibm.team.repository.client;

namespace com.ibm.team.explorer.notification
{
    /// <summary>
    /// Does the part of the shell integration that loads this component: starts the handler on
    /// this STA thread, then connects the sandbox and logs the repositories in through the client
    /// library, so that the handler hears of them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Arguments: the sandbox folder, then the repository URIs.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            ShellNotificationHandler handler = ShellNotificationHandler.DefaultInstance;
            SyncCache.Instance.Connect(args[0]);
            for (int i = 1; i < args.Length; i++)
            {
                TeamPlatform.GetTeamRepositoryClient().GetTeamRepository(args[i]).Login();
            }
            Dispatcher.Run();
        }
    }
}
