/*
 * A value type that holds one cross-reference entry: the object number, the byte offset, the
 * generation number kept as a string, and three more integers.
 */
using System.Collections.Concurrent;
using Belvotra.PackMage.PdfReference;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace Belvotra.PackMage.PdfReference.Read
{
    /// <summary>
    /// 交叉引用流对象
    /// </summary>
    public struct Xref {
        /// <summary>
        /// 索引
        /// </summary>
        public int ID ;
        /// <summary>
        /// 偏移量
        /// </summary>
        public long Ps;
        /// <summary>
        /// 第几次生成
        /// </summary>
        public string GenerationNo;
        public int ObjType;
        public int ObjID;
        public int ObjIdx;
        public override string ToString()
        {
            // An entry with ID 5, Ps 1024, GenerationNo "0", ObjType 1, ObjID 0 and ObjIdx 0
            // prints as "5:1024 0 1-0 0".
            return string.Format("{0}:{1} {2} {3}-{4} {5}", ID,
            Ps,
            GenerationNo,
            ObjType,
            ObjID,
            ObjIdx);
        }

    }


}
