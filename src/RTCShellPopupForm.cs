/*
 * Shows a small fixed-size, topmost status window near the tray icon, hosting the WPF
 * RTCShellPopupNotification inside a Windows Forms ElementHost. The constructor builds the hosted
 * content. On Load, the form works out the taskbar edge from the primary screen's working area,
 * places itself beside the click point on the side away from the taskbar, and activates itself.
 * Losing activation closes the form, so clicking anywhere else dismisses the popup.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using com.ibm.team.RTC.NET.diagnostic;
using System.Diagnostics;

namespace com.ibm.team.explorer.notification
{
    public partial class RTCShellPopupForm : System.Windows.Forms.Form
    {
        private int MARGIN;
        private ElementHost host;
        private RTCShellPopupNotification wpfNotify;
        private ShellNotificationData notificationData;
        private System.Drawing.Point mouseClickLocation;

        public RTCShellPopupForm(System.Drawing.Point mouseClickLocation, ShellNotificationData notificationData)
        {
            InitializeComponent();
            this.notificationData = notificationData;
            this.mouseClickLocation = mouseClickLocation;
            CreatePopupNotification();
            // Closing on Deactivate makes the popup disappear as soon as focus moves elsewhere;
            // Load then positions and activates it so that it starts with focus.
            Deactivate += new EventHandler(RTCShellPopupForm_Deactivate);
            Load += new EventHandler(RTCShellPopupForm_Load);
        }

     
        void RTCShellPopupForm_Load(object sender, EventArgs e)
        {
            DesktopLocation = GetStartupLocation(mouseClickLocation);
            Activate();
        }

        private void CreatePopupNotification()
        {
            // The WPF control sits in an ElementHost that fills a docked panel, so it takes up the
            // whole client area of the form.
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            this.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            this.host = new ElementHost();
            host.Dock = DockStyle.Fill;
            panel.Controls.Add(host);
            panel.Visible = true;
            wpfNotify = new RTCShellPopupNotification(notificationData);
            host.Child = wpfNotify;
            RTCTrace.Msg(TraceLevel.Info, "The size of the status WPF control is: Width: " + wpfNotify.Width + "Height: " + wpfNotify.Height);
        }

        /// <summary>
        /// Along a horizontal taskbar the form starts at the click's X and flips to the left when
        /// it would pass the working area's width; along a vertical taskbar the same is done for Y.
        /// Example: bottom taskbar, click at (1800, 1050), form width 340, working width 1920.
        /// Since 1800 + 340 exceeds 1920, X becomes 1460, and Y becomes 1050 minus Height minus
        /// MARGIN.
        /// </summary>
        private System.Drawing.Point GetStartupLocation(System.Drawing.Point mouseClickLocation)
        {
            TaskBarLocation taskLocation = FindTaskBarLocation();
            int y = 0;
            int x = 0;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            if(taskLocation == TaskBarLocation.BOTTOM || taskLocation == TaskBarLocation.TOP)
            {
                x = mouseClickLocation.X;
                if(x + Width > workingArea.Width) x = mouseClickLocation.X - Width;
                
                if(taskLocation == TaskBarLocation.BOTTOM)
                    y = mouseClickLocation.Y - Height - MARGIN;
                else
                    y = mouseClickLocation.Y + MARGIN;
            }
            else if(taskLocation == TaskBarLocation.RIGHT || taskLocation == TaskBarLocation.LEFT)
            {
                y = mouseClickLocation.Y;
                if(y + Height > workingArea.Height) y = mouseClickLocation.Y - Height;
                
                if(taskLocation == TaskBarLocation.RIGHT)
                    x = mouseClickLocation.X - Width - MARGIN;
                else
                    x = mouseClickLocation.X + MARGIN;
            }
            RTCTrace.Msg(TraceLevel.Info, "Start up location for status form is X: " + x + "Y: " + y);
            return new System.Drawing.Point(x, y);
        }
        enum TaskBarLocation {
            TOP = 0,
            BOTTOM = 1,
            LEFT = 2,
            RIGHT = 3
        }
        void RTCShellPopupForm_Deactivate(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Defaults to BOTTOM. A working area as wide as the screen means a horizontal taskbar,
        /// placed at the top only when the working area starts below 0. Otherwise, a working area
        /// starting to the right of 0 means LEFT, and anything else means RIGHT.
        /// </summary>
        TaskBarLocation FindTaskBarLocation()
        {
            TaskBarLocation taskDock = TaskBarLocation.BOTTOM;
            if (Screen.PrimaryScreen.WorkingArea.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                if (Screen.PrimaryScreen.WorkingArea.Top > 0)
                {
                    taskDock = TaskBarLocation.TOP;
                }
                // other two cases are Taskbar on Left or Right. detected next
            }
            else if (Screen.PrimaryScreen.WorkingArea.Left > 0)
            {
                taskDock = TaskBarLocation.LEFT;
            }
            else
            {
                taskDock = TaskBarLocation.RIGHT;
            }
            RTCTrace.Msg(System.Diagnostics.TraceLevel.Info, "Taskbar position is " + taskDock);
            return taskDock;
        }
    }
}
