namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Names the kind of content a PDF output holds: box, sheet or design.
    /// </summary>
    public enum PdfContains
    {
        #region 
        box,
        sheet,
        design
        #endregion
    }
}
