/*
 * Records one CAD operation. The first constructor always builds a Move that takes a Name and
 * start and end points. The second takes an operation kind and a Parts value, copies the part's ID
 * into Name and leaves both points empty. Sign is stored as given.
 */
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.FsLib;
using Newtonsoft.Json.Linq;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Show3D;

namespace Belvotra.PackMage.Design
{
    public struct OpsCAD
    {
        public EOperationCAD Operation;
        public int Name;
        public PointF startPt;
        public PointF endPt;
        public Parts Part;
        public double Sign;//顺时钟时针
        /// <summary>
        /// A Move record holds a newly constructed Parts and not a reference to any existing part.
        /// </summary>
        public OpsCAD(int name, PointF st, PointF ed, double dt)
        {
            Operation = EOperationCAD.Move;
            Name = name; startPt = st; endPt = ed; Part = new Parts();
            Sign = dt;
        }
        public OpsCAD(EOperationCAD op, Parts part, double dt)
        {
            Operation = op;
            Name = part.ID; startPt = PointF.Empty; endPt = PointF.Empty;
            Part = part;
            Sign = dt;
        }
    }
}
