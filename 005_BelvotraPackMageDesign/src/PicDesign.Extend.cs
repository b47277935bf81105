/*
 * Handles the second left click of the extend command on a PictureBox drawing surface: it finds
 * the line, arc or polyline nearest the click within the pick band and stretches the part held in
 * _pickedList[0] so that one end meets that boundary part. The scan over _partsList only builds a
 * closure for each closer candidate, and just the last one built runs after the loop. Each closure
 * computes crossings, picks one by direction and side tests, swaps the part under its own ID and
 * logs a Delete and a Paste in _undo. Then the pick and _stp are reset and MouseDown goes back to
 * Extend_MouseDown1.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Belvotra.PackMage.BaseForDraw;


namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// ExtendLineメソッド
    /// </summary>
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// MouseDown handler for the boundary pick. It changes _partsList, _undo and _redo only
        /// through the single closure chosen below. When no part lies within the band it does
        /// nothing at all, so the handler stays attached and the user can simply click again.
        /// </summary>
        private void Extend_MouseDown2(object sender, MouseEventArgs e)
        {
            // Only the left button acts; any other button falls through and leaves every list,
            // point and handler as it was.
            if (e.Button == MouseButtons.Left)//左クリック
            {
                //線延長部用に定義
                float LineInBand = 0.001f;

                //最接近線から順に交点を求める
                Action actExtendLineAction = null;
                // min starts at Band and only shrinks, so a part must beat both _band and the best
                // distance seen so far; the closure built for the last winner is the one left in
                // actExtendLineAction.
                float min = Band;
                // distmp receives each distance inside the if tests below, so right after a test
                // it holds the value just compared, in the zoomed scale for every kind of part.
                float distmp = 0;
                // Every part in _partsList is measured. With equal distances the strict comparison
                // keeps the one met first in the dictionary's enumeration order.
                foreach (KeyValuePair<int, Parts> kvp in _partsList)
                {
                    // Kinds other than LINE, ARC and POLYLINE have no case here and can never
                    // become the boundary.
                    switch (kvp.Value.PartsKind)
                    {
                        case Kind.LINE:

                            // Both endpoints go through ZoomPoint so the distance is measured
                            // against the mouse position in the same zoomed scale as _band; the
                            // assignment inside the condition keeps the value for the min
                            // comparison below.
                            if (_band > (distmp = MouseControls.CatchLineDist(ZoomPoint(kvp.Value.Stp)
                                                                                , ZoomPoint(kvp.Value.Edp)
                                                                                , this._mouseP
                                                                                , _band)))
                            {
                                // Strict less-than: a later part at exactly the same distance does
                                // not replace the current choice.
                                if (distmp < min)
                                {
                                    //最接近項目を更新
                                    min = distmp;

                                    // The key is copied into a variable scoped to this block, so
                                    // each closure keeps its own boundary ID; the boundary part
                                    // itself is looked up again from _partsList when the closure
                                    // runs, not captured here.
                                    int ptlKey = kvp.Key;

                                    //線延長
                                    actExtendLineAction = delegate
                                    {

                                        // The part to extend is the first picked ID. With nothing
                                        // picked the closure exits without edits, though the
                                        // caller still resets the command afterwards.
                                        if (_pickedList.Count < 1) return;
                                        // The picked ID may no longer be a key of _partsList; then
                                        // the closure also exits without edits instead of throwing
                                        // on the indexer.
                                        if (!_partsList.ContainsKey(_pickedList[0])) return;
                                        // ps is the part being extended and is read once; the
                                        // boundary part is always read through ptlKey. The switch
                                        // covers a line, an arc or a polyline as the part to
                                        // extend, and any other kind makes no edit.
                                        Parts ps = _partsList[_pickedList[0]];

                                        //線延長
                                        switch (ps.PartsKind)
                                        {
                                            case Kind.LINE://対象部品も線

                                                // LineIntersectPoint gets both endpoint pairs, the
                                                // extended line first and the boundary line second;
                                                // its result is only used once CatchLine below
                                                // confirms it lies on the boundary segment.
                                                PointF ittersectPoint = //交点を計算
                                                    UiMath.LineIntersectPoint(ps.Stp
                                                                            , ps.Edp
                                                                            , _partsList[ptlKey].Stp
                                                                            , _partsList[ptlKey].Edp);

                                                // LineInBand is the tolerance in unzoomed part
                                                // coordinates, the same space as Stp and Edp, so
                                                // this accepts only a point that sits on the
                                                // boundary segment; if it fails, the line is left
                                                // untouched and no undo entry is written.
                                                if (MouseControls.CatchLine(_partsList[ptlKey].Stp//交点が線上にあるか
                                                                          , _partsList[ptlKey].Edp
                                                                          , ittersectPoint
                                                                          , LineInBand))
                                                {


                                                    // One time value is taken and given to both the
                                                    // Delete and the Paste entry, so the two undo
                                                    // records of this edit carry the same stamp.
                                                    double dd = System.DateTime.Now.ToOADate();

                                                    //元線を削除
                                                    _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                       , ps.NewParts()
                                                                       , dd));


                                                    //延長先の線属性を取得
                                                    LineAttribute lat = ps.Attribute;
                                                    float lThick = ps.Thick;



                                                    // Two points for the new line: one original endpoint
                                                    // is kept and the other is replaced by the crossing.
                                                    PointF[] lPoints = new PointF[2];
                                                    // This test compares _stp, the earlier pick, with
                                                    // the line's midpoint from CenterLinePoint in the
                                                    // Stp-to-Edp direction; its answer selects which of
                                                    // the two direction tests below decides the kept
                                                    // end.
                                                    if (//加工中心線は加工方向？
                                                        UiMath.IsPositiveProjection(UiMath.CenterLinePoint(ps.Stp, ps.Edp), ps.Edp, _stp))
                                                    {
                                                        // If the crossing passes the Stp-to-Edp test, Stp is
                                                        // kept and the Edp end moves; otherwise the Stp end
                                                        // moves. E.g. a line (0,0)-(10,0) with a crossing at
                                                        // (15,0) that passes the test becomes (0,0)-(15,0).
                                                        if (//線は加工中線方向へ交点を伸ばしている？
                                                            UiMath.IsPositiveProjection(ps.Stp, ps.Edp, ittersectPoint))
                                                        {
                                                            // Stp stays as the first point and the crossing
                                                            // becomes the new end.
                                                            lPoints[0] = ps.Stp;
                                                            lPoints[1] = ittersectPoint;
                                                        }
                                                        else
                                                        {
                                                            // The crossing replaces Stp and Edp stays, so the
                                                            // line now runs from the crossing to its old end
                                                            // point.
                                                            lPoints[0] = ittersectPoint;
                                                            lPoints[1] = ps.Edp;
                                                        }
                                                    }
                                                    else//逆方向加工
                                                    {
                                                        // Mirrored case: the test runs from Edp towards Stp,
                                                        // and passing it moves the Stp end while keeping
                                                        // Edp.
                                                        if (//線は加工中線方向へ交点を伸ばしている？
                                                            UiMath.IsPositiveProjection(ps.Edp, ps.Stp, ittersectPoint))
                                                        {
                                                            // Passing the reversed test puts the crossing first
                                                            // and keeps the old Edp.
                                                            lPoints[0] = ittersectPoint;
                                                            lPoints[1] = ps.Edp;
                                                        }
                                                        else
                                                        {
                                                            // Failing the reversed test keeps Stp and moves Edp
                                                            // to the crossing.
                                                            lPoints[0] = ps.Stp;
                                                            lPoints[1] = ittersectPoint;
                                                        }
                                                    }


                                                    // The old entry must be removed before Add, because
                                                    // Dictionary.Add throws on a key that is already
                                                    // present; reusing ps.ID lets the extended part keep
                                                    // its key.
                                                    _partsList.Remove(ps.ID);
                                                    // The new line is built from lPoints and the
                                                    // attribute read from the old part, under the old
                                                    // ID.
                                                    _partsList.Add(ps.ID, new Parts(ps.ID
                                                                                  , lPoints
                                                                                  , lat));


                                                    //操作履歴に追加
                                                    _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                       , new Parts(ps.ID
                                                                                 , lPoints
                                                                                 , lat)
                                                                       , dd));

                                                    // A new edit makes anything that could be redone
                                                    // obsolete, so the redo list is emptied once the
                                                    // Paste entry is in.
                                                    _redo.Clear();

                                                }


                                                // Leaving the line case: the closure has made either
                                                // one edit or none.
                                                break;

                                            // When the part to extend is an arc, the boundary line
                                            // is cut against the arc's circle, since
                                            // LineIntersectArcPoint gets only the centre Ctp and
                                            // radius R; the 0.1 is passed on as given.
                                            case Kind.ARC://対象部品は円弧

                                                PointF[] ittersectPointList = //交点を計算
                                                    UiMath.LineIntersectArcPoint(_partsList[ptlKey].Stp
                                                                               , _partsList[ptlKey].Edp
                                                                               , ps.Ctp
                                                                               , ps.R
                                                                               , 0.1);
                                                // No crossing returns from the closure with the arc
                                                // unchanged; the tail after the loop still clears
                                                // the pick and resets the handlers.
                                                if (ittersectPointList == null) return;

                                                // centerOfTrgt is a reference point from
                                                // CenterArcPoint, built from centre, both ends,
                                                // radius and IsLagArc; it anchors every
                                                // IsCCWiseFirst test made on this arc.
                                                PointF centerOfTrgt = //対象円弧の加工方向中心点を取得
                                                    UiMath.CenterArcPoint(ps.Ctp
                                                                        , ps.Stp
                                                                        , ps.Edp
                                                                        , ps.R
                                                                        , ps.IsLagArc);

                                                // IsCCWiseFirst on _stp, the arc's Edp, centre and
                                                // centerOfTrgt chooses which end moves: true keeps
                                                // Stp and moves Edp (this delegate), false keeps Edp
                                                // and moves Stp (the delegate in the else branch).
                                                if (UiMath.IsCCWiseFirst(this._stp
                                                                         , ps.Edp
                                                                         , ps.Ctp
                                                                         , centerOfTrgt)) //加工方向中心点を一周目とする
                                                {
                                                    //操作履歴に追加と、交点を描く用（一周目が交点優先の場合）
                                                    Action<PointF> eachAction = delegate(PointF res)
                                                    {
                                                        // Applies the chosen crossing res as the arc's new
                                                        // Edp; one time stamp serves both undo records.
                                                        double dd = System.DateTime.Now.ToOADate();

                                                        //元円弧削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));


                                                        //延長先の線属性を取得
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;

                                                        _partsList.Remove(ps.ID);
                                                        // s holds the arc's original start, which stays
                                                        // fixed in this branch.
                                                        PointF s = ps.Stp;
                                                        
                                                        // The new arc reuses centre, radius and attribute;
                                                        // its large-arc flag is recomputed by IsItLargeArc
                                                        // from the new start and end, because moving an end
                                                        // changes the sweep that flag describes.
                                                        Parts par = new Parts(ps.ID
                                                                            , s
                                                                            , res
                                                                            , ps.Ctp
                                                                            , ps.R
                                                                            , UiMath.IsItLargeArc(ps.Ctp, s, res, false)
                                                                            , lat);
                                                        // Re-added under the same ID after Remove; the same
                                                        // par instance is then logged as the Paste entry.
                                                        _partsList.Add(ps.ID, par);


                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , par
                                                                           , dd));

                                                        // Redo is cleared as for every edit this method
                                                        // makes.
                                                        _redo.Clear();

                                                    };

                                                    //一度にレンダリング
                                                    if (ittersectPointList.Length > 1)
                                                    {
                                                        // With two crossings, IsCCWiseFirst on them, against
                                                        // the centre and centerOfTrgt, decides which one is
                                                        // tried first; the other one is only the fallback.
                                                        if (UiMath.IsCCWiseFirst(ittersectPointList[0]
                                                                                 , ittersectPointList[1]
                                                                                 , ps.Ctp
                                                                                 , centerOfTrgt))
                                                        {
                                                            // At most one crossing is applied: the else-if tries
                                                            // the second only when the first is off the boundary
                                                            // segment, and if neither is on it, nothing changes.
                                                            if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                      , _partsList[ptlKey].Edp
                                                                                      , ittersectPointList[0]
                                                                                      , LineInBand))
                                                                eachAction(ittersectPointList[0]);
                                                            else if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                           , _partsList[ptlKey].Edp
                                                                                           , ittersectPointList[1]
                                                                                           , LineInBand))
                                                                eachAction(ittersectPointList[1]);
                                                        }
                                                        else
                                                        {
                                                            // Reversed order: crossing 1 is tried first and
                                                            // crossing 0 is the fallback.
                                                            if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                      , _partsList[ptlKey].Edp
                                                                                      , ittersectPointList[1]
                                                                                      , LineInBand))
                                                                eachAction(ittersectPointList[1]);
                                                            else if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                           , _partsList[ptlKey].Edp
                                                                                           , ittersectPointList[0]
                                                                                           , LineInBand))
                                                                eachAction(ittersectPointList[0]);
                                                        }


                                                    }
                                                    else if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                   , _partsList[ptlKey].Edp
                                                                                   , ittersectPointList[0]
                                                                                   , LineInBand))
                                                        eachAction(ittersectPointList[0]);

                                                }
                                                else
                                                {
                                                    // Mirror of the delegate above: res becomes the
                                                    // arc's new Stp while Edp stays fixed.
                                                    Action<PointF> eachAction = delegate(PointF res)
                                                    {
                                                        double dd = System.DateTime.Now.ToOADate();

                                                        //元円弧削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));


                                                        //延長先の線属性を取得
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;

                                                        _partsList.Remove(ps.ID);
                                                        // The large-arc flag is recomputed for the new sweep
                                                        // from res to the old Edp.
                                                        Parts par = new Parts(ps.ID
                                                                        , res
                                                                        , ps.Edp
                                                                        , ps.Ctp
                                                                        , ps.R
                                                                        , UiMath.IsItLargeArc(ps.Ctp, res, ps.Edp, false)
                                                                        , lat);
                                                        _partsList.Add(ps.ID, par);

                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , par
                                                                           , dd));

                                                        _redo.Clear();
                                                    };

                                                    //一度にレンダリング
                                                    if (ittersectPointList.Length > 1)
                                                    {
                                                        // The ordering test is negated here, so when the
                                                        // start end moves, the crossing preference is the
                                                        // reverse of the Edp branch for the same ordering
                                                        // result.
                                                        if (!UiMath.IsCCWiseFirst(ittersectPointList[0]
                                                                                 , ittersectPointList[1]
                                                                                 , ps.Ctp
                                                                                 , centerOfTrgt))
                                                        {
                                                            // Crossing 0 first, crossing 1 as fallback, each
                                                            // only if it lies on the boundary segment within
                                                            // LineInBand.
                                                            if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                      , _partsList[ptlKey].Edp
                                                                                      , ittersectPointList[0]
                                                                                      , LineInBand))
                                                                eachAction(ittersectPointList[0]);
                                                            else if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                          , _partsList[ptlKey].Edp
                                                                                          , ittersectPointList[1]
                                                                                          , LineInBand))
                                                                eachAction(ittersectPointList[1]);
                                                        }
                                                        else
                                                        {
                                                            // Crossing 1 first, crossing 0 as fallback.
                                                            if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                      , _partsList[ptlKey].Edp
                                                                                      , ittersectPointList[1]
                                                                                      , LineInBand))
                                                                eachAction(ittersectPointList[1]);
                                                            else if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                          , _partsList[ptlKey].Edp
                                                                                          , ittersectPointList[0]
                                                                                          , LineInBand))
                                                                eachAction(ittersectPointList[0]);

                                                        }


                                                    }
                                                    else if (MouseControls.CatchLine(_partsList[ptlKey].Stp
                                                                                   , _partsList[ptlKey].Edp
                                                                                   , ittersectPointList[0]
                                                                                   , LineInBand))
                                                        eachAction(ittersectPointList[0]);


                                                }

                                                // Leaving the arc case; if no crossing was on the
                                                // boundary segment the arc stays as it was.
                                                break;

                                            // A polyline is extended at one end only: its first
                                            // segment when _stp is close to its start, otherwise
                                            // its last segment, and only that end vertex moves.
                                            case Kind.POLYLINE://対象部品はPolyLine

                                                // IsCloseToStp on the polyline's points and _stp
                                                // picks the start end; any other outcome goes to the
                                                // last-segment branch.
                                                if (UiMath.IsCloseToStp(ps.Points, this._stp))
                                                {
                                                    // The first segment Points[0]-Points[1] is the line
                                                    // extended against the boundary line.
                                                    PointF polyIttersectPoint = //交点を計算
                                                    UiMath.LineIntersectPoint(ps.Points[0]
                                                                                    , ps.Points[1]
                                                                                    , _partsList[ptlKey].Stp
                                                                                    , _partsList[ptlKey].Edp);

                                                    // Two checks: the crossing must lie on the boundary
                                                    // segment and pass the direction test from Points[1]
                                                    // towards Points[0]; failing either leaves the
                                                    // polyline unchanged with no undo entry.
                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Stp//交点が線上にあるか
                                                              , _partsList[ptlKey].Edp
                                                              , polyIttersectPoint
                                                              , LineInBand) && UiMath.IsPositiveProjection(ps.Points[1]
                                                                                , ps.Points[0]
                                                                                , polyIttersectPoint))
                                                    {

                                                        // Time stamp shared by the Delete and Paste entries
                                                        // below.
                                                        double dd = System.DateTime.Now.ToOADate();
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;
                                                        // ps0Points starts from the polyline's current
                                                        // points; only index 0 is written below.
                                                        PointF[] ps0Points = ps.Points;


                                                        //元線を削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));

                                                        // Removed before Add, as Dictionary.Add rejects a
                                                        // key that is already present.
                                                        _partsList.Remove(ps.ID);
                                                        // The crossing replaces the first vertex and all
                                                        // other vertices stay, so a 4-point polyline still
                                                        // has 4 points.
                                                        ps0Points[0] = polyIttersectPoint;
                                                        // This constructor takes points, kind, attribute and
                                                        // thickness, so the polyline keeps its Thick value.
                                                        _partsList.Add(ps.ID
                                                                     , new Parts(ps.ID
                                                                               , ps0Points
                                                                               , Kind.POLYLINE
                                                                               , lat
                                                                               , lThick));


                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , new Parts(ps.ID
                                                                                     , ps0Points
                                                                                     , Kind.POLYLINE
                                                                                     , lat
                                                                                     , lThick)
                                                                           , dd));
                                                        // Redo is cleared after the Paste entry, as in every
                                                        // branch.
                                                        _redo.Clear();

                                                    }
                                                }
                                                else
                                                {

                                                    // Last segment: for Length 5 these are Points[3] and
                                                    // Points[4]; it is intersected with the boundary
                                                    // line.
                                                    PointF polyIttersectPoint = //交点を計算
                                                        UiMath.LineIntersectPoint(ps.Points[ps.Points.Length - 2]
                                                                                , ps.Points[ps.Points.Length - 1]
                                                                                , _partsList[ptlKey].Stp
                                                                                , _partsList[ptlKey].Edp);

                                                    // Same two checks as the start branch, but the
                                                    // direction test runs from Points[Length-2] towards
                                                    // Points[Length-1], the end that moves here.
                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Stp//交点が線上にあるか
                                                                              , _partsList[ptlKey].Edp
                                                                              , polyIttersectPoint
                                                                              , LineInBand) && UiMath.IsPositiveProjection(ps.Points[ps.Points.Length - 2]
                                                                                , ps.Points[ps.Points.Length - 1]
                                                                                , polyIttersectPoint))
                                                    {

                                                        // One stamp for this edit's Delete and Paste.
                                                        double dd = System.DateTime.Now.ToOADate();
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;
                                                        PointF[] ps0Points = ps.Points;//Polylineの座標配列を取得


                                                        //元線を削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));
                                                        _partsList.Remove(ps.ID);


                                                        // Only the last vertex moves; with Length 5, index 4
                                                        // takes the crossing.
                                                        ps0Points[ps.Points.Length - 1] = polyIttersectPoint;
                                                        _partsList.Add(ps.ID
                                                                      , new Parts(ps.ID
                                                                                , ps0Points
                                                                                , Kind.POLYLINE
                                                                                , lat
                                                                                , lThick));


                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , new Parts(ps.ID
                                                                                     , ps0Points
                                                                                     , Kind.POLYLINE
                                                                                     , lat
                                                                                     , lThick)
                                                                           , dd));
                                                        _redo.Clear();

                                                    }

                                                }


                                                // End of the line-boundary cases; the closure has
                                                // made at most one edit.
                                                break;



                                        }

                                    };
                                }
                            }

                            break;

                        // An arc is the candidate boundary here.
                        case Kind.ARC:

                            // Edp is passed where the inline comment says start and Stp where it
                            // says end, and the radius is scaled by _zoom to match the zoomed
                            // centre and ends; every CatchSLArc call below uses the same argument
                            // order.
                            if (_band > (distmp = MouseControls.CatchSLArcDist(ZoomPoint(kvp.Value.Edp) //線始点
                                                                              , ZoomPoint(kvp.Value.Stp) //線終点
                                                                              , ZoomPoint(kvp.Value.Ctp) //円中心
                                                                              , _mouseP //マウスポイント
                                                                              , kvp.Value.IsLagArc //true ccw
                                                                              , kvp.Value.R * _zoom //半径
                                                                              , _band)))//判定最大幅
                            {
                                // Strict less-than again, so ties keep the earlier candidate of
                                // any kind.
                                if (distmp < min)
                                {
                                    //最接近項目を更新
                                    min = distmp;

                                    // Per-block copy of the boundary key, read again from
                                    // _partsList when the closure runs.
                                    int ptlKey = kvp.Key;

                                    //線延長
                                    actExtendLineAction = delegate
                                    {

                                        // Same guards as in the line case: no pick or a stale ID
                                        // ends the closure without edits.
                                        if (_pickedList.Count < 1) return;
                                        if (!_partsList.ContainsKey(_pickedList[0])) return;

                                        // The picked part to extend; the boundary is the arc at
                                        // ptlKey.
                                        Parts ps = _partsList[_pickedList[0]];

                                        // The part to extend can be a line, an arc or a polyline;
                                        // any other kind makes no edit.
                                        switch (ps.PartsKind)
                                        {
                                            // A line is extended to a crossing with the boundary
                                            // arc: the line is cut against the arc's circle and
                                            // each crossing is then checked against the arc
                                            // itself.
                                            case Kind.LINE:

                                                // Crossings of the extended line with the circle of
                                                // the boundary arc, its Ctp and R; the 0.1 is passed
                                                // on unchanged.
                                                PointF[] ittersectPointList = //交点を計算
                                                    UiMath.LineIntersectArcPoint(ps.Stp
                                                                               , ps.Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , _partsList[ptlKey].R
                                                                               , 0.1);

                                                // No crossing: return with the line unchanged.
                                                if (ittersectPointList == null) return;

                                                // lstIndex collects crossings that passed the arc
                                                // and direction checks but fell on the other side
                                                // from _attractP; its first entry is the fallback.
                                                List<int> lstIndex = new List<int>();

                                                // eachAction takes the full new endpoint pair, so
                                                // the caller decides which end is kept; it logs
                                                // Delete, swaps the part, logs Paste and clears
                                                // redo.
                                                Action<PointF[]> eachAction = delegate(PointF[] lPoints)
                                                    {
                                                        double dd = System.DateTime.Now.ToOADate();

                                                        //元線を削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));

                                                        //延長先の線属性を取得
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;

                                                        _partsList.Remove(ps.ID);
                                                        _partsList.Add(ps.ID, new Parts(ps.ID
                                                                                      , lPoints
                                                                                      , lat));

                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , new Parts(ps.ID
                                                                                     , lPoints
                                                                                     , lat)
                                                                           , dd));

                                                        _redo.Clear();

                                                    };


                                                // Same midpoint test on _stp as in the line-boundary
                                                // case: true keeps Stp and makes the crossing the
                                                // new Edp, false makes the crossing the new Stp.
                                                if (//加工中心線は加工方向？
                                                    UiMath.IsPositiveProjection(UiMath.CenterLinePoint(ps.Stp, ps.Edp), ps.Edp, _stp))
                                                {
                                                    // Crossings are tried in array order; the first one
                                                    // that passes every check and matches _attractP's
                                                    // side is applied at once.
                                                    for (int i = 0; i < ittersectPointList.Length; i++)
                                                    {
                                                        // A crossing of the circle that is not on the
                                                        // boundary arc itself, within LineInBand, is
                                                        // skipped.
                                                        if (!MouseControls.CatchSLArc(_partsList[ptlKey].Edp //基準線Edp
                                                              , _partsList[ptlKey].Stp //基準線Stp
                                                              , _partsList[ptlKey].Ctp //基準円CenterPoint
                                                              , ittersectPointList[i] //交点
                                                              , _partsList[ptlKey].IsLagArc //ccw
                                                              , _partsList[ptlKey].R //円Parameter
                                                              , LineInBand))
                                                        {
                                                            continue;
                                                        }

                                                        // Skips crossings that fail the direction test from
                                                        // Stp towards Edp, the end being moved in this
                                                        // branch.
                                                        if (!UiMath.IsPositiveProjection(ps.Stp, ps.Edp, ittersectPointList[i]))
                                                        {
                                                            continue;
                                                        }

                                                        // Reference point of the boundary arc from
                                                        // CenterArcPoint, used by both IsCCWiseFirst calls
                                                        // below.
                                                        PointF centerOfTrgt = //対象円弧の加工方向中心点を取得
                                                            UiMath.CenterArcPoint(_partsList[ptlKey].Ctp
                                                                                , _partsList[ptlKey].Stp
                                                                                , _partsList[ptlKey].Edp
                                                                                , _partsList[ptlKey].R
                                                                                , _partsList[ptlKey].IsLagArc);

                                                        // The crossing is taken when IsCCWiseFirst gives the
                                                        // same answer for it as for _attractP, both measured
                                                        // against the boundary arc's Edp, centre and
                                                        // reference point; e.g. if _attractP gives true,
                                                        // only a crossing that also gives true is applied at
                                                        // once.
                                                        if (UiMath.IsCCWiseFirst(this._attractP
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt) //始点側吸着を一周目とする
                                                            ==
                                                            UiMath.IsCCWiseFirst(ittersectPointList[i]
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt))
                                                        {
                                                            // Stp stays and the crossing becomes the new end.
                                                            eachAction(new PointF[] { ps.Stp
                                                                                    , ittersectPointList[i] });
                                                            // goto jumps to the breakKVP label at the end of
                                                            // this delegate, leaving the loop and the switch so
                                                            // no second edit can follow.
                                                            goto breakKVP;
                                                        }
                                                        else lstIndex.Add(i);
                                                    }
                                                    // No crossing matched _attractP's side: the first
                                                    // rejected but otherwise valid one is used; with
                                                    // none, the line is left unchanged.
                                                    if (lstIndex.Count > 0)
                                                    {
                                                        eachAction(new PointF[] { ps.Stp
                                                                                , ittersectPointList[lstIndex[0]] });
                                                    }

                                                }
                                                else//逆方向の場合
                                                {

                                                    // Mirror loop for the other end: same arc check,
                                                    // reversed direction test.
                                                    for (int i = 0; i < ittersectPointList.Length; i++)
                                                    {
                                                        if (!MouseControls.CatchSLArc(_partsList[ptlKey].Edp //基準線Edp
                                                              , _partsList[ptlKey].Stp //基準線Stp
                                                              , _partsList[ptlKey].Ctp //基準円CenterPoint
                                                              , ittersectPointList[i] //交点
                                                              , _partsList[ptlKey].IsLagArc //ccw
                                                              , _partsList[ptlKey].R //円Parameter
                                                              , LineInBand))
                                                        {
                                                            continue;
                                                        }

                                                        // Direction test from Edp towards Stp, as the Stp
                                                        // end is the one that moves here.
                                                        if (!UiMath.IsPositiveProjection(ps.Edp, ps.Stp, ittersectPointList[i]))
                                                        {
                                                            continue;
                                                        }

                                                        PointF centerOfTrgt = //対象円弧の加工方向中心点を取得
                                                            UiMath.CenterArcPoint(_partsList[ptlKey].Ctp
                                                                                , _partsList[ptlKey].Stp
                                                                                , _partsList[ptlKey].Edp
                                                                                , _partsList[ptlKey].R
                                                                                , _partsList[ptlKey].IsLagArc);

                                                        // Same side comparison with _attractP as in the
                                                        // Stp-kept loop.
                                                        if (UiMath.IsCCWiseFirst(this._attractP
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt) //始点側吸着を一周目とする
                                                            ==
                                                            UiMath.IsCCWiseFirst(ittersectPointList[i]
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt))
                                                        {
                                                            // The crossing becomes the new Stp and Edp stays.
                                                            eachAction(new PointF[] { ittersectPointList[i]
                                                                                    , ps.Edp });
                                                            // Ends the closure after this single edit.
                                                            goto breakKVP;
                                                        }
                                                        else lstIndex.Add(i);
                                                    }

                                                    // Fallback as above, keeping Edp.
                                                    if (lstIndex.Count > 0)

                                                        eachAction(new PointF[] { ittersectPointList[lstIndex[0]]
                                                                                , ps.Edp });



                                                }


                                                // End of the line-against-arc case.
                                                break;



                                            // Arc against arc: the two circles are intersected and
                                            // the crossings are kept only when they lie on the
                                            // boundary arc.
                                            case Kind.ARC:

                                                // ArcIntersectPoint gets the boundary circle first
                                                // and the extended arc's circle second.
                                                PointF[] ittersectPointList0 = //2円の交点を計算
                                                    UiMath.ArcIntersectPoint(_partsList[ptlKey].Ctp
                                                                           , _partsList[ptlKey].R
                                                                           , ps.Ctp
                                                                           , ps.R);
                                                // Circles that do not meet give null and the arc
                                                // stays unchanged.
                                                if (ittersectPointList0 == null) return;

                                                // trgtArcCenter is the reference point of the
                                                // extended arc and decides which end moves.
                                                PointF trgtArcCenter = //対象円弧の加工方向中心点を取得
                                                            UiMath.CenterArcPoint(ps.Ctp
                                                                                , ps.Stp
                                                                                , ps.Edp
                                                                                , ps.R
                                                                                , ps.IsLagArc);

                                                // thisArcCenter is the reference point of the
                                                // boundary arc and orders the crossings along it.
                                                PointF thisArcCenter = //基準円弧の加工方向中心点を取得
                                                            UiMath.CenterArcPoint(_partsList[ptlKey].Ctp
                                                                                , _partsList[ptlKey].Stp
                                                                                , _partsList[ptlKey].Edp
                                                                                , _partsList[ptlKey].R
                                                                                , _partsList[ptlKey].IsLagArc);

                                                // lstInBand holds, in ascending order, the indices
                                                // of crossings that lie on the boundary arc.
                                                List<int> lstInBand = new List<int>();

                                                for (int i = 0; i < ittersectPointList0.Length; i++)
                                                {
                                                    // Same argument order (Edp, Stp) as every other
                                                    // CatchSLArc call here, with LineInBand as
                                                    // tolerance.
                                                    if (MouseControls.CatchSLArc(_partsList[ptlKey].Edp //基準線Edp
                                                          , _partsList[ptlKey].Stp //基準線Stp
                                                          , _partsList[ptlKey].Ctp //基準円CenterPoint
                                                          , ittersectPointList0[i] //交点
                                                          , _partsList[ptlKey].IsLagArc //ccw
                                                          , _partsList[ptlKey].R //円Parameter
                                                          , LineInBand))
                                                    {
                                                        lstInBand.Add(i);
                                                    }


                                                }
                                                // No crossing lies on the boundary arc: return
                                                // without edits.
                                                if (lstInBand.Count < 1) return;

                                                // aca rebuilds the arc from the given start and end
                                                // with the old centre, radius and attribute, logging
                                                // Delete and Paste under one stamp.
                                                Action<PointF, PointF> aca = delegate(PointF stp, PointF edp)
                                                    {
                                                        double dd = System.DateTime.Now.ToOADate();

                                                        //元線を削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));

                                                        //延長先の線属性を取得
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;

                                                        _partsList.Remove(ps.ID);
                                                        // The large-arc flag is recomputed from the new ends
                                                        // because the sweep has changed.
                                                        Parts par = new Parts(ps.ID
                                                                           , stp, edp
                                                                           , ps.Ctp, ps.R
                                                                           , UiMath.IsItLargeArc(ps.Ctp, stp, edp, false)
                                                                           , lat);
                                                        _partsList.Add(ps.ID, par);


                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , par
                                                                           , dd));

                                                        _redo.Clear();

                                                    };


                                                // IsCCWiseFirst on _stp against the extended arc
                                                // decides: true keeps Stp and moves Edp, false keeps
                                                // Edp and moves Stp.
                                                if (UiMath.IsCCWiseFirst(this._stp
                                                                           , ps.Edp
                                                                           , ps.Ctp
                                                                           , trgtArcCenter) //基準点を一周目とする
                                                    )
                                                {
                                                    // With two crossings on the boundary arc, one is
                                                    // chosen by comparing their order along it with the
                                                    // side _attractP falls on; with one, that one is
                                                    // used.
                                                    if (lstInBand.Count > 1)
                                                    {
                                                        // First, whether _attractP passes IsCCWiseFirst
                                                        // against the boundary's Edp, centre and
                                                        // thisArcCenter.
                                                        if (UiMath.IsCCWiseFirst(this._attractP
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , thisArcCenter))
                                                        {
                                                            // If _attractP passed and crossing 0 comes first by
                                                            // IsCCWiseFirst, lstInBand[0] is used, else
                                                            // lstInBand[1]; e.g. true and true gives the
                                                            // crossing at lstInBand[0].
                                                            if (UiMath.IsCCWiseFirst(ittersectPointList0[0], ittersectPointList0[1]
                                                                                   , _partsList[ptlKey].Ctp
                                                                                   , thisArcCenter))
                                                                aca(ps.Stp, ittersectPointList0[lstInBand[0]]);
                                                            else
                                                                aca(ps.Stp, ittersectPointList0[lstInBand[1]]);
                                                        }
                                                        else
                                                        {
                                                            // When _attractP failed the test, the ordering
                                                            // condition is negated, so the same ordering now
                                                            // picks the other crossing.
                                                            if (!UiMath.IsCCWiseFirst(ittersectPointList0[0], ittersectPointList0[1]
                                                                                    , _partsList[ptlKey].Ctp
                                                                                    , thisArcCenter))
                                                                aca(ps.Stp, ittersectPointList0[lstInBand[0]]);
                                                            else
                                                                aca(ps.Stp, ittersectPointList0[lstInBand[1]]);
                                                        }

                                                    }
                                                    else
                                                        aca(ps.Stp, ittersectPointList0[lstInBand[0]]);



                                                }
                                                else//逆方向でendpointを伸ばす
                                                {

                                                    // Same choice of crossing as in the Stp-kept branch,
                                                    // but the crossing becomes the new Stp and Edp
                                                    // stays.
                                                    if (lstInBand.Count > 1)
                                                    {
                                                        if (UiMath.IsCCWiseFirst(this._attractP
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , thisArcCenter))
                                                        {
                                                            // _attractP passed: crossing order true picks
                                                            // lstInBand[0], false picks lstInBand[1].
                                                            if (UiMath.IsCCWiseFirst(ittersectPointList0[0], ittersectPointList0[1]
                                                                                   , _partsList[ptlKey].Ctp
                                                                                   , thisArcCenter))
                                                                aca(ittersectPointList0[lstInBand[0]], ps.Edp);
                                                            else
                                                                aca(ittersectPointList0[lstInBand[1]], ps.Edp);
                                                        }
                                                        else
                                                        {
                                                            // _attractP failed: the negated order test flips the
                                                            // pick.
                                                            if (!UiMath.IsCCWiseFirst(ittersectPointList0[0], ittersectPointList0[1]
                                                                                    , _partsList[ptlKey].Ctp
                                                                                    , thisArcCenter))
                                                                aca(ittersectPointList0[lstInBand[0]], ps.Edp);
                                                            else
                                                                aca(ittersectPointList0[lstInBand[1]], ps.Edp);
                                                        }
                                                    }
                                                    else
                                                        aca(ittersectPointList0[lstInBand[0]], ps.Edp);

                                                }


                                                // End of the arc-against-arc case.
                                                break;

                                            // A polyline against an arc boundary: one end segment
                                            // is chosen by _stp, cut against the boundary circle,
                                            // and its end vertex moves to the chosen crossing.
                                            case Kind.POLYLINE:

                                                // _stp close to the polyline's start selects the
                                                // first segment; otherwise the last.
                                                if (UiMath.IsCloseToStp(ps.Points, this._stp))
                                                {
                                                    // First segment Points[0]-Points[1] against the
                                                    // boundary's circle.
                                                    PointF[] polyIttersectPointList = //交点を計算
                                                        UiMath.LineIntersectArcPoint(ps.Points[0]
                                                                                   , ps.Points[1]
                                                                                   , _partsList[ptlKey].Ctp
                                                                                   , _partsList[ptlKey].R
                                                                                   , 0.1);

                                                    // No crossing: return without edits.
                                                    if (polyIttersectPointList == null) return;

                                                    // Fallback indices, as in the line case.
                                                    List<int> lstIndex0 = new List<int>();

                                                    // eachAction0 moves only Points[0] to the given
                                                    // point and keeps kind, attribute and thickness.
                                                    Action<PointF> eachAction0 = delegate(PointF lPoints)
                                                        {
                                                            double dd = System.DateTime.Now.ToOADate();

                                                            //元線属性を取得
                                                            LineAttribute lat = ps.Attribute;
                                                            float lThick = ps.Thick;
                                                            PointF[] ps0Points = ps.Points;

                                                            //元線を削除
                                                            _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                               , ps.NewParts()
                                                                               , dd));

                                                            _partsList.Remove(ps.ID);
                                                            // Index 0 is overwritten in the array read from
                                                            // ps.Points before it goes into the new part.
                                                            ps0Points[0] = lPoints;
                                                            Parts par = new Parts(ps.ID
                                                                                , ps0Points
                                                                                , Kind.POLYLINE
                                                                                , lat
                                                                                , lThick);
                                                            _partsList.Add(ps.ID, par);

                                                            _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                               , par
                                                                               , dd));

                                                            _redo.Clear();

                                                        };

                                                    // Crossings are tried in array order with the same
                                                    // arc, direction and _attractP-side checks as for a
                                                    // line.
                                                    for (int i = 0; i < polyIttersectPointList.Length; i++)
                                                    {
                                                        if (!MouseControls.CatchSLArc(_partsList[ptlKey].Edp //基準線Edp
                                                            , _partsList[ptlKey].Stp //基準線Stp
                                                            , _partsList[ptlKey].Ctp //基準円CenterPoint
                                                            , polyIttersectPointList[i] //交点
                                                            , _partsList[ptlKey].IsLagArc //ccw
                                                            , _partsList[ptlKey].R //円Parameter
                                                            , LineInBand)) continue;

                                                        // Direction test from Points[1] towards Points[0],
                                                        // as the first vertex is the one moving.
                                                        if (!UiMath.IsPositiveProjection(ps.Points[1]
                                                                                       , ps.Points[0]
                                                                                       , polyIttersectPointList[i])) continue;


                                                        PointF centerOfTrgt = //対象円弧の加工方向中心点を取得
                                                            UiMath.CenterArcPoint(_partsList[ptlKey].Ctp
                                                                                , _partsList[ptlKey].Stp
                                                                                , _partsList[ptlKey].Edp
                                                                                , _partsList[ptlKey].R
                                                                                , _partsList[ptlKey].IsLagArc);

                                                        // Applied at once only when the crossing and
                                                        // _attractP get the same IsCCWiseFirst answer on the
                                                        // boundary arc.
                                                        if (UiMath.IsCCWiseFirst(this._attractP
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt) //始点側吸着を一周目とする
                                                            ==
                                                            UiMath.IsCCWiseFirst(polyIttersectPointList[i]
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt))
                                                        {
                                                            eachAction0(polyIttersectPointList[i]);
                                                            goto breakKVP;
                                                        }
                                                        else lstIndex0.Add(i);
                                                    }
                                                    // Fallback to the first crossing that failed only
                                                    // the side comparison.
                                                    if (lstIndex0.Count > 0)
                                                    {
                                                        eachAction0(polyIttersectPointList[lstIndex0[0]]);
                                                    }
                                                }
                                                else
                                                {
                                                    // Last segment Points[Length-2]-Points[Length-1]
                                                    // against the circle; for a 3-point polyline that is
                                                    // Points[1]-Points[2].
                                                    PointF[] polyIttersectPointList = //交点を計算
                                                        UiMath.LineIntersectArcPoint(ps.Points[ps.Points.Length - 2]
                                                                                   , ps.Points[ps.Points.Length - 1]
                                                                                   , _partsList[ptlKey].Ctp
                                                                                   , _partsList[ptlKey].R
                                                                                   , 0.1);
                                                    // No crossing: return without edits.
                                                    if (polyIttersectPointList == null) return;

                                                    List<int> lstIndex0 = new List<int>();

                                                    Action<PointF> eachAction0 = delegate(PointF lPoints)
                                                        {
                                                            double dd = System.DateTime.Now.ToOADate();

                                                            //ポリライン処理において元線情報の取得の仕方が間違っていたため
                                                            //ここで処理
                                                            LineAttribute lat = ps.Attribute;
                                                            float lThick = ps.Thick;
                                                            PointF[] ps0Points = ps.Points;


                                                            //元線を削除
                                                            _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                               , ps.NewParts()
                                                                               , dd));

                                                            _partsList.Remove(ps.ID);
                                                            // Only the last vertex is replaced; the rest of the
                                                            // polyline is kept.
                                                            ps0Points[ps.Points.Length - 1] = lPoints;
                                                            Parts par = new Parts(ps.ID
                                                                                , ps0Points
                                                                                , Kind.POLYLINE
                                                                                , lat
                                                                                , lThick);
                                                            _partsList.Add(ps.ID, par);

                                                            _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                               , par
                                                                               , dd));

                                                            _redo.Clear();

                                                        };


                                                    for (int i = 0; i < polyIttersectPointList.Length; i++)
                                                    {
                                                        if (!MouseControls.CatchSLArc(_partsList[ptlKey].Edp //基準線Edp
                                                            , _partsList[ptlKey].Stp //基準線Stp
                                                            , _partsList[ptlKey].Ctp //基準円CenterPoint
                                                            , polyIttersectPointList[i] //交点
                                                            , _partsList[ptlKey].IsLagArc //ccw
                                                            , _partsList[ptlKey].R //円Parameter
                                                            , LineInBand)) continue;

                                                        // Direction test from the second-last vertex towards
                                                        // the last, the end that moves.
                                                        if (!UiMath.IsPositiveProjection(ps.Points[ps.Points.Length - 2]
                                                                                       , ps.Points[ps.Points.Length - 1]
                                                                                       , polyIttersectPointList[i]))
                                                        {
                                                            continue;
                                                        }

                                                        PointF centerOfTrgt = //対象円弧の加工方向中心点を取得
                                                            UiMath.CenterArcPoint(_partsList[ptlKey].Ctp
                                                                                , _partsList[ptlKey].Stp
                                                                                , _partsList[ptlKey].Edp
                                                                                , _partsList[ptlKey].R
                                                                                , _partsList[ptlKey].IsLagArc);

                                                        // Same side comparison with _attractP as for the
                                                        // first segment.
                                                        if (UiMath.IsCCWiseFirst(this._attractP
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt) //始点側吸着を一周目とする
                                                            ==
                                                            UiMath.IsCCWiseFirst(polyIttersectPointList[i]
                                                                               , _partsList[ptlKey].Edp
                                                                               , _partsList[ptlKey].Ctp
                                                                               , centerOfTrgt))
                                                        {
                                                            eachAction0(polyIttersectPointList[i]);
                                                            goto breakKVP;
                                                        }
                                                        else lstIndex0.Add(i);
                                                    }
                                                    // Fallback to the first crossing rejected only by
                                                    // the side comparison.
                                                    if (lstIndex0.Count > 0)
                                                    {
                                                        eachAction0(polyIttersectPointList[lstIndex0[0]]);
                                                    }
                                                }
                                                // End of the polyline-against-arc case.
                                                break;


                                        }

                                    // Target of every goto breakKVP in this delegate: an empty
                                    // statement that ends the closure after one edit.
                                    breakKVP:;
                                    };
                                }

                            }

                            break;

                        // A polyline is the candidate boundary here.
                        case Kind.POLYLINE:

                            // The polyline distance is taken in unzoomed coordinates, from
                            // NotZoomPoint of the mouse and _zBand, then multiplied by _zoom to
                            // match the other kinds; e.g. 2.0 units at _zoom 1.5 gives distmp 3.0,
                            // which must be under _band.
                            if (_band > (distmp = MouseControls.CatchPolyLineDist(kvp.Value.Points
                                                                                 , NotZoomPoint(this._mouseP)
                                                                                 , _zBand)
                                 * _zoom))
                            {
                                // Strict less-than keeps the earlier candidate on a tie.
                                if (distmp < min)
                                {
                                    //最接近項目を更新
                                    min = distmp;

                                    // Per-block copy of the boundary key for this closure.
                                    int ptlKey = kvp.Key;

                                    //線延長
                                    actExtendLineAction = delegate
                                    {

                                        // No pick or a stale pick ID ends the closure without
                                        // edits.
                                        if (_pickedList.Count < 1) return;
                                        if (!_partsList.ContainsKey(_pickedList[0])) return;

                                        // The part to extend; the boundary is the polyline at
                                        // ptlKey.
                                        Parts ps = _partsList[_pickedList[0]];

                                        switch (ps.PartsKind)
                                        {
                                            // Line against polyline boundary: every crossing with
                                            // the polyline is found, then crossings on the segment
                                            // that holds _attractP are preferred.
                                            case Kind.LINE:

                                                // LineIntersectPolyLine gets the extended line's
                                                // ends and all boundary vertices.
                                                PointF[] ittersectPointList = //交点を計算
                                                    UiMath.LineIntersectPolyLine(ps.Stp
                                                                               , ps.Edp
                                                                               , _partsList[ptlKey].Points);
                                                // No crossing: return with the line unchanged.
                                                if (ittersectPointList == null) return;

                                                // lstIndex records crossings that pass direction and
                                                // segment checks but lie on a segment without
                                                // _attractP; thanks to the scan order, lstIndex[0]
                                                // comes from the first segment met from the end
                                                // IsCloseToStp matched.
                                                List<int> lstIndex = new List<int>();

                                                // eachAction takes the full new endpoint pair and
                                                // logs Delete, swap and Paste under one stamp.
                                                Action<PointF[]> eachAction = delegate(PointF[] lPoints)
                                                    {
                                                        double dd = System.DateTime.Now.ToOADate();

                                                        //元線を削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));

                                                        //延長先の線属性を取得
                                                        LineAttribute lat = ps.Attribute;
                                                        float lThick = ps.Thick;

                                                        _partsList.Remove(ps.ID);
                                                        _partsList.Add(ps.ID, new Parts(ps.ID
                                                                                      , lPoints
                                                                                      , lat));

                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , new Parts(ps.ID
                                                                                     , lPoints
                                                                                     , lat)
                                                                           , dd));

                                                        _redo.Clear();

                                                    };

                                                // IsCloseToStp on the boundary's points and
                                                // _attractP sets the scan order: true walks segments
                                                // from the first vertex forward, false from the last
                                                // vertex backward.
                                                if (UiMath.IsCloseToStp(_partsList[ptlKey].Points, this._attractP))//吸着点は起点に吸着したか？
                                                {
                                                    // Midpoint test on _stp: true keeps Stp and moves
                                                    // Edp, false keeps Edp and moves Stp.
                                                    if (//加工中心線は加工方向？
                                                        UiMath.IsPositiveProjection(UiMath.CenterLinePoint(ps.Stp, ps.Edp), ps.Edp, _stp))
                                                    {
                                                        // j walks segments Points[j-1]-Points[j]; a 4-point
                                                        // boundary gives j = 1, 2, 3.
                                                        for (int j = 1; j < _partsList[ptlKey].Points.Length; j++)
                                                        {
                                                            // Every crossing is tested against every segment.
                                                            for (int i = 0; i < ittersectPointList.Length; i++)
                                                            {
                                                                // A crossing must pass the direction test from Stp
                                                                // towards Edp and lie on segment j within
                                                                // LineInBand.
                                                                if (UiMath.IsPositiveProjection(ps.Stp, ps.Edp, ittersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                      , _partsList[ptlKey].Points[j]
                                                                      , ittersectPointList[i]
                                                                      , LineInBand)
                                                                        )
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            // The crossing lies on the same segment as
                                                                            // _attractP, so it wins at once and Stp is kept.
                                                                            eachAction(new PointF[] { ps.Stp, ittersectPointList[i] });
                                                                            // Ends the closure; no later segment or crossing is
                                                                            // looked at.
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex.Add(i);
                                                                    }
                                                            }

                                                        }
                                                        // No crossing shared _attractP's segment: the first
                                                        // recorded one is used; with none, nothing changes.
                                                        if (lstIndex.Count > 0)
                                                            eachAction(new PointF[] { ps.Stp, ittersectPointList[lstIndex[0]] });
                                                    }
                                                    else//逆方向加工の場合
                                                    {
                                                        // Forward scan for the case where Edp is kept.
                                                        for (int j = 1; j < _partsList[ptlKey].Points.Length; j++)
                                                        {
                                                            for (int i = 0; i < ittersectPointList.Length; i++)
                                                            {
                                                                // Reversed direction test, from Edp towards Stp.
                                                                if (UiMath.IsPositiveProjection(ps.Edp, ps.Stp, ittersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                      , _partsList[ptlKey].Points[j]
                                                                      , ittersectPointList[i]
                                                                      , LineInBand)
                                                                        )
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            // The crossing becomes the new Stp and Edp stays.
                                                                            eachAction(new PointF[] { ittersectPointList[i], ps.Edp });
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex.Add(i);
                                                                    }
                                                            }

                                                        }
                                                        // Fallback keeps Edp and uses the first recorded
                                                        // crossing.
                                                        if (lstIndex.Count > 0)
                                                            eachAction(new PointF[] { ittersectPointList[lstIndex[0]], ps.Edp });
                                                    }
                                                }
                                                else//吸着点は終点に吸着したか
                                                {
                                                    // _attractP was not close to the start, so segments
                                                    // are scanned from the end; the checks match the
                                                    // forward scans.
                                                    if (//加工中心線は加工方向？
                                                        UiMath.IsPositiveProjection(UiMath.CenterLinePoint(ps.Stp, ps.Edp), ps.Edp, _stp))
                                                    {
                                                        // j starts at Length-1 and stops at 1, so the last
                                                        // segment checked is Points[0]-Points[1]; for Length
                                                        // 4, j = 3, 2, 1.
                                                        for (int j = _partsList[ptlKey].Points.Length - 1;
                                                            j > 0;//終点は0で配列存在しなかったので
                                                            j--)
                                                        {
                                                            for (int i = 0; i < ittersectPointList.Length; i++)
                                                            {
                                                                // Direction test from Stp towards Edp, then the
                                                                // segment check, as in the forward scan.
                                                                if (UiMath.IsPositiveProjection(ps.Stp, ps.Edp, ittersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                      , _partsList[ptlKey].Points[j]
                                                                      , ittersectPointList[i]
                                                                      , LineInBand)
                                                                        )
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            // Same segment as _attractP: applied at once with
                                                                            // Stp kept.
                                                                            eachAction(new PointF[] { ps.Stp, ittersectPointList[i] });
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex.Add(i);
                                                                    }
                                                            }

                                                        }
                                                        // Fallback from the first segment met in backward
                                                        // order.
                                                        if (lstIndex.Count > 0)
                                                            eachAction(new PointF[] { ps.Stp, ittersectPointList[lstIndex[0]] });
                                                    }
                                                    else//逆方向加工の場合s
                                                    {
                                                        // Backward scan for the case where Edp is kept.
                                                        for (int j = _partsList[ptlKey].Points.Length - 1; j > 0; j--)
                                                        {
                                                            for (int i = 0; i < ittersectPointList.Length; i++)
                                                            {
                                                                // Reversed direction test, from Edp towards Stp.
                                                                if (UiMath.IsPositiveProjection(ps.Edp, ps.Stp, ittersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                      , _partsList[ptlKey].Points[j]
                                                                      , ittersectPointList[i]
                                                                      , LineInBand)
                                                                        )
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            // The crossing becomes the new Stp and Edp stays.
                                                                            eachAction(new PointF[] { ittersectPointList[i], ps.Edp });
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex.Add(i);
                                                                    }
                                                            }

                                                        }
                                                        // Fallback keeps Edp.
                                                        if (lstIndex.Count > 0)
                                                            eachAction(new PointF[] { ittersectPointList[lstIndex[0]], ps.Edp });
                                                    }

                                                }

                                                break;

                                            // Arc against polyline boundary: crossings are grouped
                                            // by whether their segment also holds _attractP, and a
                                            // choice between two crossings uses a direction test
                                            // toward their segment's later vertex.
                                            case Kind.ARC:


                                                // ArcIntersectPolyLine gets the arc's ends, centre
                                                // and radius together with the boundary vertices.
                                                PointF[] ittersectPointList0 = //交点を計算
                                                    UiMath.ArcIntersectPolyLine(ps.Stp, ps.Edp
                                                                              , ps.Ctp, ps.R
                                                                              , _partsList[ptlKey].Points);
                                                // No crossing: return with the arc unchanged.
                                                if (ittersectPointList0 == null) return;

                                                // Point is used only as a pair here: X is the
                                                // crossing's index in ittersectPointList0 and Y the
                                                // segment index j.
                                                List<Point> lstSPPoint = new List<Point>();//吸着点を含む線分上の交点Pointリスト
                                                List<Point> lstBAPoint= new List<Point>();//それ以外の点リスト

                                                // follow rebuilds the arc between stp and edp with
                                                // the old centre, radius and attribute and a
                                                // recomputed large-arc flag, logging Delete and
                                                // Paste under one stamp.
                                                Action<PointF, PointF> follow = delegate(PointF stp, PointF edp)
                                                    {
                                                        double dd = System.DateTime.Now.ToOADate();

                                                        //元線を削除
                                                        _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                           , ps.NewParts()
                                                                           , dd));

                                                        //延長先の線属性を取得
                                                        LineAttribute at = ps.Attribute;
                                                        float thick = ps.Thick;

                                                       

                                                        _partsList.Remove(ps.ID);
                                                        Parts par = new Parts(ps.ID
                                                            , stp
                                                                       , edp
                                                                       , ps.Ctp
                                                                       , ps.R
                                                                       , UiMath.IsItLargeArc(ps.Ctp, stp, edp, false)
                                                                       , at);
                                                         _partsList.Add(ps.ID, par);


                                                        //操作履歴に追加
                                                        _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                           , par
                                                                           , dd));

                                                        _redo.Clear();
                                                    };


                                                // Reference point of the extended arc, used to
                                                // decide which of its ends moves.
                                                PointF centerArcOfThis =//加工中心点計算
                                                    UiMath.CenterArcPoint(ps.Ctp, ps.Stp, ps.Edp, ps.R, ps.IsLagArc);

                                                // _attractP close to the boundary's start: segments
                                                // are scanned forward; otherwise backward from the
                                                // end.
                                                if (UiMath.IsCloseToStp(_partsList[ptlKey].Points, _attractP))
                                                {
                                                    // True keeps Stp and moves Edp; false keeps Edp and
                                                    // moves Stp.
                                                    if (UiMath.IsCCWiseFirst(_stp//基準点が一周目
                                                                        , ps.Edp
                                                                        , ps.Ctp
                                                                        , centerArcOfThis))
                                                    {

                                                        // Every crossing on segment j goes into lstSPPoint
                                                        // if _attractP is on that same segment, else into
                                                        // lstBAPoint; no direction test filters crossings
                                                        // here.
                                                        for (int j = 1; j < _partsList[ptlKey].Points.Length; j++)
                                                        {
                                                            for (int i = 0; i < ittersectPointList0.Length; i++)
                                                            {
                                                                if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                    , _partsList[ptlKey].Points[j], ittersectPointList0[i], LineInBand))
                                                                {
                                                                    //吸着点を含む線分と交点が等しいかをチェック
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                              , _partsList[ptlKey].Points[j], _attractP, LineInBand))
                                                                        lstSPPoint.Add(new Point(i, j));
                                                                    else
                                                                        lstBAPoint.Add(new Point(i, j));

                                                                }

                                                            }

                                                        }

                                                        // Crossings on _attractP's segment are preferred
                                                        // over any others.
                                                        if (lstSPPoint.Count > 0)
                                                        {
                                                            // With two or more on that segment, only the first
                                                            // two recorded are compared.
                                                            if (lstSPPoint.Count > 1)
                                                            {
                                                                // Direction test from crossing SP0 towards crossing
                                                                // SP1, checked at Points[Y], the later vertex of
                                                                // SP0's segment; passing picks SP0, else SP1. E.g.
                                                                // on segment j = 2 the vertex tested is Points[2].
                                                                if (UiMath.IsPositiveProjection(ittersectPointList0[lstSPPoint[0].X]
                                                                                              , ittersectPointList0[lstSPPoint[1].X]
                                                                                              , _partsList[ptlKey].Points[lstSPPoint[0].Y]))
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstSPPoint[0].X]);
                                                                }
                                                                else
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstSPPoint[1].X]);
                                                                }

                                                                

                                                            }
                                                            else
                                                            {
                                                                // Only one crossing on _attractP's segment: it is
                                                                // used.
                                                                follow(ps.Stp, ittersectPointList0[lstSPPoint[0].X]);
                                                            }
                                                        }
                                                        else if (lstBAPoint.Count > 0)
                                                        {
                                                            // From the other crossings, the two-way choice is
                                                            // made only when the first two share a segment
                                                            // index; otherwise the first recorded is used.
                                                            if (lstBAPoint.Count > 1 && lstBAPoint[0].Y == lstBAPoint[1].Y)
                                                            {
                                                                // Same vertex test as for lstSPPoint, on the first
                                                                // two lstBAPoint entries.
                                                                if (UiMath.IsPositiveProjection(ittersectPointList0[lstBAPoint[0].X]
                                                                        , ittersectPointList0[lstBAPoint[1].X]
                                                                        , _partsList[ptlKey].Points[lstBAPoint[0].Y]))
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstBAPoint[0].X]);
                                                                }
                                                                else
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstBAPoint[1].X]);
                                                                }
                                                            }

                                                            else
                                                            {
                                                                // Single or split crossings: the first one recorded
                                                                // wins.
                                                                follow(ps.Stp, ittersectPointList0[lstBAPoint[0].X]);
                                                            }

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Same grouping scan; here the chosen crossing
                                                        // becomes the new Stp.
                                                        for (int j = 1; j < _partsList[ptlKey].Points.Length; j++)
                                                        {
                                                            for (int i = 0; i < ittersectPointList0.Length; i++)
                                                            {
                                                                if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                  , _partsList[ptlKey].Points[j], ittersectPointList0[i], LineInBand))
                                                                {
                                                                    //吸着点を含む線分と交点が等しいかをチェック
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                              , _partsList[ptlKey].Points[j], _attractP, LineInBand))
                                                                        lstSPPoint.Add(new Point(i, j));
                                                                    else
                                                                        lstBAPoint.Add(new Point(i, j));
                                                                }

                                                            }

                                                        }
                                                        // Same selection rule as the Stp-kept branch; only
                                                        // the arc end that moves differs.
                                                        if (lstSPPoint.Count > 0)
                                                        {
                                                            if (lstSPPoint.Count > 1)
                                                            {
                                                                if (UiMath.IsPositiveProjection(
                                                                               ittersectPointList0[lstSPPoint[0].X]
                                                                             , ittersectPointList0[lstSPPoint[1].X]
                                                                             , _partsList[ptlKey].Points[lstSPPoint[0].Y]))
                                                                {
                                                                    // Crossing SP0 becomes the new start, Edp kept.
                                                                    follow(ittersectPointList0[lstSPPoint[0].X], ps.Edp);
                                                                }
                                                                else
                                                                {
                                                                    follow(ittersectPointList0[lstSPPoint[1].X], ps.Edp);
                                                                }

                                                            }
                                                            else
                                                            {
                                                                follow(ittersectPointList0[lstSPPoint[0].X], ps.Edp);
                                                            }
                                                        }
                                                        else if (lstBAPoint.Count > 0)
                                                        {
                                                            if (lstBAPoint.Count > 1 && lstBAPoint[0].Y == lstBAPoint[1].Y)
                                                            {
                                                                if (UiMath.IsPositiveProjection(ittersectPointList0[lstBAPoint[0].X]
                                                                        , ittersectPointList0[lstBAPoint[1].X]
                                                                        , _partsList[ptlKey].Points[lstBAPoint[0].Y]))
                                                                {
                                                                    follow(ittersectPointList0[lstBAPoint[0].X], ps.Edp);
                                                                }
                                                                else
                                                                {
                                                                    follow(ittersectPointList0[lstBAPoint[1].X], ps.Edp);
                                                                }
                                                            }

                                                            else
                                                            {
                                                                // The first crossing recorded off _attractP's
                                                                // segment becomes the new start.
                                                                follow(ittersectPointList0[lstBAPoint[0].X], ps.Edp);
                                                            }

                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Backward-scan branch for _attractP not close to
                                                    // the boundary's start; the same _stp test chooses
                                                    // the moving end.
                                                    if (UiMath.IsCCWiseFirst(_stp//基準点が一周目
                                                                        , ps.Edp
                                                                        , ps.Ctp
                                                                        , centerArcOfThis))
                                                    {
                                                        // j runs from Length-1 down to 1, so crossings are
                                                        // recorded from the highest-numbered segment first.
                                                        for (int j = _partsList[ptlKey].Points.Length - 1; j > 0; j--)
                                                        {
                                                            for (int i = 0; i < ittersectPointList0.Length; i++)
                                                            {
                                                                if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                    , _partsList[ptlKey].Points[j], ittersectPointList0[i], LineInBand))
                                                                {
                                                                    //吸着点を含む線分と交点が等しいかをチェック
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                              , _partsList[ptlKey].Points[j], _attractP, LineInBand))
                                                                        lstSPPoint.Add(new Point(i, j));
                                                                    else
                                                                        lstBAPoint.Add(new Point(i, j));
                                                                }

                                                            }

                                                        }

                                                        // Prefer crossings on _attractP's segment, as in the
                                                        // forward branches.
                                                        if (lstSPPoint.Count > 0)
                                                        {
                                                            if (lstSPPoint.Count > 1)
                                                            {
                                                                // In the backward branches the vertex test has its
                                                                // two crossings swapped, running from SP1 towards
                                                                // SP0; passing still picks SP0, else SP1.
                                                                if (UiMath.IsPositiveProjection(ittersectPointList0[lstSPPoint[1].X]
                                                                                              , ittersectPointList0[lstSPPoint[0].X]
                                                                                              , _partsList[ptlKey].Points[lstSPPoint[0].Y]))
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstSPPoint[0].X]);
                                                                }
                                                                else
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstSPPoint[1].X]);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                follow(ps.Stp, ittersectPointList0[lstSPPoint[0].X]);
                                                            }
                                                        }
                                                        else if (lstBAPoint.Count > 0)
                                                        {
                                                            if (lstBAPoint.Count > 1 && lstBAPoint[0].Y == lstBAPoint[1].Y)
                                                            {
                                                                // Same swapped test for the lstBAPoint pair.
                                                                if (UiMath.IsPositiveProjection(ittersectPointList0[lstBAPoint[1].X]
                                                                        , ittersectPointList0[lstBAPoint[0].X]
                                                                        , _partsList[ptlKey].Points[lstBAPoint[0].Y]))
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstBAPoint[0].X]);
                                                                }
                                                                else
                                                                {
                                                                    follow(ps.Stp, ittersectPointList0[lstBAPoint[1].X]);
                                                                }
                                                            }

                                                            else
                                                            {
                                                                follow(ps.Stp, ittersectPointList0[lstBAPoint[0].X]);
                                                            }

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Backward scan with Edp kept.
                                                        for (int j = _partsList[ptlKey].Points.Length - 1; j > 0; j--)
                                                        {
                                                            for (int i = 0; i < ittersectPointList0.Length; i++)
                                                            {
                                                                if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                  , _partsList[ptlKey].Points[j], ittersectPointList0[i], LineInBand))
                                                                {
                                                                    //吸着点を含む線分と交点が等しいかをチェック
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                              , _partsList[ptlKey].Points[j], _attractP, LineInBand))
                                                                        lstSPPoint.Add(new Point(i, j));
                                                                    else
                                                                        lstBAPoint.Add(new Point(i, j));
                                                                }

                                                            }

                                                        }
                                                        if (lstSPPoint.Count > 0)
                                                        {
                                                            if (lstSPPoint.Count > 1)
                                                            {
                                                                // Swapped test as in the other backward branch.
                                                                if (UiMath.IsPositiveProjection(
                                                                               ittersectPointList0[lstSPPoint[1].X]
                                                                             , ittersectPointList0[lstSPPoint[0].X]
                                                                             , _partsList[ptlKey].Points[lstSPPoint[0].Y]))
                                                                {
                                                                    follow(ittersectPointList0[lstSPPoint[0].X], ps.Edp);
                                                                }
                                                                else
                                                                {
                                                                    follow(ittersectPointList0[lstSPPoint[1].X], ps.Edp);
                                                                }

                                                            }
                                                            else
                                                            {
                                                                follow(ittersectPointList0[lstSPPoint[0].X], ps.Edp);
                                                            }
                                                        }
                                                        else if (lstBAPoint.Count > 0)
                                                        {
                                                            if (lstBAPoint.Count > 1 && lstBAPoint[0].Y == lstBAPoint[1].Y)
                                                            {
                                                                // Swapped test for two crossings on one
                                                                // non-_attractP segment.
                                                                if (UiMath.IsPositiveProjection(ittersectPointList0[lstBAPoint[1].X]
                                                                        , ittersectPointList0[lstBAPoint[0].X]
                                                                        , _partsList[ptlKey].Points[lstBAPoint[0].Y]))
                                                                {
                                                                    follow(ittersectPointList0[lstBAPoint[0].X], ps.Edp);
                                                                }
                                                                else
                                                                {
                                                                    follow(ittersectPointList0[lstBAPoint[1].X], ps.Edp);
                                                                }
                                                            }

                                                            else
                                                            {
                                                                follow(ittersectPointList0[lstBAPoint[0].X], ps.Edp);
                                                            }

                                                        }
                                                    }
                                                }

                                                // End of the arc-against-polyline case.
                                                break;

                                            // Polyline against polyline boundary: one end segment
                                            // of the extended polyline, chosen by _stp, is
                                            // intersected with the whole boundary polyline.
                                            case Kind.POLYLINE:

                                                // _stp close to the extended polyline's start
                                                // selects its first segment.
                                                if (UiMath.IsCloseToStp(ps.Points, this._stp))
                                                {
                                                    // First segment against all boundary vertices.
                                                    PointF[] polyIttersectPointList = //交点を計算
                                                    UiMath.LineIntersectPolyLine(ps.Points[0]
                                                                               , ps.Points[1]
                                                                               , _partsList[ptlKey].Points);

                                                    // No crossing: return without edits.
                                                    if (polyIttersectPointList == null) return;

                                                    // Fallback indices for crossings off _attractP's
                                                    // segment.
                                                    List<int> lstIndex0 = new List<int>();

                                                    // Moves Points[0] only and keeps kind, attribute and
                                                    // thickness.
                                                    Action<PointF> eachAction0 = delegate(PointF lPoints)
                                                        {
                                                            double dd = System.DateTime.Now.ToOADate();

                                                            //元線属性を取得
                                                            LineAttribute lat = ps.Attribute;
                                                            float lThick = ps.Thick;
                                                            PointF[] ps0Points = ps.Points;

                                                            //元線を削除
                                                            _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                               , ps.NewParts()
                                                                               , dd));

                                                            _partsList.Remove(ps.ID);
                                                            // Only the first vertex takes the crossing.
                                                            ps0Points[0] = lPoints;
                                                            Parts par = new Parts(ps.ID
                                                                                , ps0Points
                                                                                , Kind.POLYLINE
                                                                                , lat
                                                                                , lThick);
                                                            _partsList.Add(ps.ID, par);

                                                            _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                               , par
                                                                               , dd));

                                                            _redo.Clear();

                                                        };

                                                    // Scan order is set by where _attractP sits, as in
                                                    // the line case; the direction test stays fixed to
                                                    // the first segment.
                                                    if (UiMath.IsCloseToStp(_partsList[ptlKey].Points, _attractP))//吸着点は起点に吸着したか？
                                                    {
                                                        // Forward over boundary segments j = 1 to Length-1.
                                                        for (int j = 1; j < _partsList[ptlKey].Points.Length; j++)
                                                        {
                                                            for (int i = 0; i < polyIttersectPointList.Length; i++)
                                                            {
                                                                // A crossing must pass the direction test from
                                                                // Points[1] towards Points[0] and lie on boundary
                                                                // segment j.
                                                                if (UiMath.IsPositiveProjection(ps.Points[1], ps.Points[0], polyIttersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                       , _partsList[ptlKey].Points[j]
                                                                       , polyIttersectPointList[i]
                                                                       , LineInBand))
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            // Same segment as _attractP: applied at once.
                                                                            eachAction0(polyIttersectPointList[i]);
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex0.Add(i);
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    else//吸着点は終点に吸着したか
                                                    {
                                                        // Backward scan; the checks are the same, only
                                                        // segment order differs, which changes which
                                                        // crossing ends up as lstIndex0[0].
                                                        for (int j = _partsList[ptlKey].Points.Length - 1; j > 0; j--)
                                                        {
                                                            for (int i = 0; i < polyIttersectPointList.Length; i++)
                                                            {
                                                                if (UiMath.IsPositiveProjection(ps.Points[1], ps.Points[0], polyIttersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                       , _partsList[ptlKey].Points[j]
                                                                       , polyIttersectPointList[i]
                                                                       , LineInBand))
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            eachAction0(polyIttersectPointList[i]);
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex0.Add(i);
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    // The fallback is shared by both scans: the first
                                                    // crossing recorded off _attractP's segment.
                                                    if (lstIndex0.Count > 0)
                                                    {
                                                        eachAction0(polyIttersectPointList[lstIndex0[0]]);
                                                    }
                                                }
                                                else
                                                {
                                                    // Last segment of the extended polyline against the
                                                    // whole boundary.
                                                    PointF[] polyIttersectPointList = //交点を計算
                                                        UiMath.LineIntersectPolyLine(ps.Points[ps.Points.Length - 2]
                                                                                   , ps.Points[ps.Points.Length - 1]
                                                                                   , _partsList[ptlKey].Points);
                                                    // No crossing: return without edits.
                                                    if (polyIttersectPointList == null) return;

                                                    List<int> lstIndex0 = new List<int>();

                                                    // Moves only the last vertex to the given point.
                                                    Action<PointF> eachAction0 = delegate(PointF lPoints)
                                                        {
                                                            double dd = System.DateTime.Now.ToOADate();

                                                            //ポリライン処理において元線情報の取得の仕方が間違っていたため
                                                            //ここで処理
                                                            LineAttribute lat = ps.Attribute;
                                                            float lThick = ps.Thick;
                                                            PointF[] ps0Points = ps.Points;

                                                            //元線を削除
                                                            _undo.Add(new OpsCAD(EOperationCAD.Delete
                                                                               , ps.NewParts()
                                                                               , dd));

                                                            _partsList.Remove(ps.ID);
                                                            // With Length 5, index 4 is replaced.
                                                            ps0Points[ps.Points.Length - 1] = lPoints;
                                                            Parts par = new Parts(ps.ID
                                                                                , ps0Points
                                                                                , Kind.POLYLINE
                                                                                , lat
                                                                                , lThick);
                                                            _partsList.Add(ps.ID, par);

                                                            _undo.Add(new OpsCAD(EOperationCAD.Paste
                                                                               , par
                                                                               , dd));

                                                            _redo.Clear();

                                                        };


                                                    // Scan order from _attractP's position on the
                                                    // boundary, as before.
                                                    if (UiMath.IsCloseToStp(_partsList[ptlKey].Points, _attractP))//吸着点は起点に吸着したか？
                                                    {
                                                        for (int j = 1; j < _partsList[ptlKey].Points.Length; j++)
                                                        {
                                                            for (int i = 0; i < polyIttersectPointList.Length; i++)
                                                            {
                                                                // Direction test from the second-last vertex towards
                                                                // the last, then the segment check.
                                                                if (UiMath.IsPositiveProjection(ps.Points[ps.Points.Length - 2]
                                                                                              , ps.Points[ps.Points.Length - 1]
                                                                                              , polyIttersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                       , _partsList[ptlKey].Points[j]
                                                                       , polyIttersectPointList[i]
                                                                       , LineInBand))
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            eachAction0(polyIttersectPointList[i]);
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex0.Add(i);
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    else//吸着点は終点に吸着したか
                                                    {
                                                        // Backward scan with the same checks.
                                                        for (int j = _partsList[ptlKey].Points.Length - 1; j > 0; j--)
                                                        {
                                                            for (int i = 0; i < polyIttersectPointList.Length; i++)
                                                            {
                                                                if (UiMath.IsPositiveProjection(ps.Points[ps.Points.Length - 2]
                                                                                              , ps.Points[ps.Points.Length - 1]
                                                                                              , polyIttersectPointList[i]))
                                                                    if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                       , _partsList[ptlKey].Points[j]
                                                                       , polyIttersectPointList[i]
                                                                       , LineInBand))
                                                                    {
                                                                        //吸着点を含む線分と交点が等しいかをチェック
                                                                        if (MouseControls.CatchLine(_partsList[ptlKey].Points[j - 1]
                                                                                                  , _partsList[ptlKey].Points[j]
                                                                                                  , _attractP
                                                                                                  , LineInBand))
                                                                        {
                                                                            eachAction0(polyIttersectPointList[i]);
                                                                            goto breakKVP;
                                                                        }
                                                                        else lstIndex0.Add(i);
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    // Fallback to the first crossing recorded off
                                                    // _attractP's segment; with none, nothing changes.
                                                    if (lstIndex0.Count > 0)
                                                    {
                                                        eachAction0(polyIttersectPointList[lstIndex0[0]]);
                                                    }
                                                }
                                                // End of the polyline-against-polyline case.
                                                break;
                                        }

                                    // Target of every goto breakKVP in this closure; it ends the
                                    // closure after one edit.
                                    breakKVP:;
                                    };
                                }

                            }

                            // End of the boundary kinds; the loop goes on until every part has
                            // been measured.
                            break;
                    }
                }

                // Null means no part was within the band: no edit, and the handler stays attached
                // so the next click tries again.
                if (actExtendLineAction != null)
                {
                    // Runs the closure for the nearest part only. It can still end without an edit
                    // (no crossing, stale pick), yet the steps below run either way.
                    actExtendLineAction();

                    // msg6 goes to StatusBarVisible only when StatusBarVisible is not null.
                    if (StatusBarVisible != null)
                        StatusBarVisible(msg6);

                    // Clears the pick so the next extend starts from a fresh selection.
                    _pickedList.Clear();
                    // Marks _stp as empty through its IsEmpty property.
                    _stp.IsEmpty = true;

                    // Detaching this handler ends the second step; later clicks no longer reach
                    // it.
                    this.MouseDown -= new MouseEventHandler(Extend_MouseDown2);

                    // Removing before adding keeps Extend_MouseDown1 attached only once even if it
                    // was already attached; removing a handler that is not attached does nothing.
                    this.MouseDown -= new MouseEventHandler(Extend_MouseDown1);
                    this.MouseDown += new MouseEventHandler(Extend_MouseDown1);
                }




            }
        }

    }

}//ExtendLineMethod
