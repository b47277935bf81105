/*
 * Exposes the program's images as static Bitmap properties. Each property looks up a named object
 * in one ResourceManager and casts it to Bitmap. That ResourceManager is created lazily and is
 * bound to this assembly's embedded resource set.
 */
namespace Belvotra.Quotation.Properties
{
    /// <summary>
    /// The program's images, read from the embedded Belvotra.Quotation.Properties.Resources (see resx/).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read, and is then reused for every image
        /// lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first use, so the embedded resource set is only bound when an image
                // is first requested. The base name given here must match the embedded resource's
                // full name for any lookup to succeed.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Belvotra.Quotation.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a name it does not find, and casting null to Bitmap gives
        /// null. A misspelt key therefore shows up as a null image, not an exception. An object of
        /// another type stored under the name throws InvalidCastException.
        /// </summary>
        private static System.Drawing.Bitmap Get(string name) { return (System.Drawing.Bitmap)ResourceManager.GetObject(name); }

        /// <summary>
        /// Every property runs a fresh lookup on each get. A caller that uses the same image
        /// repeatedly can keep the returned Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Choose { get { return Get("Choose"); } }
        internal static System.Drawing.Bitmap Close { get { return Get("Close"); } }
        internal static System.Drawing.Bitmap Collapse { get { return Get("Collapse"); } }
        internal static System.Drawing.Bitmap Expand { get { return Get("Expand"); } }
        internal static System.Drawing.Bitmap ImportSet { get { return Get("ImportSet"); } }
        internal static System.Drawing.Bitmap New { get { return Get("New"); } }
        internal static System.Drawing.Bitmap Notice { get { return Get("Notice"); } }
        internal static System.Drawing.Bitmap OtherOption { get { return Get("OtherOption"); } }
        internal static System.Drawing.Bitmap Reset { get { return Get("Reset"); } }
        internal static System.Drawing.Bitmap Save { get { return Get("Save"); } }
        internal static System.Drawing.Bitmap Setting { get { return Get("Setting"); } }
        internal static System.Drawing.Bitmap Test { get { return Get("Test"); } }
        internal static System.Drawing.Bitmap Trash { get { return Get("Trash"); } }
    }
}
