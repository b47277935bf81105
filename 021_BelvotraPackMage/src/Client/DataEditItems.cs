using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The box in the editor, shared by the editor window and its tool windows: its parameters
    /// are changed here and the drawing is refreshed from here.
    /// </summary>
    public class DataEditItems
    {
        /// <summary>The editor's drawing surface.</summary>
        public static SignPicControl PicControl;
        /// <summary>Marks the sign of a parameter on the drawing.</summary>
        public static Action<string> EditParam;

        public BoxLibStruct BoxStruct;
        /// <summary>The pb text the box came in (a file, the box library or the Design form).</summary>
        public string Pb;
        /// <summary>Redraws the box after a change.</summary>
        public Action RefreshImage;
        /// <summary>Refills the tool windows after a change.</summary>
        public Action RefreshControl;

        /// <summary>Sets parameter <paramref name="name"/> of the box and redraws it.</summary>
        public void SetParam(string name, float value)
        {
            BoxStruct.NBox.SetCurrentParamList(name + "=" + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (RefreshImage != null) RefreshImage();
        }

        /// <summary>
        /// The line expression of the box at its current parameters, and a size sign for each
        /// remark whose parameter the box has.
        /// </summary>
        public void OutputData(out string sData, out List<SignStruct> signS)
        {
            NBox box = BoxStruct.NBox;
            List<float> values = box.ValueList(box.CurrentParamList);
            sData = box.FullExp(values);
            signS = new List<SignStruct>();
            foreach (NRemark r in box.Remark ?? new List<NRemark>())
            {
                var ps = box.CurrentParamList.Where(p => p.ParamName == r.ParamName).ToList();
                if (ps.Count == 0) continue;
                float v = ps[0].Value;
                string desc = PicControl != null ? PicControl.FormatUnit(v) : v.ToString();
                signS.Add(new SignStruct(r.ParamName, values[r.CoordinateX], values[r.CoordinateY], r.RemarkCode, desc, v)
                { IsPK = r.ParamName.StartsWith("in") });
            }
        }
    }
}
