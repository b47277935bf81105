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
        /// PDF 檔案串流
        /// </summary>
        private FileStream _rf;

        /// <summary>
        /// Cross-reference（符合ISO-1.7/ 在檔案最後XREF區塊）
        /// </summary>
        private Dictionary<int, Xref> _dicXref;

        /// <summary>
        /// 暫存的頁尾
        /// </summary>
        private Dictionary<string, object> _tempTrailer;

        /// <summary>
        /// 已讀取的 Xref Stream 位置
        /// </summary>
        private readonly HashSet<int> _xrefStreamPs = new HashSet<int>();

        private Dictionary<string, PdfFont> _font;
        private string _aiStr;

        private bool _isSee;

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
            return _font.First().Value;
        }

        public void SetIsSee(bool isSee)
        {
            _isSee = isSee;
        }

        #endregion Methods
    }
}
