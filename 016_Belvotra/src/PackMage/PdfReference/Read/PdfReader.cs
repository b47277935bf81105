/*
 * Opens a PDF file as a read-only stream and holds the per-document reading state: a
 * cross-reference table keyed by int, trailer entries, fonts by name, a string buffer, two flags,
 * the page size and caller-supplied callbacks. The constructor opens the stream, which stays open
 * until CloseFile closes it and empties the collections and the string buffer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace Belvotra.PackMage.PdfReference.Read
{
    /// <summary>
    /// PDF 读取类
    /// </summary>
    public partial class PdfReader
    {
        #region 属性列表

        /// <summary>
        /// pdf 文件宽度
        /// </summary>
        public float Width
        {
            get { return _width; }
        }

        /// <summary>
        /// pdf 文件高度
        /// </summary>
        public float Height
        {
            get { return _height; }
        }

        #endregion

        #region 变量列表

        private FileStream _rf = null;  // 文件二进制流
        private Dictionary<int, Xref> _dicXref = new Dictionary<int, Xref>(); // 对象
        private Dictionary<string, dynamic> _tempTrailer = new Dictionary<string, dynamic>();

        private Dictionary<string, PdfFont> _font = new Dictionary<string, PdfFont>();

        private string _aiStr = "";

        private bool _isSee = false;
        private bool _hadTry = false;

        /// <summary>
        /// Both start at 0F and are the values Width and Height return.
        /// </summary>
        private float _width = 0F;
        private float _height = 0F;

        #endregion

        #region 委托列表

        public System.Action<string, float> StepReadLineExp = null; // 单行文本处理完成时触发

        public System.Func<byte[], bool> OpenPb = null;             // 绘制贝塞尔曲线时触发（只需要修改线条绘制过程）
        public System.Func<byte[], bool> OpenZwBox = null;

        public System.Func<string, byte[], bool> OpenImage = null;     // 绘制图片时触发
        public System.Func<string, bool> OpenXml = null;            // 处理行时触发
        public System.Drawing.Bitmap testpic = new Bitmap(2, 2);

        #endregion

        public PdfReader(string fileName)
        {
            // FileMode.Open throws if the file does not exist, and the stream is kept in _rf until
            // CloseFile.
            _rf = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        public void CloseFile()
        {
            if (_rf != null) _rf.Close();
            // Closing leaves _rf non-null, and the flags, size and callbacks are not reset here.
            _dicXref.Clear();
            _tempTrailer.Clear();
            _aiStr = "";
            _font.Clear();
        }
    }
}
