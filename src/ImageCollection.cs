/*
 * Names the two image files used by the tray notification code: the tray icon and the sandbox menu
 * image.
 */
using com.ibm.team.foundation.ui.explorer.utils;
using System;

namespace com.ibm.team.explorer.notification
{
    class ImageCollection : ExplorerImageCollection
    {
        public static String RTC_ICON = "RTC.ico";
        public static String OPEN_SANDBOX_IN_EXPLORER_ICON = "windows-explorer_co.gif";
        public ImageCollection() : base()
        {

        }

    }
}
