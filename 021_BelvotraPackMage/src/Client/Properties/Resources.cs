/*
 * Gives the client's images by name from the embedded resource set. The shared ResourceManager is
 * made on first use, and each image property then asks it for its entry through one helper that
 * casts the result to a Bitmap.
 */
namespace Belvotra.PackMage.Client.Properties
{
    /// <summary>
    /// The client's images, read from the embedded Belvotra.PackMage.Client.Properties.Resources (see resx/).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built only when first needed and then kept, so every later image
                // lookup reuses it.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Belvotra.PackMage.Client.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// A name with no resource gives null, since GetObject returns null for it; a resource that
        /// is not a Bitmap makes the cast throw.
        /// </summary>
        private static System.Drawing.Bitmap Get(string name) { return (System.Drawing.Bitmap)ResourceManager.GetObject(name); }

        internal static System.Drawing.Bitmap BoxHov { get { return Get("BoxHov"); } }
        internal static System.Drawing.Bitmap BoxSimple { get { return Get("BoxSimple"); } }
        internal static System.Drawing.Bitmap CloseBtn { get { return Get("CloseBtn"); } }
        internal static System.Drawing.Bitmap Detail { get { return Get("Detail"); } }
        internal static System.Drawing.Bitmap RunningBg { get { return Get("RunningBg"); } }
        internal static System.Drawing.Bitmap mpic { get { return Get("mpic"); } }
        internal static System.Drawing.Bitmap zoom { get { return Get("zoom"); } }
        internal static System.Drawing.Bitmap ToolStripBg { get { return Get("ToolStripBg"); } }
        internal static System.Drawing.Bitmap xx { get { return Get("xx"); } }
    }
}
