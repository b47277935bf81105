using System.Drawing;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// A box as an edit step leaves it (OpsML): where it stands, which box expression it uses
    /// and its transform expression.
    /// </summary>
    public struct SimpleTransfer
    {
        public PointF Pt;
        public int Exp;
        public string TrExp;

        public SimpleTransfer(PointF pt, int exp, string trExp)
        {
            Pt = pt;
            Exp = exp;
            TrExp = trExp;
        }
    }
}
