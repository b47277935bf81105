/*
 * Deletes parts from _partsList that are effectively zero-sized, comparing points within a fixed
 * tolerance through StaticClasses.Equals2. Keys are collected during the scan and removed only
 * afterwards, because removing entries inside the foreach would break the enumeration.
 */
using System.Collections.Generic;

namespace Belvotra.PackMage.BaseForDraw
{
    public partial class PickFaceClass
    {
        #region 助理函数组
        /// <summary>
        /// 删除实际为零的元素
        /// </summary>
        private void RemoveZero()
        {
            // This single tolerance is used for every point and radius comparison below.
            float tolerance = 0.00001f;
            List<int> keylist = new List<int>();
            foreach (KeyValuePair<int, Parts> kbz in _partsList)
            {
                // Parts whose kind has no case here are always kept.
                switch (kbz.Value.PartsKind)
                {
                    case Kind.line:
                        if (StaticClasses.Equals2(kbz.Value.Stp, kbz.Value.Edp, tolerance)) keylist.Add(kbz.Key);
                        break;
                    case Kind.arc:
                        // Since && binds tighter than ||, an arc is removed either when start, end
                        // and centre all coincide, or when its radius alone is zero.
                        if (StaticClasses.Equals2(kbz.Value.Stp, kbz.Value.Edp, tolerance) && StaticClasses.Equals2(kbz.Value.Stp, kbz.Value.Ctp, tolerance)
                            || StaticClasses.Equals2(kbz.Value.R, 0, tolerance))
                            keylist.Add(kbz.Key);
                        break;
                    case Kind.polyline:
                        bool ispolyline = true;
                        // A polyline with zero or one point never enters the loop, so it stays
                        // flagged and is removed.
                        for (int i = 1; i < kbz.Value.Points.Length; i++)
                            if (!StaticClasses.Equals2(kbz.Value.Points[i - 1], kbz.Value.Points[i], tolerance)) ispolyline = false;
                        if (ispolyline) keylist.Add(kbz.Key);
                        break;
                    case Kind.bezier:
                        if (StaticClasses.Equals2(kbz.Value.Stp, kbz.Value.Edp, tolerance)
                            && StaticClasses.Equals2(kbz.Value.Stp, kbz.Value.C1, tolerance) && StaticClasses.Equals2(kbz.Value.C1, kbz.Value.C2, tolerance))
                            keylist.Add(kbz.Key);
                        break;
                    case Kind.ellipse:
                        bool haveZero = true;
                        for (int i = 1; i < kbz.Value.Points.Length; i++)
                            if (!StaticClasses.Equals2(kbz.Value.Points[i - 1], kbz.Value.Points[i], tolerance)) haveZero = false;
                        // An ellipse is also removed when C1 is (0,0) within tolerance, even if
                        // its points differ.
                        if (!haveZero && StaticClasses.Equals2(kbz.Value.C1.X, 0, tolerance) && StaticClasses.Equals2(kbz.Value.C1.Y, 0, tolerance)) haveZero = true;
                        if (haveZero) keylist.Add(kbz.Key);
                        break;
                }
            }
            foreach (int key in keylist) _partsList.Remove(key);
        }
        #endregion
    }
}
