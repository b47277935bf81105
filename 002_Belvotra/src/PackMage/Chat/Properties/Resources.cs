/*
 * Gives static access to bitmaps embedded in the assembly under the resource name
 * Belvotra.PackMage.Chat.Properties.Resources. A single ResourceManager is created on first use
 * and kept in resourceMan. Every image property calls Get with its own name, which looks the
 * object up on each read and casts it to Bitmap.
 */
namespace Belvotra.PackMage.Chat.Properties
{
    /// <summary>
    /// The program's images, read from the embedded Belvotra.PackMage.Chat.Properties.Resources (see resx/).
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// This stays null until ResourceManager is first read, then holds the manager for all
        /// later reads.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is bound to this class's assembly and the given base name. If either
                // differs from the embedded resource, every image lookup fails.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Belvotra.PackMage.Chat.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a name with no entry, and the cast passes that null through.
        /// An entry that is not a bitmap throws InvalidCastException.
        /// </summary>
        private static System.Drawing.Bitmap Get(string name) { return (System.Drawing.Bitmap)ResourceManager.GetObject(name); }

        /// <summary>
        /// Each property passes its own name as the key, and the lookup is case-sensitive.
        /// Lowercase entries such as none, offline and online must keep that exact spelling in the
        /// resource file.
        /// </summary>
        public static System.Drawing.Bitmap ChartBar { get { return Get("ChartBar"); } }
        public static System.Drawing.Bitmap FreeBox { get { return Get("FreeBox"); } }
        public static System.Drawing.Bitmap FreqAna { get { return Get("FreqAna"); } }
        public static System.Drawing.Bitmap FreqSort { get { return Get("FreqSort"); } }
        public static System.Drawing.Bitmap Globe { get { return Get("Globe"); } }
        public static System.Drawing.Bitmap History { get { return Get("History"); } }
        public static System.Drawing.Bitmap HistoryRecord { get { return Get("HistoryRecord"); } }
        public static System.Drawing.Bitmap Income { get { return Get("Income"); } }
        public static System.Drawing.Bitmap LoadBoxAna { get { return Get("LoadBoxAna"); } }
        public static System.Drawing.Bitmap Log { get { return Get("Log"); } }
        public static System.Drawing.Bitmap Mail { get { return Get("Mail"); } }
        public static System.Drawing.Bitmap NewVersion { get { return Get("NewVersion"); } }
        public static System.Drawing.Bitmap OnOff { get { return Get("OnOff"); } }
        public static System.Drawing.Bitmap OnlineUser { get { return Get("OnlineUser"); } }
        public static System.Drawing.Bitmap RegAna { get { return Get("RegAna"); } }
        public static System.Drawing.Bitmap Search { get { return Get("Search"); } }
        public static System.Drawing.Bitmap SendSysMsg { get { return Get("SendSysMsg"); } }
        public static System.Drawing.Bitmap Setting { get { return Get("Setting"); } }
        public static System.Drawing.Bitmap ToolStripBg { get { return Get("ToolStripBg"); } }
        public static System.Drawing.Bitmap Track { get { return Get("Track"); } }
        public static System.Drawing.Bitmap UseAna { get { return Get("UseAna"); } }
        /// <summary>
        /// Each read goes to ResourceManager again rather than to a stored field.
        /// </summary>
        public static System.Drawing.Bitmap none { get { return Get("none"); } }
        public static System.Drawing.Bitmap offline { get { return Get("offline"); } }
        public static System.Drawing.Bitmap online { get { return Get("online"); } }
        public static System.Drawing.Bitmap xx { get { return Get("xx"); } }
    }
}
