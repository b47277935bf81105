/*
 * Snaps the cursor to a point on a constraint: either the line through sp and ep or the circle
 * about cp with radius r. It does this by intersecting the constraint with geometry near the
 * mouse. Candidates come first from guides and parts tied to each stored target point, then from
 * every part in _partsList. Each intersection is measured in screen space against _mouseP, and the
 * nearest within _band wins, held in a deferred lambda so side effects such as writing the
 * "catch2" entry of _showCatch happen only for the winner. The mouse-move handler refreshes
 * _pickedList, which both searches read to skip picked parts while _isMove is set.
 */
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.FsLib;
using Belvotra.PackMage.Show3D;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// Finds a point on the line through sp and ep, in model coordinates, where that line
        /// crosses a guide or part near the cursor, ignoring target point idx. Returns true with
        /// res set to the closest candidate, or false with res left at its default when nothing
        /// lies within _band of the mouse.
        /// </summary>
        private bool CatchTwo(int idx, PointF sp, PointF ep, out PointF res)
        {
            // As an out parameter res must be assigned before any return; it stays at the default
            // point when nothing is caught.
            res = default(PointF);
            // tband holds the best screen distance so far, so a candidate must beat both Band and
            // _band. The tests are strict, so on a tie the first candidate found is kept and the
            // search order acts as a priority. Example: with _band and Band both 5, hits at 3 then
            // 2 end with 2, and a later hit at 4 is dropped.
            float tband = Band;
            // band receives each candidate's distance to the mouse through the assignments inside
            // the if tests below.
            float band = 0;
            // The winner is stored as a delegate, not a point, so work inside it, such as the
            // ShowCatch update for arcs, runs only once, for the final winner.
            Func<PointF> result = null;
            for (int i = 0; i < _targetPoints.Count; i++)
            {
                // The target point being placed is skipped so it cannot snap to its own guides.
                if (i == idx) continue;
                // tg is the target in screen coordinates to match _mouseP, while
                // _targetPoints[i].Pt stays in model coordinates for the intersection math.
                var tg = ZoomPoint(_targetPoints[i].Pt);
                // Horizontal guide through the target: tried for every non-ruler target, but for a
                // ruler target only when its LineName is 2.
                if ((_targetPoints[i].LineKind == Kind.Ruler && _targetPoints[i].LineName == 2
                        || _targetPoints[i].LineKind != Kind.Ruler)
                    && MouseControls.CatchHorizontalLine(tg, _mouseP, _band))
                {
                    // The guide is defined by the target and a point on the horizontal through it
                    // at the unzoomed mouse. Its crossing with the sp–ep line is zoomed for the
                    // distance test, so a guide near the mouse that meets the line far away is
                    // rejected.
                    var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                    UiMath.HorizontalLinePoint(_targetPoints[i].Pt, NotZoomPoint(_mouseP)), sp, ep);
                    // Distance between the zoomed intersection and the mouse, both in screen
                    // units.
                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                    {
                        // Only a candidate closer than every earlier one replaces result.
                        if (band < tband)
                        {
                            tband = band;
                            var pcstype = _targetPoints[i].LineKind == Kind.Ruler;
                            // ip is declared inside this block, so the lambda keeps this
                            // candidate's own value even though later blocks reuse the name.
                            result = () =>
                            {
                                //其实是不需要的                               
                                return ip;
                            };
                        }
                    }
                }

                // Vertical guide: tried for every non-ruler target, or for a ruler target whose
                // LineName is 1.
                if ((_targetPoints[i].LineKind == Kind.Ruler &&  _targetPoints[i].LineName == 1 
                    || _targetPoints[i].LineKind != Kind.Ruler )
                    && MouseControls.CatchVerticalLine(tg, _mouseP, _band))
                {
                    // Same as the horizontal case, with the vertical through the target as the
                    // guide.
                    var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                    UiMath.VerticalLinePoint(_targetPoints[i].Pt, NotZoomPoint(_mouseP)), sp, ep);
                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                    {
                        if (band < tband)
                        {
                            tband = band;
                            var pcstype = _targetPoints[i].LineKind == Kind.Ruler;
                            result = () =>
                            {
                                return ip;
                            };
                        }
                    }
                }

                //查找对象上直线图形或弧形图形
                foreach (var j in _targetPoints[i].Lines)
                {
                    // Line ids listed on a target that are no longer in _partsList are skipped.
                    if (!_partsList.ContainsKey(j)) continue;
                    switch (_partsList[j].PartsKind)
                    {
                        case Kind.Line:
                            var tt1 = _partsList[j].Stp;
                            var tt2 = _partsList[j].Edp;
                            // The part's extension is tested in screen space, so the sp–ep line
                            // can snap where it would meet that line beyond its end points.
                            if (MouseControls.CatchExtensionLine(ZoomPoint(tt1), ZoomPoint(tt2), _mouseP, _band))
                            {
                                var ip = UiMath.LineIntersectPoint(tt1, tt2, sp, ep);
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip;
                                        };
                                    }
                                }
                            }
                            //判断是否有垂直线
                            if (MouseControls.CatchPerpendicular(ZoomPoint(tt1), ZoomPoint(tt2), tg, _mouseP, _band))
                            {
                                // This guide runs through the target perpendicular to tt1–tt2;
                                // PerpendicularPoint supplies its second point from the unzoomed
                                // mouse.
                                var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                                    UiMath.PerpendicularPoint(tt1, tt2, _targetPoints[i].Pt, NotZoomPoint(_mouseP)), sp, ep);
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip;
                                        };
                                    }
                                }
                            }
                            break;
                        // An arc part offers up to three candidate sources: the line through the
                        // target perpendicular to the target–centre direction, and the arc's
                        // circle when the target is its end point or its start point.
                        case Kind.Arc:
                            //先搜索三点弧线
                            var st = _partsList[j].Stp;
                            var ed = _partsList[j].Edp;
                            var ct = _partsList[j].Ctp;
                            // Perpendicular to the radius through the target; when the target lies
                            // on the arc this is the tangent there.
                            if (MouseControls.CatchPerpendicular(tg, ZoomPoint(ct), tg, _mouseP, _band))
                            {
                                var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                                    UiMath.PerpendicularPoint(_targetPoints[i].Pt, ct, _targetPoints[i].Pt, NotZoomPoint(_mouseP)), sp, ep);
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip;
                                        };
                                    }
                                }
                            }
                            // The 0.0001 screen tolerance requires the target to coincide with the
                            // arc's end point before the arc's circle is offered.
                            if (MouseControls.CatchPoint(ZoomPoint(ed), tg, 0.0001f))
                            {
                                // All arguments are in screen units, with the radius scaled by
                                // _zoom to match.
                                if (MouseControls.CatchSLArc(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[j].IsLagArc, _partsList[j].R * _zoom, _band))
                                {
                                    // LineIntersectArcPoint gets only the centre and radius, so
                                    // candidates are crossings with the arc's full circle. A null
                                    // result is treated as no crossing, and break then leaves the
                                    // Arc case, so the start-point test below is not tried either.
                                    var ipp = UiMath.LineIntersectArcPoint(sp, ep,
                                        ct, _partsList[j].R);
                                    if (ipp == null) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[0]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            // The radius is copied into a local float so the
                                            // lambda keeps this arc's value.
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                // Only if this candidate wins and result is invoked
                                                // does it store a ShowCatch under the key "catch2",
                                                // replacing any earlier entry there.
                                                var tsc = new ShowCatch(ed, ipp[0], ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[0];
                                            };
                                        }
                                    }
                                    // With a single intersection the second point is not checked;
                                    // break leaves the Arc case.
                                    if (ipp.Length < 2) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[1]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ed, ipp[1], ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[1];
                                            };
                                        }
                                    }
                                }
                            }
                            // Mirror case for a target at the arc's start point; here the
                            // ShowCatch is built with the intersection first and st second.
                            if (MouseControls.CatchPoint(ZoomPoint(st), tg, 0.0001f))
                            {
                                if (MouseControls.CatchSLArc(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[j].IsLagArc, _partsList[j].R * _zoom, _band))
                                {
                                    var ipp = UiMath.LineIntersectArcPoint(sp, ep,
                                        ct, _partsList[j].R);
                                    // As above, a null result ends the Arc case.
                                    if (ipp == null) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[0]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ipp[0], st, ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[0];
                                            };
                                        }
                                    }
                                    if (ipp.Length < 2) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[1]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ipp[1], st, ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[1];
                                            };
                                        }
                                    }
                                }
                            }
                            break;
                        case Kind.Polyline:
                            // Each polyline segment is handled like a Line part, with p1 and p2 as
                            // consecutive vertices; fewer than two points give no segment.
                            for (int k = 1; k < _partsList[j].Points.Length; k++)
                            {
                                var p1 = _partsList[j].Points[k - 1];
                                var p2 = _partsList[j].Points[k];
                                if (MouseControls.CatchExtensionLine(ZoomPoint(p1), ZoomPoint(p2), _mouseP, _band))
                                {
                                    var ip = UiMath.LineIntersectPoint(p1, p2, sp, ep);
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            result = () =>
                                            {
                                                return ip;
                                            };
                                        }
                                    }
                                }
                                // Perpendicular through the target to this segment's direction, as
                                // for Line parts.
                                if (MouseControls.CatchPerpendicular(ZoomPoint(p1), ZoomPoint(p2), tg, _mouseP, _band))
                                {
                                    var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                                        UiMath.PerpendicularPoint(p1, p2,
                                        _targetPoints[i].Pt, NotZoomPoint(_mouseP)), sp, ep);
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            result = () =>
                                            {
                                                return ip;
                                            };
                                        }
                                    }
                                }
                            }
                            break;
                        case Kind.RectangleP:
                            // Only two edges of a RectangleP are tested, Stp–C1 and Edp–C2, each
                            // with an extra false argument that the Line and Polyline calls do not
                            // pass.
                            var t1 = _partsList[j].Stp;
                            var t2 = _partsList[j].C1;
                            if (MouseControls.CatchExtensionLine(ZoomPoint(t1), ZoomPoint(t2), _mouseP, _band, false))
                            {
                                var ip = UiMath.LineIntersectPoint(t1, t2, sp, ep);
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip;
                                        };
                                    }
                                }
                            }
                            // The second edge reuses t1 and t2 for Edp and C2.
                            t1 = _partsList[j].Edp;
                            t2 = _partsList[j].C2;
                            if (MouseControls.CatchExtensionLine(ZoomPoint(t1), ZoomPoint(t2), _mouseP, _band, false))
                            {
                                var ip = UiMath.LineIntersectPoint(t1, t2, sp, ep);
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip;
                                        };
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            //查找其它直线
            foreach (var i in _partsList)
            {
                // Second pass over every part. While moving, parts whose keys are in _pickedList
                // are left out.
                if (_isMove && _pickedList.Contains(i.Key)) continue;
                // Only when idx is greater than zero is the part named by that target's LineName
                // skipped.
                if (idx > 0)
                    if ((_targetPoints[idx].LineName == i.Key)) continue;
                switch (i.Value.PartsKind)
                {
                    case Kind.Line:
                        // This capture test uses model coordinates, the unzoomed mouse and _zBand,
                        // unlike the screen-space extension tests above. The acceptance check
                        // after it is still in screen units against _band.
                        if (MouseControls.CatchLine(i.Value.Stp, i.Value.Edp,
                             NotZoomPoint(_mouseP), _zBand))
                        {
                            var ip = UiMath.LineIntersectPoint(i.Value.Stp, i.Value.Edp, sp, ep);
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip;
                                    };
                                }
                            }
                        }
                        break;
                    case Kind.Arc:
                        // This capture test is also in model units. The intersection below
                        // receives only Ctp and R, so its candidates lie on the arc's full circle
                        // and are filtered only by distance to the mouse.
                        if (MouseControls.CatchSLArc(i.Value.Edp, i.Value.Stp, i.Value.Ctp, NotZoomPoint(_mouseP),
                            i.Value.IsLagArc, i.Value.R, _zBand))
                        {
                            var ip = UiMath.LineIntersectArcPoint(sp, ep, i.Value.Ctp, i.Value.R);
                            // break here leaves the switch case and moves on to the next part.
                            if (ip == null) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[0];
                                    };
                                }
                            }
                            // A single intersection skips the second point.
                            if (ip.Length < 2) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[1];
                                    };
                                }
                            }
                        }
                        break;
                    case Kind.Polyline:
                        var pv = i.Value.Points;
                        // The for loop has no braces, so only the following if repeats for each
                        // segment.
                        for (int j = 1; j < pv.Length; j++)
                            if (MouseControls.CatchLine(pv[j - 1], pv[j], NotZoomPoint(_mouseP), _zBand))
                            {
                                var ip = UiMath.LineIntersectPoint(pv[j - 1], pv[j], sp, ep);
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip;
                                        };
                                    }
                                }
                            }
                        break;
                    case Kind.Ellipse:
                        // The capture test uses Stp, Edp, Ctp, C1 and R; the intersection below
                        // uses Ctp, C1 and R.
                        if (MouseControls.CatchEllipse(i.Value.Stp, i.Value.Edp, i.Value.Ctp, i.Value.C1,
                            i.Value.R, NotZoomPoint(_mouseP), _zBand))
                        {
                            var ip = UiMath.LineIntersectEllipse(sp, ep, i.Value.Ctp, i.Value.C1, i.Value.R);
                            // Null is treated as no crossing and ends this case.
                            if (ip == null) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[0];
                                    };
                                }
                            }
                            // Only one intersection means the second is not checked.
                            if (ip.Length < 2) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[1];
                                    };
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            //搜索结束
            if (result != null)
            {
                // The winning lambda runs exactly once here, and that is when any ShowCatch side
                // effect takes place.
                res = result();
                return true;
            }
            else return false;
        }
        /// <summary>
        /// 用于搜索第三点
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="cp"></param>
        /// <param name="r"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        private bool CatchTwo(int idx, PointF cp, float r, out PointF res)
        {
            // Circle variant: the constraint is the circle with centre cp and radius r in model
            // coordinates. Selection by distance and the deferred result work as in the line
            // version.
            res = default(PointF);
            float tband = Band;
            float band = 0;
            Func<PointF> result = null;
            // First pass over the other target points, but only arc parts are considered; every
            // other kind falls to default.
            for (int i = 0; i < _targetPoints.Count; i++)
            {
                if (i == idx) continue;
                // Screen position of the target, used to check whether it coincides with an arc
                // end.
                var tg = ZoomPoint(_targetPoints[i].Pt);
                //查找对象上直线图形或弧形图形
                foreach (var j in _targetPoints[i].Lines)
                {
                    if (!_partsList.ContainsKey(j)) continue;
                    switch (_partsList[j].PartsKind)
                    {
                        case Kind.Arc:
                            //先搜索三点弧线
                            var st = _partsList[j].Stp;
                            var ed = _partsList[j].Edp;
                            var ct = _partsList[j].Ctp;
                            // As in the line version, the target must coincide with the arc's end
                            // point in screen space before the arc's circle is used.
                            if (MouseControls.CatchPoint(ZoomPoint(ed), tg, 0.0001f))
                            {
                                if (MouseControls.CatchSLArc(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[j].IsLagArc, _partsList[j].R * _zoom, _band))
                                {
                                    // Circle–circle intersection of the constraint circle with the
                                    // arc's circle. Null or a single point ends the Arc case
                                    // early.
                                    var ipp = UiMath.ArcIntersectPoint(cp, r,
                                        ct, _partsList[j].R);
                                    if (ipp == null) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[0]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ed, ipp[0], ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[0];
                                            };
                                        }
                                    }
                                    if (ipp.Length < 2) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[1]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ed, ipp[1], ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[1];
                                            };
                                        }
                                    }
                                }
                            }
                            // Mirror case for a target at the arc's start point; the ShowCatch
                            // puts the intersection before st.
                            if (MouseControls.CatchPoint(ZoomPoint(st), tg, 0.0001f))
                            {
                                if (MouseControls.CatchSLArc(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[j].IsLagArc, _partsList[j].R * _zoom, _band))
                                {
                                    var ipp = UiMath.ArcIntersectPoint(cp, r,
                                        ct, _partsList[j].R);
                                    if (ipp == null) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[0]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ipp[0], st, ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[0];
                                            };
                                        }
                                    }
                                    if (ipp.Length < 2) break;
                                    if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ipp[1]), _mouseP)))
                                    {
                                        if (band < tband)
                                        {
                                            tband = band;
                                            float pcR = _partsList[j].R;
                                            result = () =>
                                            {
                                                var tsc = new ShowCatch(ipp[1], st, ct, pcR, "");
                                                _showCatch.AddOrUpdate("catch2", tsc, (x, y) => tsc);
                                                return ipp[1];
                                            };
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            //查找其它直线
            foreach (var i in _partsList)
            {
                // Second pass over all parts, skipping picked parts while _isMove is set, as in
                // the line version.
                if (_isMove && _pickedList.Contains(i.Key)) continue;
                // The part named by the placed target's LineName is skipped only for idx above
                // zero.
                if (idx > 0)
                    if ((_targetPoints[idx].LineName == i.Key)) continue;
                switch (i.Value.PartsKind)
                {
                    case Kind.Line:
                        if (MouseControls.CatchLine(i.Value.Stp, i.Value.Edp,
                             NotZoomPoint(_mouseP), _zBand))
                        {
                            // Line–circle intersection, with the part's segment as the line and
                            // cp, r as the circle. A null result means no crossing.
                            var ip = UiMath.LineIntersectArcPoint(i.Value.Stp, i.Value.Edp, cp, r);
                            if (ip == null) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[0];
                                    };
                                }
                            }
                            if (ip.Length < 2) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[1];
                                    };
                                }
                            }
                        }
                        break;
                    case Kind.Arc:
                        if (MouseControls.CatchSLArc(i.Value.Edp, i.Value.Stp, i.Value.Ctp, NotZoomPoint(_mouseP),
                            i.Value.IsLagArc, i.Value.R, _zBand))
                        {
                            // Circle–circle intersection between the constraint circle and the arc
                            // part's circle.
                            var ip = UiMath.ArcIntersectPoint(cp, r, i.Value.Ctp, i.Value.R);
                            if (ip == null) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[0];
                                    };
                                }
                            }
                            // With one intersection the second point is not checked.
                            if (ip.Length < 2) break;
                            if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                            {
                                if (band < tband)
                                {
                                    tband = band;
                                    result = () =>
                                    {
                                        return ip[1];
                                    };
                                }
                            }
                        }
                        break;
                    case Kind.Polyline:
                        var pv = i.Value.Points;
                        // Only the following if repeats for each segment, since the loop has no
                        // braces.
                        for (int j = 1; j < pv.Length; j++)
                            if (MouseControls.CatchLine(pv[j - 1], pv[j], NotZoomPoint(_mouseP), _zBand))
                            {
                                var ip = UiMath.LineIntersectArcPoint(pv[j - 1], pv[j], cp, r);
                                // This break exits the segment loop, so once a segment near the
                                // mouse gives no crossing, later segments of this polyline are not
                                // tried.
                                if (ip == null) break;
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip[0];
                                        };
                                    }
                                }
                                // The same break also ends the segment loop after a single
                                // crossing.
                                if (ip.Length < 2) break;
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip[1];
                                        };
                                    }
                                }
                            }
                        break;
                    case Kind.Ellipse:
                        // The ellipse is handled through its Points array as a chain of segments,
                        // each intersected with the circle, rather than through CatchEllipse and
                        // LineIntersectEllipse as in the line version.
                        var pv5 = i.Value.Points;
                        for (int j = 1; j < pv5.Length; j++)
                            if (MouseControls.CatchLine(pv5[j - 1], pv5[j], NotZoomPoint(_mouseP), _zBand))
                            {
                                var ip = UiMath.LineIntersectArcPoint(pv5[j - 1], pv5[j], cp, r);
                                // As for polylines, break ends the segment loop, not the switch.
                                if (ip == null) break;
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip[0];
                                        };
                                    }
                                }
                                if (ip.Length < 2) break;
                                if (_band > (band = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                                {
                                    if (band < tband)
                                    {
                                        tband = band;
                                        result = () =>
                                        {
                                            return ip[1];
                                        };
                                    }
                                }
                            }
                        break;
                    default:
                        break;
                }
            }

            //搜索结束
            if (result != null)
            {
                // Running the winner here performs any ShowCatch update it carries.
                res = result();
                return true;
            }
            else return false;
        }
        /// <summary>
        /// 鼠标移动时捕捉目标点的列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CatchTargetPoint_MouseMove(object sender, MouseEventArgs e)
        {
            // When Equals2 finds _mouseP beyond the 1.5 tolerance from the previous position, the
            // handler only records the position and clears _cmovP. The search runs only while the
            // cursor moves in small steps.
            if (!_tmovP.Equals2(_mouseP, 1.5f))
            {
                _tmovP = _mouseP; _cmovP = PointF.Empty;
            }
            else
            {
                _tmovP = _mouseP;
                // pband scales the capture radius; the search below runs with it at 1.
                var pband = 1f;
                // movP keeps the position at event time, and the delegate tests against this copy
                // rather than the live _mouseP.
                var movP = _mouseP;
                // The work is handed to StaticMethods.RunThread. Invoke then marshals the search
                // back to the control's UI thread, where _targetPoints, _pickedList and Invalidate
                // are used.
                StaticMethods.RunThread(() =>
                {
                    // Invoke blocks the worker until the delegate has finished on the UI thread.
                    Invoke((Action)(() =>
                    {
                    //直接查找
                    var pst = _targetPoints.Where(w => MouseControls.CatchPoint(ZoomPoint(w.Pt), movP, Band * pband)).ToList();
                    // When no target is within Band * pband of movP, nothing changes and
                    // _pickedList keeps its previous contents.
                    if (pst.Count() > 0)
                    {
                        // Groups the hits by their Lines ids joined with commas, keeping one hit
                        // per distinct set. Example: hits with Lines {3,5}, {3,5} and {7} make two
                        // groups, so the counts differ and the else branch runs.
                        var ft = pst.GroupBy(g => string.Join(",", from l in g.Lines select l.ToString()))
                        .Select(w => w.First()).ToList();
                        // Equal counts mean no two hits share a line set, so every hit's LineName
                        // goes into _pickedList in hit order.
                        if (pst.Count() == ft.Count)
                        {
                            // _pickedList is assigned on the UI thread, where CatchTwo also reads
                            // it. The swap replaces the whole list rather than
                            // changing it in place.
                            _pickedList = pst.Select(w => w.LineName).ToList();
                            // _tmovP is taken from _mouseP as it is now, which may have changed
                            // since movP was captured.
                            _tmovP = _mouseP;
                            Invalidate();
                        }
                        else
                        {
                            // Keeps every hit, reordered so that entries with the same LineName
                            // sit together, with groups in order of first appearance and higher
                            // LineKind values first within each group.
                            ft = pst.GroupBy(g => g.LineName)
                            .Select(w => w.OrderByDescending(r => r.LineKind).ToList()).SelectMany(w => w).ToList();
                            // pst is non-empty and nothing is filtered out, so ft is non-empty
                            // here as well.
                            if (ft.Count > 0)
                            {
                                _pickedList = ft.Select(w => w.LineName).ToList();
                                _tmovP = _mouseP;
                                Invalidate();
                            }
                        }
                    }
                    }));
                    // The sleep runs on the worker thread after Invoke has returned, so it does
                    // not hold the UI thread.
                    Thread.Sleep(100);
                    pband = 3;
                });
            }
        }
    }
}
