namespace Belvotra.PackMage.Chat.Properties
{
    /// <summary>
    /// The program's images, read from the embedded Belvotra.PackMage.Chat.Properties.Resources (see resx/).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Belvotra.PackMage.Chat.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static System.Drawing.Bitmap Get(string name) { return (System.Drawing.Bitmap)ResourceManager.GetObject(name); }

        internal static System.Drawing.Bitmap ChartBar { get { return Get("ChartBar"); } }
        internal static System.Drawing.Bitmap FreeBox { get { return Get("FreeBox"); } }
        internal static System.Drawing.Bitmap FreqAna { get { return Get("FreqAna"); } }
        internal static System.Drawing.Bitmap FreqSort { get { return Get("FreqSort"); } }
        internal static System.Drawing.Bitmap Globe { get { return Get("Globe"); } }
        internal static System.Drawing.Bitmap History { get { return Get("History"); } }
        internal static System.Drawing.Bitmap HistoryRecord { get { return Get("HistoryRecord"); } }
        internal static System.Drawing.Bitmap Income { get { return Get("Income"); } }
        internal static System.Drawing.Bitmap LoadBoxAna { get { return Get("LoadBoxAna"); } }
        internal static System.Drawing.Bitmap Log { get { return Get("Log"); } }
        internal static System.Drawing.Bitmap Mail { get { return Get("Mail"); } }
        internal static System.Drawing.Bitmap NewVersion { get { return Get("NewVersion"); } }
        internal static System.Drawing.Bitmap OnOff { get { return Get("OnOff"); } }
        internal static System.Drawing.Bitmap OnlineUser { get { return Get("OnlineUser"); } }
        internal static System.Drawing.Bitmap RegAna { get { return Get("RegAna"); } }
        internal static System.Drawing.Bitmap Search { get { return Get("Search"); } }
        internal static System.Drawing.Bitmap SendSysMsg { get { return Get("SendSysMsg"); } }
        internal static System.Drawing.Bitmap Setting { get { return Get("Setting"); } }
        internal static System.Drawing.Bitmap ToolStripBg { get { return Get("ToolStripBg"); } }
        internal static System.Drawing.Bitmap Track { get { return Get("Track"); } }
        internal static System.Drawing.Bitmap UseAna { get { return Get("UseAna"); } }
        internal static System.Drawing.Bitmap none { get { return Get("none"); } }
        internal static System.Drawing.Bitmap offline { get { return Get("offline"); } }
        internal static System.Drawing.Bitmap online { get { return Get("online"); } }
        internal static System.Drawing.Bitmap xx { get { return Get("xx"); } }
    }
}
