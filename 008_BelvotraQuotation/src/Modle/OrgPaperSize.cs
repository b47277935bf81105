/*
 * Normalizes a pair of paper dimensions so that ASize always holds the larger and BSize the
 * smaller, which makes 210×297 and 297×210 the same sheet. Implicit conversions to and from SizeF
 * let it stand wherever a SizeF is used. CompareTo drives ordering, Equals and the hash, so all
 * three agree.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Belvotra.Quotation.Modle
{
    /// <summary>对输入的纸张大小不分先后的固定纸张大小对象
    /// <para>对输入的纸张大小不分先后的固定纸张大小对象，比如输入的是长与宽，不管先后顺序</para>
    /// <para>那么得到的对象中纸张长为原来的长与宽中大的那个，纸张宽为长度与宽度中小的那个</para>
    /// </summary>
    public class OrgPaperSize : IComparable
    {
        public float ASize;
        public float BSize;

        /// <summary>
        /// Argument order does not matter: (210, 297) and (297, 210) both give ASize 297 and BSize
        /// 210.
        /// </summary>
        public OrgPaperSize(float oneSize, float othSize)
        {
            var AS = Math.Max(oneSize, othSize);
            var BS = Math.Min(oneSize, othSize);
            this.ASize = AS;
            this.BSize = BS;
        }
        public OrgPaperSize(SizeF size)
            : this(size.Width, size.Height)
        {
        }

        #region 隐式转化
        public static implicit operator SizeF(OrgPaperSize orgSize)
        {
            return new SizeF(orgSize.ASize, orgSize.BSize);
        }
        public static implicit operator OrgPaperSize(SizeF size)
        {
            return new OrgPaperSize(size);
        }
        #endregion

        #region 实现IComparable接口

        public int CompareTo(object obj)
        {
            if (obj is OrgPaperSize)
            {
                OrgPaperSize size = (OrgPaperSize)obj;
                // Orders by the long side first, then by the short side; any argument that is not
                // an OrgPaperSize always compares greater, so Equals returns false for it.
                if (this.ASize.CompareTo(size.ASize) == 0)
                    return this.BSize.CompareTo(size.BSize);
                else
                    return this.ASize.CompareTo(size.ASize);
            }
            return 1;
        }
        #endregion
        public override bool Equals(object obj)
        {
            return this.CompareTo(obj) == 0;
        }
        public override int GetHashCode()
        {
            unchecked
            {
                return (SideHash(this.ASize) * 397) ^ SideHash(this.BSize);
            }
        }
        private static int SideHash(float side)
        {
            // CompareTo treats -0 as 0 and any NaN as equal to NaN.
            return float.IsNaN(side) ? float.NaN.GetHashCode() : (side + 0f).GetHashCode();
        }
        public override string ToString()
        {
            // A zero short side is printed as the long side followed by the roll suffix instead of
            // as A*B.
            if (this.BSize == 0f)
                return string.Format("{0}卷筒", this.ASize);
            else
                return string.Format("{0}*{1}", this.ASize, this.BSize);
        }
    }
}
