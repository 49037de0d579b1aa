/*
 * Fills the three text blocks of the popup's WPF content with repository, sandbox and
 * pending-change status. It reads ShellNotificationData once, when the control is constructed, so
 * the text does not update while the popup stays open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using com.ibm.team.repository.client;
using com.ibm.team.repository.common;
using com.ibm.team.RTC.NET.diagnostic;
using System.Diagnostics;
using com.ibm.team.explorer.notification.resources;
using com.ibm.team.filesystem.client;

namespace com.ibm.team.explorer.notification
{
    /// <summary>
    /// Interaction logic for RTCShellPopupNotification.xaml
    /// </summary>
    public partial class RTCShellPopupNotification : System.Windows.Controls.UserControl
    {
        private ShellNotificationData notificationData;

        public RTCShellPopupNotification(ShellNotificationData notificationData)
        {
            InitializeComponent();

            this.notificationData = notificationData;

            FillinStatusMessage();
        }

        /// <summary>
        /// The repository list joins each short name with a newline and four spaces of indent, e.g.
        /// repositories A and B give "A\n    B\n    " before formatting.
        /// </summary>
        private void FillinStatusMessage()
        {
            String repositoryText, sandboxText, changesText;
            // Zero repositories show the not-connected text instead of an empty list.
            if (notificationData.loggedInRepositories.Count <= 0)
            {
                repositoryText = RTCShellNotificationResources.RTC_TRAY_NOT_CONNECTED;
            }
            else
            {
                String repositories = String.Empty;
                foreach (ITeamRepository repository in this.notificationData.loggedInRepositories)
                {
                    repositories += repository.ConnectionInfo.ShortName + "\n    ";
                }

                repositoryText = String.Format(RTCShellNotificationResources.RTC_TRAY_TEXT_REPOSITORY, repositories);
            }
            {
                String changes = this.notificationData.changes;
                String currentSandbox = this.notificationData.sandbox;

                // The changes line defaults to the no-changes text and uses the recorded changes
                // only when a sandbox is set and the changes string is not empty; with no sandbox,
                // the sandbox line says so instead.
                changesText = String.Format(RTCShellNotificationResources.RTC_TRAY_TEXT_CHANGES, RTCShellNotificationResources.NO_CHANGES);
                if (!String.IsNullOrEmpty(currentSandbox))
                {
                    sandboxText = String.Format(RTCShellNotificationResources.RTC_TRAY_TEXT_SANDBOX, currentSandbox);
                    if (!String.IsNullOrEmpty(changes))
                    {
                        changesText = String.Format(RTCShellNotificationResources.RTC_TRAY_TEXT_CHANGES, changes);
                    }
                }
                else
                {
                    sandboxText = RTCShellNotificationResources.NOT_CONNECTED_TO_SANDBOX;
                }
                _Text_Block_Repository_Status.Text = repositoryText;
                _Text_Block_Sandbox_Status.Text = sandboxText;
                _Text_Block_Changes_Status.Text = changesText;
                this.Visibility = System.Windows.Visibility.Visible; // Make it visible
                RTCTrace.Msg(TraceLevel.Info, "Status for the tray icon is " + repositoryText + "\n" + sandboxText + "\n" + changesText);
            }
        }
    }
}
