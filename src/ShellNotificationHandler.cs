/*
 * Lazily creates a single handler that owns the shared notification data and the tray window. It
 * seeds them with the logged-in repositories and the current sandbox, then subscribes to login,
 * logout and sandbox events. Repository events update the list and then the tooltip. Sandbox
 * events only update the data, which the popup reads on the next click.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using com.ibm.team.repository.common;
using com.ibm.team.repository.client;
using com.ibm.team.RTC.NET.diagnostic;
using com.ibm.team.filesystem.client;
using com.ibm.team.filesystem.common.events;
using com.ibm.team.filesystem.common;
using com.ibm.team.repository.client.internalimpl;
using com.ibm.team.explorer.notification.resources;

namespace com.ibm.team.explorer.notification
{
    public class ShellNotificationHandler
    {
        private static ShellNotificationHandler instance;
        private static object lockObj = new System.Object();
        private ShellNotificationData notificationData;
        private RTCNotify notifier;

        /// <summary>
        /// Double-checked locking: the second null test inside the lock stops two threads that both
        /// saw null from each building a handler.
        /// </summary>
        public static ShellNotificationHandler DefaultInstance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if(instance == null)
                        {
                            instance = new ShellNotificationHandler();
                        }
                    }
                }
                return instance;
            }
        }

        private ShellNotificationHandler()
        {
            // Failures are logged and swallowed; the event subscriptions below are made only when
            // the tray notifier exists, as every login and logout handler calls it.
            try
            {
                notificationData = new ShellNotificationData();
                notifier = new RTCNotify(notificationData);
               
                InitializeRepositoryInformation();

                // The sandbox is recorded only when SyncCache has one with a non-empty display
                // name; otherwise the data keeps its null sandbox and its no-changes text.
                if (SyncCache.Instance.CurrentSandbox != null && !String.IsNullOrEmpty(SyncCache.Instance.CurrentSandbox.DisplayName))
                {
                    this.notificationData.SetSandbox(SyncCache.Instance.CurrentSandbox);
                }
                notifier.Activate();
                notifier.Hide();
            }
            catch (Exception e) {
                RTCTrace.Msg(TraceLevel.Error, "ShellNotificationHandler: Error creating tray icon " + e);
            }
            // If a failure happens after the window was built, notifier is still set, so the
            // subscriptions below are made and later events work on the partly seeded data.
            if (notifier == null)
            {
                return;
            }

            TeamRepositoryEventMediator.DefaultInstance.RepositoryLoggedIn += new EventHandler<RepositoryOperationEventArgs>(RepositoryLoggedIn);
            TeamRepositoryEventMediator.DefaultInstance.RepositoryLoggedOut += new EventHandler<RepositoryOperationEventArgs>(RepositoryLoggedOut);
            FilesystemEventMediator.DefaultInstance.SandboxConnected += new EventHandler<SandboxEventArgs>(SandboxConnected);
            FilesystemEventMediator.DefaultInstance.SandboxDisconnected += new EventHandler<SandboxEventArgs>(SandboxDisconnected);
        }

        /// <summary>
        /// Sandbox changes need no tooltip update, because the tooltip shows only the repository
        /// count.
        /// </summary>
        private void SandboxDisconnected(object sender, SandboxEventArgs e)
        {
            this.notificationData.SetSandbox(null);
        }

        private void SandboxConnected(object sender, SandboxEventArgs e)
        {
            this.notificationData.SetSandbox(e.sandbox);
        }

        private void InitializeRepositoryInformation()
        {
            this.notificationData.InitializeRepositoryInformation();
            notifier.RecalculateNotifyTooltip();

        }

        /// <summary>
        /// Each repository event updates the list before the tooltip, so the recalculated count
        /// includes this change.
        /// </summary>
        private void RepositoryLoggedIn(object sender, RepositoryOperationEventArgs e)
        {
            this.notificationData.AddRepository(e.repository);
            notifier.RecalculateNotifyTooltip();
        }

        private void RepositoryLoggedOut(object sender, RepositoryOperationEventArgs e)
        {
            this.notificationData.RemoveRepository(e.repository);
            notifier.RecalculateNotifyTooltip();
        }

        /// <summary>
        /// Only logs; the tray icon itself is not disposed here.
        /// </summary>
        ~ShellNotificationHandler()
        {
            RTCTrace.Msg(System.Diagnostics.TraceLevel.Info, "~ShellNotificationHandler: Disposing the icon");
        }
    }
}
