/*
 * Searches offsets at which repeated copies of a piece outline, given as line segments, can be
 * placed beside and above each other, in three variants: all copies as drawn (R0), and two mixes
 * of drawn copies with copies flipped both horizontally and vertically (R180 and R180_). Run
 * parses the two outline strings and has GenerateDertaList fetch the box size and tolerances
 * through ConnectWCF and build sorted candidate x and y offsets. It then splits the outline into
 * left, right, top and bottom edge sets and runs the three variants in parallel on a background
 * thread. Each variant measures clearances with the getDertaY and getDertaX closures and keeps a
 * best scheme plus at most three lowest-OccupyRate schemes. Results are reported through the Show,
 * RefreshProgress and SetProgressMaximum callbacks, and cancellation goes through the shared
 * static TaskCtrl.
 */
using Belvotra.PackMage.Client.AppCode;
using Belvotra.PackMage.ExtendMethod;
using CaltaLor;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// 存储计算类，请不要随意修改程序中的public参数，否则将会导致不可控思路的出现
    /// </summary>
    public class NBaseCalculate
    {

        /// <summary>
        /// 用于存储计算结果
        /// </summary>
        private ConcurrentBag<方案> _res = new ConcurrentBag<方案>();
         /// <summary>
        /// 是否网格化返回结果，默认为true，是指搜索区域是多少的整数倍，如盒宽50.5时，搜索范围0~-50.5则会变成会0~-51
        /// </summary>
        public bool 是否网格化 = true;
        /// <summary>
        /// 输出精度控制到小数点后几位
        /// </summary>
        public int 每毫米最多划分的精度 = 10;


        /// <summary>
        /// Best scheme of each variant. The branches never replace these; they fill them through
        /// ReadInfo from the string form of a rounded scheme whenever a new lowest occupancy
        /// appears.
        /// </summary>
        public 方案 R0最佳结果 = default(方案);
        public 方案 R180最佳结果 = default(方案);
        public 方案 R180_最佳结果 = default(方案);
        /// <summary>  
        /// 标记最终结果  
        /// </summary>  
        public List<方案> R0结果集 = new List<方案>();
        /// <summary>
        /// After a finished run each list holds at most three schemes with OccupyRate below 100,
        /// sorted ascending by that rate. Run gives the two 180 lists new instances, while the R0
        /// list is only cleared inside its branch.
        /// </summary>
        public List<方案> R180结果集 = new List<方案>();
        public List<方案> R180_结果集 = new List<方案>();


        /// <summary>
        /// Called once at the end of the matching parallel branch, on the branch's worker, and only
        /// if the branch reached its end without an exception.
        /// </summary>
        public Action ShowR0 = null;
        public Action ShowR180 = null;
        public Action ShowR180_ = null;


        /// <summary>
        /// Set by a helper started in Run once every segment of the upright edge sets has a
        /// counterpart in the flipped ones. The two 180 branches read it on every step and stop
        /// early when it turns true.
        /// </summary>
        private bool _IsSameSec = false;
        public bool IsSameSec { get { return _IsSameSec; } }

        /// <summary>
        /// 进度条
        /// </summary>
        public ProgressBar progress = null;
        /// <summary>
        /// Assigned by each branch when it starts. Each one sleeps 1 ms, takes that branch's lock
        /// and cancels its control. The R180_ version keeps retrying until the token can be
        /// cancelled.
        /// </summary>
        public Action StopR0 = null;
        public Action StopR180 = null;
        public Action StopR180_ = null;
        private object lockR0 = new object();
        private object lockR180 = new object();
        private object lockR180_ = new object();
        /// <summary>
        /// Run sets this to true, and each branch returns at once if it is false. The background
        /// thread clears it after all three branches have finished.
        /// </summary>
        public bool IsRunning = false;

        /// <summary>
        /// Static, so every instance shares the same named task controls, and a Stop or Run on one
        /// instance cancels and resets work started by another.
        /// </summary>
        public static TaskCtrl _tc = new TaskCtrl();

        /// <summary>
        /// Cancels every task control and then resets them. Run calls this before it starts, so
        /// work left from a previous run is cancelled first.
        /// </summary>
        public void Stop()
        {
            _tc.StopAll();
            _tc.Reset();
        }

        /// <summary>
        /// Set by Run when the tasks are created and by the background thread after Parallel.Invoke
        /// returns. The difference is the wall time of the three branches.
        /// </summary>
        public DateTime TimeStart = DateTime.Now;
        public DateTime TimeEnd = DateTime.Now;

        /// <summary>
        /// 计算判定，越小表示精度越大，用时越久
        /// </summary>
        double E = 0.001;
        /// <summary>
        /// Turns segments into text, one "line:x1,y1,x2,y2;" entry per line with coordinates
        /// rounded to one decimal. A segment from (1.24,0) to (3.05,2) becomes "line:1.2,0,3.1,2;".
        /// </summary>
        Func<List<line>, string> kan = lst =>
        {
            string lines = "";
            foreach (var item in lst)
            {
                var i = item;
                lines += $"line:{Math.Round(i.v1.x, 1)},{Math.Round(i.v1.y, 1)},{Math.Round(i.v2.x, 1)},{Math.Round(i.v2.y, 1)};\r\n";
            }
            return lines;
        };

        /// <summary>
        /// WCF中的数据
        /// </summary>
        List<double> fromWCF = new List<double>();
        /// <summary>
        /// Two segments count as the same when both endpoints match within E, in the same order or
        /// swapped. With E = 0.001, (0,0)-(5,0) matches (5,0.0005)-(0,0).
        /// </summary>
        private bool IsSameLine(line line1, line line2)
        {
            if (Math.Abs(line1.v1.x - line2.v1.x) <= E && Math.Abs(line1.v1.y - line2.v1.y) <= E && Math.Abs(line1.v2.x - line2.v2.x) <= E && Math.Abs(line1.v2.y - line2.v2.y) <= E)
                return true;
            else if (Math.Abs(line1.v1.x - line2.v2.x) <= E && Math.Abs(line1.v1.y - line2.v2.y) <= E && Math.Abs(line1.v2.x - line2.v1.x) <= E && Math.Abs(line1.v2.y - line2.v1.y) <= E)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns true when each segment in any section of R0 has an IsSameLine partner somewhere
        /// in any section of R180. The test runs only in that direction, and an R0 with no segments
        /// gives true.
        /// </summary>
        private bool R0CompareR180(FSharpList<List<line>> R0, FSharpList<List<line>> R180)
        {
            bool flag = false;
            foreach (List<line> item0 in R0)
            {
                foreach (line item1 in item0)
                {
                    flag = false;
                    foreach (var item2 in R180)
                    {
                        foreach (line item3 in item2)
                        {
                            if (IsSameLine(item1, item3)) { flag = true; break; }
                        }
                        if (flag)
                        {
                            break;
                        }
                    }
                    if (!flag)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 生成偏移值数组
        /// </summary>
        /// <param name="lineLower">上图</param>
        /// <param name="maxPt">上图的最大点</param>
        /// <param name="minPt">上图的最小点</param>
        /// <param name="dertaX">R0的X轴偏移值</param>
        /// <param name="dertaX180">R180的X轴偏移值</param>
        /// <param name="dertaX180_">R180_的X轴偏移值</param>
        /// <param name="dertaY">R0相关值</param>
        /// <param name="dertaY180">R180相关值</param>
        /// <param name="dertaY180_">R180_相关值</param>
        private void GenerateDertaList(List<line> lineLower, PointF maxPt, PointF minPt,
            List<double> dertaX, List<double> dertaX180, List<double> dertaX180_,
            List<double> dertaY, List<double> dertaY180, List<double> dertaY180_
            )
        {
            //偏移后分区
            var LRTB计算R0 = calculate.getSectionLRTB(lineLower, -(maxPt.X + minPt.X) / 2, (maxPt.Y + minPt.Y) / 2);
            // The section result is indexed as 0 left, 1 right, 2 top, 3 bottom. The lower outline
            // was shifted by the midpoint of maxPt and minPt, with X negated and Y not.
            List<line> L = LRTB计算R0[0];
            List<line> R = LRTB计算R0[1];
            List<line> T = LRTB计算R0[2]; List<line> B = LRTB计算R0[3];

            ///接Connect2WCF

            try
            {
                // ConnectWCF gets the four section counts and the bounding points and returns the
                // numeric settings used by the rest of the calculation. A null delegate or an
                // empty list throws, and the bare rethrow below passes that exception on to Run's
                // caller.
                if (ConnectWCF != null)
                {
                    fromWCF = ConnectWCF(L.Count, R.Count, T.Count, B.Count, maxPt, minPt);
                    if (fromWCF.Count == 0)
                    {
                        throw new ArgumentException("无权限！");
                    }
                }
                else { throw new ArgumentException("ConnectWCF 未初始化！"); }
            }
            catch
            {
                throw;
            }


            // Indices 2 and 3 bound the candidate offsets. Any x difference whose absolute value
            // exceeds diffW, or y difference exceeding diffH, is dropped.
            double diffW = fromWCF[2];//Connect2WCF.maxAbsX
            double diffH = fromWCF[3];//Connect2WCF.maxAbsY

            //翻转
            var LRTB180 = calculate.transformSec(LRTB计算R0, TransformType.HorizontalAndVertical);
            // For the flipped sections the same indices are taken as left, right, top and bottom,
            // unlike the remapping used later in Run.
            List<line> R180 = LRTB180[1];
            List<line> L180 = LRTB180[0]; List<line> T180 = LRTB180[2]; List<line> B180 = LRTB180[3];

            // For every pair of segments, one from each section, all four endpoint x differences
            // are rounded to 0.1 and kept if within diffW and not already present, then sorted.
            // For example, with endpoints at x 10.04 and 3, the value 7.0 is added. The uniqueness
            // check matters, because Run uses these values as dictionary keys with Add, which
            // throws on duplicates.
            Action<List<line>, List<line>, List<double>> getXList = (sec1, sec2, Res) =>
             {
                 foreach (var item1 in sec1)
                 {
                     foreach (var item2 in sec2)
                     {
                         var diff = Math.Round(item1.v1.x - item2.v1.x, 1); if (Math.Abs(diff) <= diffW && !Res.Contains(diff)) Res.Add(diff);
                         diff = Math.Round(item1.v1.x - item2.v2.x, 1); if (Math.Abs(diff) <= diffW && !Res.Contains(diff)) Res.Add(diff);
                         diff = Math.Round(item1.v2.x - item2.v1.x, 1); if (Math.Abs(diff) <= diffW && !Res.Contains(diff)) Res.Add(diff);
                         diff = Math.Round(item1.v2.x - item2.v2.x, 1); if (Math.Abs(diff) <= diffW && !Res.Contains(diff)) Res.Add(diff);
                     }
                 }
                 Res.Sort();
             };
            // The upright offsets pair the top with the bottom. R180 pairs the bottom with the
            // flipped bottom, and R180_ pairs the top with the flipped top.
            getXList(T, B, dertaX);
            getXList(B, B180, dertaX180);
            getXList(T, T180, dertaX180_);

            // Same procedure as getXList on y coordinates, limited by diffH.
            Action<List<line>, List<line>, List<double>> getYList = (sec1, sec2, Res) =>
             {
                 foreach (var item1 in sec1)
                 {
                     foreach (var item2 in sec2)
                     {
                         var diff = (item1.v1.y - item2.v1.y);
                         diff = Math.Round(diff, 1); if (Math.Abs(diff) <= diffH && !Res.Contains(diff)) Res.Add(diff);
                         diff = (item1.v1.y - item2.v2.y);
                         diff = Math.Round(diff, 1); if (Math.Abs(diff) <= diffH && !Res.Contains(diff)) Res.Add(diff);
                         diff = (item1.v2.y - item2.v1.y);
                         diff = Math.Round(diff, 1); if (Math.Abs(diff) <= diffH && !Res.Contains(diff)) Res.Add(diff);
                         diff = (item1.v2.y - item2.v2.y);
                         diff = Math.Round(diff, 1); if (Math.Abs(diff) <= diffH && !Res.Contains(diff)) Res.Add(diff);
                     }
                 }
                 Res.Sort();
             };
            // Only dertaY, the left-against-right list, is consumed by Run, in the R0 branch.
            getYList(L, R, dertaY);
            getYList(R, R180, dertaY180);
            getYList(L, L180, dertaY180_);


        }

        /// <summary>
        /// Returns after handing the calculation to a thread. Results arrive later through the
        /// best-result fields, the result lists and the callbacks, and IsRunning turns false when
        /// all branches are done.
        /// </summary>
        public void Run(string lower, string heigher, PointF maxPt, PointF minPt)
        {
            // Both the best schemes and the same-shape flag are reset before anything is computed,
            // so a stale value from an earlier run cannot leak into this one.
            R0最佳结果 = default(方案);
            R180最佳结果 = default(方案);
            R180_最佳结果 = default(方案);

            R180结果集 = new List<方案>();
            R180_结果集 = new List<方案>();

            IsRunning = true;
            _IsSameSec = false;

            Stop();

            // lower feeds offset generation and the ConnectWCF query. heigher is cut into the edge
            // sets that the collision tests actually use.
            var lineLower = StringEx.ToFsLineList(lower);
            var lineHigher = StringEx.ToFsLineList(heigher);
            //偏移值数组
            List<double> dertaX = new List<double>(),
                dertaX180 = new List<double>(),
                dertaX180_ = new List<double>(),

                dertaY = new List<double>(),
                dertaY180 = new List<double>(),
                dertaY180_ = new List<double>();

            // Also fills fromWCF, and every setting read below comes from it.
            GenerateDertaList(lineLower, maxPt, minPt,
                dertaX, dertaX180, dertaX180_,
                dertaY, dertaY180, dertaY180_
                );       

            #region 过滤无切线段

            //WCF
            double U = fromWCF[4], V = fromWCF[5];
            //盒子的尺寸
            double boxW = fromWCF[0], boxH = fromWCF[1];
            //保险值 mm
            double 保险值 = fromWCF[6];
            //保险值单位
            E = fromWCF[7];
            // 上下界控制变量
            double E2 = fromWCF[8];
            // The settings above read fromWCF indices 0 to 8, so ConnectWCF must return at least
            // nine values. E is overwritten before the comparison thread starts, so IsSameLine
            // uses the tolerance from that list.
            var sec = calculate.getSectionLRTB(lineHigher, -U, -V);
            //计算R180
            var sec180 = calculate.transformSec(sec, TransformType.HorizontalAndVertical);
            //多线程判断R0和R180是否相等
            Action action = () =>
            {
                try
                {
                    // The result lands in _IsSameSec whenever the thread finishes, so early
                    // iterations of the 180 branches may still run with false. Exceptions are
                    // swallowed, which leaves the flag false.
                    _IsSameSec = (R0CompareR180(sec, sec180));
                }
                catch
                {
                }
            };
            action.RunWithThread();

            // These are the upright edge sets shared by all three branches. They are only read
            // after this point.
            List<line> L = sec[0];
            List<line> R = sec[1];
            List<line> T = sec[2]; List<line> B = sec[3];


            // Each segment is first reordered by SortByY or SortByX, and then the list is ordered
            // by v1. The early break statements in getDertaY and getDertaX rely on this ascending
            // order.
            for (int i = 0; i < L.Count; i++) L[i] = L[i].SortByY();
            L.Sort((a, b) => a.v1.y.CompareTo(b.v1.y));
            for (int i = 0; i < R.Count; i++) R[i] = R[i].SortByY();
            R.Sort((a, b) => a.v1.y.CompareTo(b.v1.y));
            for (int i = 0; i < T.Count; i++) T[i] = T[i].SortByX();
            T.Sort((a, b) => a.v1.x.CompareTo(b.v1.x));
            for (int i = 0; i < B.Count; i++) B[i] = B[i].SortByX();
            B.Sort((a, b) => a.v1.x.CompareTo(b.v1.x));

            ///获取R180切边
            List<line> R180 = sec180[0];
            // The flipped sections are remapped: index 0 serves as the right set, 1 as left, 3 as
            // top and 2 as bottom. Each set is re-sorted below, so the reversals have no effect on
            // the order the scans see.
            R180.Reverse();
            List<line> L180 = sec180[1];
            L180.Reverse();
            List<line> T180 = sec180[3];
            T180.Reverse();
            List<line> B180 = sec180[2];
            B180.Reverse();

            for (int i = 0; i < L180.Count; i++) L180[i] = L180[i].SortByY();

            L180.Sort((a, b) => a.v1.y.CompareTo(b.v1.y));

            for (int i = 0; i < R180.Count; i++) R180[i] = R180[i].SortByY();
            R180.Sort((a, b) => a.v1.y.CompareTo(b.v1.y));
            for (int i = 0; i < T180.Count; i++) T180[i] = T180[i].SortByX();
            T180.Sort((a, b) => a.v1.x.CompareTo(b.v1.x));
            for (int i = 0; i < B180.Count; i++) B180[i] = B180[i].SortByX();
            B180.Sort((a, b) => a.v1.x.CompareTo(b.v1.x));

            #endregion
            ///获取Y轴相对距离最近的点距离
            ///<param name="a">要偏移的切边</param>
            ///<param name="b">被碰撞的切边</param>
            Func<List<line>, List<line>, double, double, double> getDertaY = (a, b, offX, offY) =>
            {
                // A horizontal shift of a full box width or more gives -1 at once. The scan then
                // measures, over overlapping segment pairs, the vertical gap between edge set a
                // and edge set b moved by (offX, offY + 保险值).
                if (Math.Abs(offX) >= boxW) return -1;
                double Res = -1, res = -1;
                offY = offY + 保险值;
                foreach (var item1 in a)
                {
                    var i = item1;
                    // For a left shift, the scan stops at the first a segment that starts at or
                    // past boxW/2 + offX, because later segments start even further right.
                    if (offX < 0) { if (i.v1.x >= (boxW / 2) + offX) { break; } }
                    if (offX > 0) { if (i.v2.x <= offX - (boxW / 2)) { continue; } }
                    foreach (var item2 in b)
                    {
                        var j = item2;
                        if (offX < 0) { if (j.v2.x <= -offX - (boxW / 2)) { continue; } }
                        if (offX > 0) { if (j.v1.x >= (boxW / 2) + offX) { break; } }
                        // -1 from getDeltaY means the pair has no measurable gap, and it is
                        // ignored by the minimum below.
                        res = line.getDeltaY(i, j.move(offX, offY));
                        // A gap within 保险值 + E2 counts as touching, and the whole call returns 0
                        // without checking further pairs.
                        if (res >= 0 && res <= (保险值 + E2))
                            return 0;
                        if (res != -1 && (Res == -1 || res < Res)) Res = res;
                    }
                }
                // The smallest gap is reduced by 保险值. With 保险值 = 0.5 and gaps of 3.0 and 1.2, the
                // result is 0.7. If nothing was measured, or the minimum is under 保险值, the result
                // is -1.
                if (Res < 保险值)
                    return -1;
                return Res - 保险值;
            };

            Func<List<line>, List<line>, double, double, double> getDertaX = (a, b, offX, offY) =>
            {
                ///获取X轴相对距离最近的点距离;
                ///<param name="a">要偏移的切边</param>
                ///<param name="b">被碰撞的切边</param>
                if (Math.Abs(offY) >= boxH) return -1;
                double Res = -1, res = -1;
                // Mirror of getDertaY with the axes swapped. The vertical shift is limited by
                // boxH, the horizontal shift gets 保险值 added, and the scans rely on the y ordering
                // of L and R.
                offX = offX + 保险值;
                foreach (var item1 in a)
                {
                    var i = item1;
                    if (offY < 0) { if (i.v1.y >= (boxH / 2) + offY) { break; } }
                    if (offY > 0) { if (i.v2.y <= offY - (boxH / 2)) { continue; } }
                    foreach (var item2 in b)
                    {
                        var j = item2;
                        if (offY < 0) { if (j.v2.y <= -offY - (boxH / 2)) { continue; } }
                        if (offY > 0) { if (j.v1.y >= (boxH / 2) + offY) { break; } }
                        res = line.getDeltaX(i, j.move(offX, offY));
                        if (res >= 0 && res <= (保险值 + E2))
                            return 0;
                        if (res != -1 && (Res == -1 || res < Res)) Res = res;
                    }
                }
                if (Res < 保险值)
                    return -1;
                return Res - 保险值;

            };
            ///计算第二个X
            ///<param name="a">要偏移的切边</param>
            ///<param name="b">被碰撞的切边</param> 
            ///<param name="moveXt">偏移后盒子左右边的相对距离</param>
            ///<param name="moveY相对">R切边相对Y值</param>
            ///<param name="derX">Y上对边切边偏移的X值</param>
            Func<List<line>, List<line>, double, double, double> getX2_ = (a, b, moveY相对, derX) =>
             {
                 // Measures the clearance of b moved one box width to the right and by moveY相对
                 // vertically, then adds derX. A -1 result is passed through unchanged, so getX2
                 // can ignore it.
                 double res = 0;
                 res = getDertaX(a, b, boxW, moveY相对);
                 if (res >= 0) res = res + derX;
                 return res;
             };

            //整合偏移量 好计算甘特图
            int allNum = 2 * dertaX.Count + dertaY.Count + dertaX180.Count + dertaX180_.Count;
            // allNum equals the number of goProgress(1) calls. The R0 branch steps through dertaX
            // twice (once building leftDic, once scoring) and through dertaY once, and each 180
            // branch steps through its own list once, adding any skipped remainder in a single
            // call.
            int idxProgress = 0;
            if (SetProgressMaximum != null)
                SetProgressMaximum(allNum);
            // The counter is shared by all three branches. Nothing is counted while
            // RefreshProgress is null.
            Action<int> goProgress = i =>
             {
                 if (RefreshProgress != null)
                 {
                     idxProgress += i;
                     RefreshProgress(idxProgress);
                 }
             };

            // The task names created here are the keys each branch uses to look up its cancel
            // control.
            _tc.Reset();
            _tc.GenerateTasks(new string[] { "R0", "R180", "R180_" });
            TimeStart = DateTime.Now;
            // Each branch is cancelled through its own control and lock. On any exception inside
            // the try, the branch silently skips its trimming and its Show callback.
            Action[] acts = new Action[]
            {
                //R0
                new Action(()=>{
                    if(!IsRunning)return;
                    Console.WriteLine("--> Enter R0 " + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                    var ctrl = _tc["R0"];
                    // The cancel point for this branch is the ExCheck call made before each step.
                    // Any exception raised there ends in the empty catch below.
                    StopR0 = () =>
                    {
                        bool flag = false;
                        while (!flag)
                        {
                            Thread.Sleep(1);
                            lock (lockR0)
                            {
                                flag = true;
                                ctrl.Cancel();
                            }
                        }
                    };
                    try
                    {
                    var leftDic = new Dictionary<double, double>();
                    for (int i = 0; i < dertaX.Count; i++)
                    {

                        if (i == 0) Thread.Sleep(1);
                        AppCode.ExCancellationTokenSource.ExCheck(ctrl, null, lockR0);
                        // For each horizontal offset, this stores the vertical clearance of the
                        // top edge against the bottom edge of a copy moved by that offset and one
                        // box height up.
                        leftDic.Add(dertaX[i], getDertaY(B, T, dertaX[i], boxH));
                        goProgress(1);
                    }

                    // Each entry holds the horizontal clearance of L against R for one vertical
                    // offset with a full box-width shift. The scoring loop below does not read
                    // rightDic.
                    var rightDic = new Dictionary<double, double>();
                    for (int i = 0; i < dertaY.Count; i++)
                    {
                        AppCode.ExCancellationTokenSource.ExCheck(ctrl, null, lockR0);
                        rightDic.Add(dertaY[i], getDertaX(R, L, boxW, dertaY[i]));
                        goProgress(1);
                    }
                    double W = 0, H = 0, res = 0; int x1Repeat = 0; double preCent = 100;
                    R0结果集.Clear();
                    foreach (var item in leftDic)
                    {
                        AppCode.ExCancellationTokenSource.ExCheck(ctrl, null, lockR0);
                        // x1 and y1 describe the first neighbour. y2 is the clearance at the
                        // mirrored offset, capped by the clearance at zero shift plus boxH minus
                        // y1.
                        var one = new 方案() { T = "R0", U = "y", x1 = item.Key, y1 = item.Value };
                        W = one.UnitW(boxW); H = one.UnitH(boxH);
                        // A dictionary lookup is used when -x1 is itself a candidate offset.
                        // Otherwise the clearance is computed directly.
                        if (leftDic.ContainsKey(-item.Key)) one.y2 = leftDic[-item.Key];
                        else one.y2 = getDertaY(B, T, -item.Key, boxH);
                        double deltaY = 0;
                        if (leftDic.ContainsKey(0)) deltaY = leftDic[0];
                        else deltaY = getDertaY(B, T, 0, boxH);
                        deltaY = deltaY + boxH - one.y1;
                        if (deltaY < one.y2) one.y2 = deltaY;
                        // -1 marks that no horizontal neighbour has been found yet. getX2 then
                        // keeps the smallest non-negative candidate.
                        one.x2 = -1;
                        // RepeatY gives the vertical repeat count. With a value of 2, the loop
                        // below tests rows -1, 0 and 1, spaced by moveY.
                        x1Repeat = UnitAnalyse.RepeatY(H, one.y2);
                        Action<double> getX2 = new Action<double>(calX2 =>
                         {
                             if (calX2 < 0) return;
                             if (one.x2 == -1)
                                 one.x2 = calX2;
                             else if (calX2 < one.x2)
                                 one.x2 = calX2;
                         });
                        double derX = Math.Abs(one.x1),
                            moveY = 2 * boxH - one.y1 - one.y2;

                        double x2 = -1;
                        // For each row, three right-hand positions are tested: a straight copy,
                        // one shifted by boxH - y1 with x1 added, and one shifted the other way
                        // with x1 subtracted.
                        for (int i = 1 - x1Repeat; i < x1Repeat; i++)
                        {
                            x2 = getX2_(R, L, moveY * i, derX); getX2(x2);
                            x2 = getX2_(R, L, moveY * i + boxH - one.y1, derX + one.x1); getX2(x2);
                            x2 = getX2_(R, L, moveY * i - (boxH - one.y1), derX - one.x1); getX2(x2);
                        }

                        // If no candidate was found, x2 falls back to 0 before the occupancy is
                        // computed.
                        if (one.x2 == -1) one.x2 = 0;
                        res = one.OccupyRate(boxW, boxH);
                        if (res < 100)
                        {
                            // Only schemes below 100 are kept. When the list reaches 10 it is
                            // sorted ascending by OccupyRate and cut to the first three, which
                            // bounds memory while the loop runs.
                            R0结果集.Add(one);
                            if (R0结果集.Count >= 10)
                            {
                                R0结果集.Sort((a, b) => a.OccupyRate(boxW, boxH).CompareTo(b.OccupyRate(boxW, boxH)));
                                R0结果集.RemoveRange(3, R0结果集.Count - 3);
                            }
                        }
                        // preCent starts at 100, so a scheme at exactly 100 can still become the
                        // best. Here rounding is applied only to the copy published as best, and
                        // the stored list entries remain unrounded.
                        if (res <= preCent)
                        {
                            preCent = res;
                            one = one.RoundIt(2);
                            R0最佳结果.ReadInfo(one.ToString());
                        }
                        goProgress(1);
                    }

                    // The final trim keeps the three lowest rates when the loop ends between the
                    // periodic trims.
                    if (R0结果集.Count > 3)
                    {
                        R0结果集.Sort((a, b) => a.OccupyRate(boxW, boxH).CompareTo(b.OccupyRate(boxW, boxH)));
                        R0结果集.RemoveRange(3, R0结果集.Count - 3);
                    }
                    if (ShowR0 != null) ShowR0();
                    }catch
                    {
                    }
                    if (IsRunning)
                        Console.WriteLine("--> R0完成了！ 用时" + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                }),
                //R180
                new Action(()=>{
                    if (!IsRunning) return;
                    Console.WriteLine("--> Enter R180 " + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                    var ctrl = _tc["R180"];
                    StopR180 = () =>
                    {
                        bool flag = false;
                        while (!flag)
                        {
                            Thread.Sleep(1);
                            lock (lockR180)
                            {
                                flag = true;
                                ctrl.Cancel();
                            }
                        }
                    };
                    try
                    {
                        double W = 0, H = 0, res = 0; int x1Repeat = 0; double preCent = 100; double deltaY = 0;
                        R180结果集.Clear();
                        for (int i = 0; i < dertaX180.Count; i++)
                        {
                            if (i == 0) Thread.Sleep(1);
                            // When the flipped sections match the upright ones, the remaining
                            // steps are counted as done and the branch stops. Its result list then
                            // holds only what was found before the flag turned true.
                            if (_IsSameSec)
                            {
                                goProgress(dertaX180.Count - i);
                                break;
                            }
                            AppCode.ExCancellationTokenSource.ExCheck(ctrl, null, lockR180);
                            // The first neighbour is measured with the flipped top against the
                            // upright bottom. The clearance is capped at boxH.
                            var one = new 方案() { T = "R180", U = "y", x1 = dertaX180[i], y1 = getDertaY(B, T180, dertaX180[i], boxH) };
                            if (one.y1 > boxH) one.y1 = boxH;
                            W = one.UnitW(boxW); H = one.UnitH(boxH);
                            deltaY = 0;
                            // y2 uses the flipped bottom against the upright top at the mirrored
                            // offset, with the same cap taken from the zero-shift clearance.
                            one.y2 = getDertaY(B180, T, -dertaX180[i], boxH);
                            deltaY = getDertaY(B, T, 0, boxH);
                            deltaY = deltaY + boxH - one.y1;
                            if (deltaY < one.y2) one.y2 = deltaY;
                            one.x2 = -1;
                            x1Repeat = UnitAnalyse.RepeatY(H, one.y2);
                            Action<double> getX2 = new Action<double>(calX2 =>
                            {
                                if (calX2 < 0) return;
                                if (one.x2 == -1)
                                    one.x2 = calX2;
                                else if (calX2 < one.x2)
                                    one.x2 = calX2;
                            });

                            double derX = Math.Abs(one.x1),
                                moveY = 2 * boxH - one.y1 - one.y2;

                            double x2 = -1;
                            for (int j = 1 - x1Repeat; j < x1Repeat; j++)
                            {//九宫
                                // Four right-hand positions are tested per row, mixing upright and
                                // flipped left and right sets.
                                x2 = getX2_(R, L, moveY * j, derX); getX2(x2);
                                x2 = getX2_(R180, L180, moveY * j, derX); getX2(x2);
                                x2 = getX2_(R, L180, moveY * j + boxH - one.y1, derX + one.x1); getX2(x2);
                                x2 = getX2_(R180, L, moveY * j - (boxH - one.y1), derX - one.x1); getX2(x2);
                            }
                            if (one.x2 == -1) one.x2 = 0;
                            // Unlike R0, the scheme is rounded before scoring, so list entries and
                            // the best result hold the same rounded values.
                            one = one.RoundIt(2);
                            res = one.OccupyRate(boxW, boxH);
                            if (res < 100)
                            {
                                R180结果集.Add(one);
                                if (R180结果集.Count >= 10)
                                {
                                    R180结果集.Sort((a, b) => a.OccupyRate(boxW, boxH).CompareTo(b.OccupyRate(boxW, boxH)));
                                    R180结果集.RemoveRange(3, R180结果集.Count - 3);
                                }
                            }
                            if (res <= preCent)
                            {
                                preCent = res;
                                R180最佳结果.ReadInfo(one.ToString());
                            }
                            goProgress(1);
                            
                        }

                        if (R180结果集.Count > 3)
                        {
                            R180结果集.Sort((a, b) => a.OccupyRate(boxW, boxH).CompareTo(b.OccupyRate(boxW, boxH)));
                            R180结果集.RemoveRange(3, R180结果集.Count - 3);
                        }
                        if (ShowR180 != null) ShowR180();
                    }
                    catch
                    {
                    }
                    if (IsRunning)
                        Console.WriteLine("--> R180完成了！ 用时" + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                }),
                //R180_
                new Action(()=>{
                    if (!IsRunning) return;
                    Console.WriteLine("--> Enter R180_ " + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                    var ctrl = _tc["R180_"];
                    StopR180_ = () =>
                    {
                        bool flag = false;
                        while (!flag)
                        {
                            Thread.Sleep(1);
                            lock (lockR180_)
                            {
                                // Unlike the other two stop delegates, this one cancels only once
                                // the token reports that it can be cancelled, retrying every
                                // millisecond until then.
                                if (ctrl.Token.CanBeCanceled)
                                {
                                    flag = true;
                                    ctrl.Cancel();
                                }
                            }
                        }
                    };
                    try
                    {
                        double W = 0, H = 0, res = 0, deltaY = 0;
                        int x1Repeat = 0;
                        double preCent = 100;
                        R180_结果集.Clear();
                        for (int i = 0; i < dertaX180_.Count; i++)
                        {
                            if (_IsSameSec)
                            {
                                goProgress(dertaX180_.Count - i);
                                break;
                            }
                            AppCode.ExCancellationTokenSource.ExCheck(ctrl, null, lockR180_);
                            // This variant is also tagged "R180". The flipped bottom is measured
                            // at the negated offset for y1, and the roles are swapped for y2.
                            var one = new 方案() { T = "R180", U = "y", x1 = dertaX180_[i], y1 = getDertaY(B180, T, -dertaX180_[i], boxH) };
                            if (one.y1 > boxH) one.y1 = boxH;
                            W = one.UnitW(boxW); H = one.UnitH(boxH);
                            deltaY = 0;
                            one.y2 = getDertaY(B, T180, dertaX180_[i], boxH);
                            deltaY = getDertaY(B, T, 0, boxH);
                            deltaY = deltaY + boxH - one.y1;
                            if (deltaY < one.y2) one.y2 = deltaY;
                            one.x2 = -1;
                            x1Repeat = UnitAnalyse.RepeatY(H, one.y2);
                            Action<double> getX2 = new Action<double>(calX2 =>
                            {
                                if (calX2 < 0) return;
                                if (one.x2 == -1)
                                    one.x2 = calX2;
                                else if (calX2 < one.x2)
                                    one.x2 = calX2;
                            });

                            double derX = Math.Abs(one.x1),
                                moveY = 2 * boxH - one.y1 - one.y2;

                            double x2 = -1;
                            for (int j = 1 - x1Repeat; j < x1Repeat; j++)
                            {//九宫
                                x2 = getX2_(R, L, moveY * j, derX); getX2(x2);
                                x2 = getX2_(R180, L180, moveY * j, derX); getX2(x2);
                                // Compared with the R180 branch, the signs of x1 in the two
                                // shifted positions are exchanged.
                                x2 = getX2_(R180, L, moveY * j + boxH - one.y1, derX - one.x1); getX2(x2);
                                x2 = getX2_(R, L180, moveY * j - (boxH - one.y1), derX + one.x1); getX2(x2);
                            }
                            if (one.x2 == -1) one.x2 = 0;
                            res = one.OccupyRate(boxW, boxH);
                            if (res < 100)
                            {

                                // After scoring, y1 is stored as 2*boxH - y1. For example, with
                                // boxH = 50 and y1 = 30, the stored value is 70. Only schemes
                                // under 100 can become the best here.
                                one.y1 = 2 * boxH - one.y1;
                                one = one.RoundIt(2);
                                R180_结果集.Add(one);
                                if (R180_结果集.Count >= 10)
                                {
                                    R180_结果集.Sort((a, b) => a.OccupyRate(boxW, boxH).CompareTo(b.OccupyRate(boxW, boxH)));
                                    R180_结果集.RemoveRange(3, R180_结果集.Count - 3);
                                }
                                if (res <= preCent)
                                {
                                    preCent = res;

                                    R180_最佳结果.ReadInfo(one.ToString());
                                }
                            }
                            goProgress(1);
                        }

                        if (R180_结果集.Count > 3)
                        {
                            R180_结果集.Sort((a, b) => a.OccupyRate(boxW, boxH).CompareTo(b.OccupyRate(boxW, boxH)));
                            R180_结果集.RemoveRange(3, R180_结果集.Count - 3);
                        }
                        if (ShowR180_ != null) ShowR180_();
                    }
                    catch
                    {
                    }
                    if (IsRunning)
                        Console.WriteLine("--> R180_完成了！ 用时" + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                }),

            };
            // Parallel.Invoke runs the three branches concurrently and returns only after all of
            // them end. That is why TimeEnd, the IsRunning reset and the final progress value come
            // after it.
            Action threadAction = () =>
            {
                System.Threading.Tasks.Parallel.Invoke(acts);
                TimeEnd = DateTime.Now;
                if (IsRunning)
                {
                    Console.WriteLine("--> 所有任务都完成了！ 总用时" + (int)(DateTime.Now - TimeStart).TotalMilliseconds);
                    IsRunning = false;
                }
                // The bar is set to allNum at the end, even if cancellation or the same-shape
                // shortcut left the counter short.
                if (RefreshProgress != null)
                    RefreshProgress(allNum);
            };
            threadAction.RunWithThread();
        }

        /// <summary>
        /// RefreshProgress gets the running total of steps, and SetProgressMaximum gets allNum once
        /// per run. Both are called from worker threads.
        /// </summary>
        public Action<int> RefreshProgress = null;
        public Action<int> SetProgressMaximum = null;
        /// <summary>
        /// Receives the left, right, top and bottom segment counts and the two bounding points. The
        /// returned list is indexed as box width, box height, x limit, y limit, U, V, 保险值, E and
        /// E2.
        /// </summary>
        public Func<int, int, int, int, PointF, PointF, List<double>> ConnectWCF = null;
    }
}
