/*
 * Lists three kinds of PDF content, and adds other names for each that share the same value.
 */
namespace Belvotra.PackMage.Common
{
    public enum PdfContains
    {
        #region 
        /// <summary>
        /// Values are 0, 1 and 2, so ExpBox equals box.
        /// </summary>
        box,
        sheet,
        design,
        // 同一种内容的其它写法
        Box = box, ExpBox = box, SIGNLINEANDTXT = box,
        Sheet = sheet, MarkSheet = sheet, DESIGNSIGNSANDTXT = sheet,
        Design = design, PUTOGETHER = design
        #endregion
    }
}
