/*
 * Serves named bitmaps from the embedded Off_Line_Tools.Properties.Resources resources. The
 * ResourceManager is created on first use and reused after that.
 */
using System.Drawing;
using System.Resources;

namespace Off_Line_Tools.Properties
{
    /// <summary>
    /// The images the designer code names, from Resources.resx beside this file (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("Off_Line_Tools.Properties.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// GetObject returns null for a missing name, so a missing image comes back as a null
        /// Bitmap.
        /// </summary>
        internal static Bitmap 按钮_背景 { get { return (Bitmap)ResourceManager.GetObject("按钮_背景"); } }

        internal static Bitmap _513AA { get { return (Bitmap)ResourceManager.GetObject("_513AA"); } }

        internal static Bitmap _513BB { get { return (Bitmap)ResourceManager.GetObject("_513BB"); } }

        internal static Bitmap icon___loading { get { return (Bitmap)ResourceManager.GetObject("icon___loading"); } }

        internal static Bitmap del { get { return (Bitmap)ResourceManager.GetObject("del"); } }
    }
}
