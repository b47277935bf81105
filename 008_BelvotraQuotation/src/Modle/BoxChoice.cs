using System.Drawing;
using System.Linq;
using Belvotra.PackMage.Chat;
using Belvotra.PackMage.Client;
using Client = Belvotra.PackMage.Client;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The box quote's 选择盒型 (Setting.BoxQuotationToPM) through the client program: the quote
    /// window's handle becomes the client's QuotationIntPtr, the user signs in as the client's start
    /// has it, the client's main window opens the box editor and the editor the box library; the box
    /// chosen there (with the right to it) comes back to the quote window (Setting.BoxQuotationToQuot).
    /// </summary>
    public static class BoxChoice
    {
        public static void Join()
        {
            Setting.BoxQuotationToPM = handle =>
            {
                Client.Program.QuotationIntPtr = handle;
                var main = Client.Program.App.MainForm;
                if (main is Client.MainForm && !main.IsDisposed)
                {
                    EditBox.Singleton.BoxLibraryReadBoxInfo();
                    return;
                }
                Client.Program.InitPublicField();
                Client.Program.InitHooks();
                Client.Program.InitLogin();
                Client.Program.App.MainForm = new Login();
                Client.Program.App.MainForm.Show();
            };
            Client.Program.BoxToQuotation = (handle, box) => Setting.BoxQuotationToQuot(handle, FromBox(box));
        }

        /// <summary>
        /// The box as the quote takes it: the spread is the size of its lines (its calculation
        /// info); the sheet is the client's layout sheet (its layout tool's when none is set); each
        /// of the suite's layout counts (NBaseSort: upright, turned, mixed) that puts another
        /// number of boxes on the sheet is a composition.
        /// </summary>
        public static BoxPartElement FromBox(BoxListStruct box)
        {
            var spread = Size.Ceiling(EditFinished.GetCalculateInfo(box.Box.NBox).BoxSize);
            var sheet = Client.MainForm.MainShare.CardboardSize;
            if (sheet.IsEmpty) using (var tool = new ManualCalculate()) sheet = tool.PaperSize;
            var counts = new[]
            {
                NBaseSort.横排(sheet.Width, sheet.Height, spread.Width, spread.Height).Count(),
                NBaseSort.竖排(sheet.Width, sheet.Height, spread.Width, spread.Height).Count(),
                NBaseSort.丁排(sheet.Width, sheet.Height, spread.Width, spread.Height).Count()
            };
            return new BoxPartElement
            {
                SpreadSize = spread,
                SheetSize = Size.Round(sheet),
                BoxThumbnail = box.GetOutManualImage(0, 25, true, 0, false),
                Compositions = counts.Where(n => n > 0).Distinct().Select(n => new BoxComposition { BoxCount = n }).ToList()
            };
        }
    }
}
