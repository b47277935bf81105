/*
 * Shows the sales promotions running now in a GridForm grid, filled through
 * CacheChatData.GetCurrentPromotion each time the form loads. One window is kept in SingleTon.
 */
using Belvotra.PackMage.Common;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 当前活动: the sales promotions running now (CacheChatData.GetCurrentPromotion).
    /// </summary>
    public class SalesPromotion : GridForm
    {
        public static SalesPromotion SingleTon;

        public SalesPromotion()
        {
            Text = "当前活动";
            panTools.Controls.Add(lblInfo);
            Load += (a, b) => CacheChatData.GetCurrentPromotion(list => ShowRows(list));
        }

        public static void ShowSingleTon(FormWindowState windowState)
        {
            // Unlike GridForm.ShowOne, this sets no MdiParent, so the window opens on its own in
            // the requested state.
            if (SingleTon == null || SingleTon.IsDisposed)
                SingleTon = new SalesPromotion();
            SingleTon.WindowState = windowState;
            SingleTon.Show();
            SingleTon.Activate();
        }
    }
}
