/*
 * Keeps a hidden WPF window alive only to own a Windows Forms tray icon, whose tooltip, context
 * menu and left-click popup all read the shared ShellNotificationData. The constructor builds the
 * icon and hides the window, and the handler class then calls RecalculateNotifyTooltip whenever
 * the repository list changes. The menu items open a shell folder or the current sandbox. A left
 * click refreshes pending changes and opens a new RTCShellPopupForm at the cursor. If the icon is
 * disposed, it is rebuilt from scratch and its tooltip recomputed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;
using com.ibm.team.RTC.NET.diagnostic;
using System.Drawing;
using System.Windows.Threading;
using System.Threading;
using com.ibm.team.foundation.core.utils;
using com.ibm.team.explorer.notification.resources;
using com.ibm.team.foundation.ui.explorer.utils;
using System.IO;
using com.ibm.team.repository.client;

namespace com.ibm.team.explorer.notification
{
    /// <summary>
    /// Interaction logic for RTCNotify.xaml
    /// </summary>
    public partial class RTCNotify : Window
    {
        /// <summary>
        /// Replaced by CreateNotifyIcon each time the previous icon is disposed, so the handlers
        /// always reach the current instance.
        /// </summary>
        private NotifyIcon notifyIcon;
        private System.ComponentModel.IContainer components;
        private String tooltipText;
        private ShellNotificationData notificationData;

        public RTCNotify(ShellNotificationData notificationData)
        {
            InitializeComponent();
            this.notificationData = notificationData;
            // The container must exist before CreateNotifyIcon runs, because the new icon is
            // registered with it.
            components = new System.ComponentModel.Container();
            CreateNotifyIcon();
            // Every visibility change of the window shows the tray icon again, so hiding the
            // window straight after leaves the icon visible.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RTCNotifyMain_IsVisibleChanged);
            Hide();
        }

        private void RTCNotifyMain_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            notifyIcon.Visible = true;
        }

        /// <summary>
        /// Builds a replacement icon and reapplies the tooltip, because a new icon starts with the
        /// no-repositories text however many repositories are logged in.
        /// </summary>
        void notifyIcon_Disposed(object sender, System.EventArgs e)
        {
            RTCTrace.Msg(TraceLevel.Error, "Disposing notify icon");
            CreateNotifyIcon();
            RecalculateNotifyTooltip();
        }

        private void CreateNotifyIcon()
        {
            RTCTrace.Msg(TraceLevel.Error, "Creating Notification icon");
            notifyIcon = new NotifyIcon(components);
            String trayPath = GetImagePath();
            // Make the RTC icon the tray icon
            notifyIcon.Icon = new Icon(trayPath);
            notifyIcon.Visible = true;
            notifyIcon.Text = String.Format(RTCShellNotificationResources.RATIONAL_TEAM_CONCERT_TOOLTIP, RTCShellNotificationResources.NO_CONNECTED_REPOSITORIES);
            notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            notifyIcon.Tag = "Rational Team Concert Shell";						// for debugging if needed
            // The menu holds the console item, a separator (a "-" item becomes a ToolStrip
            // separator) and the sandbox item; a click on the icon itself opens the status popup.
            ToolStripItem openConsoleTS = notifyIcon.ContextMenuStrip.Items.Add(RTCShellNotificationResources.TEAM_CONCERT_CONSOLE);
            openConsoleTS.Image = ExplorerImageCollection.GetImage(ImageCollection.RTC_ICON);
            openConsoleTS.Click += new System.EventHandler(openConsole_Click);
            notifyIcon.ContextMenuStrip.Items.Add("-");
            ToolStripItem exploreTS = notifyIcon.ContextMenuStrip.Items.Add(RTCShellNotificationResources.OPEN_COPY_FILE_AREA);
            exploreTS.Image = ExplorerImageCollection.GetImage(ImageCollection.OPEN_SANDBOX_IN_EXPLORER_ICON);
            exploreTS.Click += new System.EventHandler(exploreSandbox_Click);
            notifyIcon.Click += new System.EventHandler(notifyIcon_Click);
            notifyIcon.Disposed += new System.EventHandler(notifyIcon_Disposed);
        }

        void exploreSandbox_Click(object sender, EventArgs e)
        {
            try
            {
                // With no sandbox recorded, a balloon tip explains the situation instead of
                // opening a folder; any error from the shell call is only logged.
                if (!String.IsNullOrEmpty(this.notificationData.sandbox))
                {
                    Shell32.ExploreFolder(this.notificationData.sandbox);
                }
                else
                {
                    notifyIcon.BalloonTipTitle = RTCShellNotificationResources.NO_CURRENT_SANDBOX;
                    notifyIcon.BalloonTipText = RTCShellNotificationResources.NOT_CONNECTED_TO_SANDBOX;
                    notifyIcon.ShowBalloonTip(100);
                }
            }
            catch (Exception exc) {
                RTCTrace.Msg(System.Diagnostics.TraceLevel.Error, "Error exploring sandbox " + exc);
            }
        }

        void openConsole_Click(object sender, EventArgs e)
        {
            Shell32.OpenFolder("::{1632EAAE-5B6A-4861-AE2E-90BA389AF9BC}");
        }

        
        /// <summary>
        /// Picks the tooltip by repository count: zero gives the no-connection text, one gives the
        /// singular text, and more give the plural text. For example, with 3 repositories the count
        /// is first formatted into CONNECTED_REPOSITORIES, and that result then goes into the outer
        /// tooltip format.
        /// </summary>
        public void RecalculateNotifyTooltip()
        {
            if (notificationData.loggedInRepositories.Count == 0)
            {
                tooltipText = String.Format(RTCShellNotificationResources.RATIONAL_TEAM_CONCERT_TOOLTIP, RTCShellNotificationResources.NO_CONNECTED_REPOSITORIES);
            }
            else 
            {
                int count = notificationData.loggedInRepositories.Count;
                if (count == 1)
                {
                    tooltipText = String.Format(RTCShellNotificationResources.RATIONAL_TEAM_CONCERT_TOOLTIP, RTCShellNotificationResources.CONNECTED_REPOSITORY);
                }
                else
                {
                    tooltipText = String.Format(RTCShellNotificationResources.RATIONAL_TEAM_CONCERT_TOOLTIP, String.Format(RTCShellNotificationResources.CONNECTED_REPOSITORIES, count));
                }
            }
            RTCTrace.Msg(System.Diagnostics.TraceLevel.Info, "Tool tip for the tray icon is " + tooltipText);

            // This message could indirectly kill the whole RTC plugin.  We need to make sure the tray icon is visible so that the user knows that the RTC plugin is working,
            // even if they can't directly see the tooltip.
            try
            {
                // Invoke runs the update synchronously on the thread that owns this window,
                // whichever thread raised the repository event. NotifyIcon.Text also throws if the
                // text is longer than its length limit, and the catch below logs that.
                Dispatcher.Invoke(DispatcherPriority.Normal, (ThreadStart)(() =>
                {
                    notifyIcon.Visible = true;
                    notifyIcon.Text = tooltipText;
                }));
            }
            catch (Exception e) {
                RTCTrace.Msg(TraceLevel.Error, "Error setting notification text " + e);
                notifyIcon.Visible = true;
            }
        }

        void notifyIcon_Click(object sender, EventArgs e)
        {
            // Only the left button opens the popup; other buttons fall through. Changes are
            // refreshed first because the popup reads them once, when it is constructed, and each
            // click creates a new popup window.
            if (e is MouseEventArgs)
            {
                MouseEventArgs eMouse = e as MouseEventArgs;
                if (eMouse.Button.Equals(MouseButtons.Left))
                {
                    notificationData.RefreshChanges();
                    System.Drawing.Point location = System.Windows.Forms.Cursor.Position;
                    RTCShellPopupForm notifyForm = new RTCShellPopupForm(location, notificationData);
                    notifyForm.Show();
                }
            }
        }

        /// <summary>
        /// Builds the icon path next to the loaded assembly by cutting Location at its last
        /// backslash, e.g. C:\tools\app.dll becomes C:\tools\resources\RTC.ico.
        /// </summary>
        public String GetImagePath()
        {
            String assemblyDir = this.GetType().Assembly.Location;
            assemblyDir = assemblyDir.Substring(0, assemblyDir.LastIndexOf('\\'));
            String resourcesDir = assemblyDir + System.IO.Path.DirectorySeparatorChar + "resources";
            return resourcesDir + System.IO.Path.DirectorySeparatorChar + ImageCollection.RTC_ICON;
        }
    }
}
