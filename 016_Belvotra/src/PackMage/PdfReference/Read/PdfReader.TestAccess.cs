/*
 * Exposes internal reader state for tests and holds _xrefStreamPs, the xref stream positions
 * already read, which XrefStream checks before following a Prev link.
 */
using Belvotra.PackMage.PdfReference.Code;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Belvotra.PackMage.PdfReference.Read
{
    /// <summary>
    /// PDF 文件內容解析
    /// </summary>
    public partial class PdfReader
    {
        #region Fields

        /// <summary>
        /// 已讀取的 Xref Stream 位置
        /// </summary>
        private readonly HashSet<int> _xrefStreamPs = new HashSet<int>();

        #endregion Fields

        #region Methods

        public Xref[] TestGetXref()
        {
            return _dicXref.Values.ToArray();
        }

        public string TestGetAiStr()
        {
            return _aiStr;
        }

        public PdfFont TestGetFont()
        {
            // First throws InvalidOperationException if no font has been loaded.
            return _font.First().Value;
        }

        public void SetIsSee(bool isSee)
        {
            _isSee = isSee;
        }

        #endregion Methods
    }
}
