// Stand-in for the team repository client library, which can't be had here: only the members
// that this component, its example and its tests use.
using System;
using System.Drawing;
using System.IO;

namespace com.ibm.team.foundation.ui.explorer.utils
{
    /// <summary>
    /// Images for the shell integration's menus.
    /// </summary>
    public class ExplorerImageCollection
    {
        /// <summary>
        /// The image of that file name in the resources folder beside the assembly.
        /// </summary>
        public static Image GetImage(String fileName)
        {
            String assemblyDir = Path.GetDirectoryName(typeof(ExplorerImageCollection).Assembly.Location);
            return Image.FromFile(Path.Combine(assemblyDir, "resources", fileName));
        }
    }
}
