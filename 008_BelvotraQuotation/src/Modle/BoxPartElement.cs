using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Belvotra.PackMage.FSharp;

namespace Belvotra.Quotation.Modle
{
    /// <summary>One way of putting boxes on a printed sheet: how many, and its pictures.</summary>
    public class BoxComposition
    {
        public int BoxCount;
        public Bitmap CompositionImageInSmall;
        public Bitmap CompositionImageInBig;
    }

    /// <summary>
    /// A box as the main program sends it to be quoted (Setting.BoxQuotationToQuot): its spread
    /// size, the size of the printed sheet, how the sheet may lie on the paper, the ways boxes go
    /// on the sheet, and its picture.
    /// </summary>
    public class BoxPartElement
    {
        /// <summary>A SizeF, as the processes read the part's spread size (部件展开尺寸).</summary>
        public SizeF SpreadSize;
        public Size SheetSize;
        public LayoutType GrainType = LayoutType.HorOrVer;
        public List<BoxComposition> Compositions = new List<BoxComposition>();
        public Image BoxThumbnail;

        private const string Node = "BoxPartElement";

        private static string ToText(Image img)
        {
            return img == null ? string.Empty : ExpondFunc.BitmapToBase64String(img);
        }

        private static Bitmap FromText(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            return new Bitmap(new MemoryStream(Convert.FromBase64String(s)));
        }

        /// <summary>The box with the one composition that was quoted (for the order orderID).</summary>
        public XElement ToXElement(int compIdx, int orderID)
        {
            if (compIdx < 0 || compIdx >= Compositions.Count) return null;
            var comp = Compositions[compIdx];
            return new XElement(Node,
                new XAttribute("OrderID", orderID),
                new XAttribute("Spread", SpreadSize.Width + "*" + SpreadSize.Height),
                new XAttribute("Sheet", SheetSize.Width + "*" + SheetSize.Height),
                new XAttribute("Grain", GrainType.Tag),
                new XElement("Thumbnail", ToText(BoxThumbnail)),
                new XElement("Composition", new XAttribute("BoxCount", comp.BoxCount),
                    new XElement("Small", ToText(comp.CompositionImageInSmall)),
                    new XElement("Big", ToText(comp.CompositionImageInBig))));
        }

        /// <summary>The box kept under node by ToXElement, null when there is none.</summary>
        public static BoxPartElement GetFromXElement(XElement node)
        {
            var e = node == null ? null : node.Element(Node);
            if (e == null) return null;
            Func<string, Size> size = s => { var p = (s ?? "").Split('*'); return p.Length == 2 ? new Size(p[0].ToInt(), p[1].ToInt()) : Size.Empty; };
            var grain = ((string)e.Attribute("Grain")).ToInt();
            return new BoxPartElement
            {
                SpreadSize = size((string)e.Attribute("Spread")),
                SheetSize = size((string)e.Attribute("Sheet")),
                GrainType = grain == LayoutType.Tags.Hor ? LayoutType.Hor : grain == LayoutType.Tags.Ver ? LayoutType.Ver : LayoutType.HorOrVer,
                BoxThumbnail = FromText((string)e.Element("Thumbnail")),
                Compositions = e.Elements("Composition").Select(c => new BoxComposition
                {
                    BoxCount = ((string)c.Attribute("BoxCount")).ToInt(),
                    CompositionImageInSmall = FromText((string)c.Element("Small")),
                    CompositionImageInBig = FromText((string)c.Element("Big"))
                }).ToList()
            };
        }
    }
}
