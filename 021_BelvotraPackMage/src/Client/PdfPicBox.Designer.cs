using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// 重做
        /// </summary>
        public void Redo()
        {
            if (!((DesignTool)29965554).HasFlag(_tool)) return;
            if (_redo.Count < 1) return;
            _showCatch.Clear();
            _pickedList.Clear();
            Int32 len = _redo.Count - 1;
            Double sign = _redo[len].Sign;
            while (len >= 0)
            {
                if (_redo[len].Sign != sign)
                    break;
                switch (_redo[len].Operation)
                {
                    case EOperationCAD.MovePoints:
                        Parts parts = Parts.MovePoint(_partsList[_redo[len].Name], _redo[len].startPt, _redo[len].endPt);
                        _partsList[_redo[len].Name] = parts;
                        _undo.Add(new OpsCAD(_redo[len].Name, _redo[len].startPt, _redo[len].endPt, _redo[len].Sign));
                        _redo.RemoveAt(len);
                        break;
                    case EOperationCAD.Add:
                        _partsList.Add(_redo[len].Name, _redo[len].Part.NewParts());
                        _undo.Add(new OpsCAD(EOperationCAD.Add, _redo[len].Part.NewParts(), _redo[len].Sign));
                        _redo.RemoveAt(len);
                        break;
                    case EOperationCAD.Del:
                        _partsList.Remove(_redo[len].Name);
                        _undo.Add(new OpsCAD(EOperationCAD.Del, _redo[len].Part.NewParts(), _redo[len].Sign));
                        _redo.RemoveAt(len);
                        break;
                    case EOperationCAD.Change:
                        _undo.Add(new OpsCAD(EOperationCAD.Change, _partsList[_redo[len].Name].NewParts(), _redo[len].Sign));
                        _partsList[_redo[len].Name] = _redo[len].Part.NewParts();
                        _redo.RemoveAt(len);
                        break;
                }
                len--;
            }
            Invalidate();
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            if (_isMove) return;//移动标签
            if (!_CtrlButton) return;
            foreach (KeyValuePair<Int32, Parts> item in _partsList)
            {
                if (_pickedList.Contains(item.Key)) continue;
                _pickedList.Add(item.Key);
            }
            Invalidate();
        }
        /// <summary>
        /// 标签零件的个数
        /// </summary>
        public Int32 PatrsCount()
        {
            return _partsList.Count;
        }
        /// <summary>
        /// 标签的数据
        /// </summary>
        public String OutPut(out Dictionary<Int32, Int32> trans)
        {
            return Parts.OutPut(_partsList, _ToOrg, out trans);
        }
        /// <summary>
        /// 输出内容
        /// </summary>
        public String OutPutSign()
        {
            return Signs.OutPut(_signList, _ToOrg);
        }
        /// <summary>
        /// 清除标签的所有信息
        /// </summary>
        public void CLaerAll()
        {
            _targetPoints.Clear();
            _pickedList.Clear();
            _partsList.Clear();
            _undo.Clear();
            _redo.Clear();
            _signList.Clear();
        }
        /// <summary>
        /// 加入标签零件
        /// </summary>
        public Int32 AddParts(Parts ps, Double dt = 0)
        {
            Int32 i = _name++;
            ps.ID = i;
            _partsList.Add(i, ps);
            _undo.Add(new OpsCAD(EOperationCAD.Add, ps.NewParts(), dt));
            _redo.Clear();
            return i;
        }
        /// <summary>
        /// 加入标注
        /// </summary>
        public void AddSigns(Signs ss)
        {
            Int32 i = _name++;
            ss.Name = i;
            _signList.Add(ss);
        }
        /// <summary>
        /// 整体移动设计
        /// </summary>
        private void MoveSheetDesign(PointF forChange,Single zoom)
        {
            Dictionary<Int32, Parts> ps = new Dictionary<Int32, Parts>();
            foreach (KeyValuePair<Int32, Parts> item in _partsList)
            {
                Parts tp = Parts.MovePoint(item.Value, forChange.X / zoom, forChange.Y / zoom);
                ps.Add(tp.ID, tp);
            }
            _partsList.Clear();
            _partsList = ps;
            for (Int32 i = 0; i < _signList.Count; i++)
            {
                _signList[i] = Signs.MoveSign(_signList[i], forChange.X / zoom, forChange.Y / zoom);
            }
        }
        /// <summary>
        ///整体移动 
        /// </summary>
        /// <param name="np">增加的尺寸偏移</param>
        public void MoveZoom(PointF np)
        {
            for (int i = 0; i < _pdfPic.Count; i++)
            {
                switch (_pdfPic[i].Kind)
                {
                    case PdfContains.ExpBox:
                        _pdfPic[i].MoveBox(_centerP, -1);
                        PdfPic temp = _pdfPic[i];
                        temp.Pt = new PointF(temp.Pt.X - _centerP.X, temp.Pt.Y - _centerP.Y);
                        temp.Box.Pt = temp.Pt;
                        _pdfPic[i] = temp;
                        break;
                    case PdfContains.MarkSheet:
                        _pdfPic[i].MoveSheet(_centerP, -1);
                        PdfPic temp2 = _pdfPic[i];
                        temp2.Pt = new PointF(temp2.Pt.X - _centerP.X, temp2.Pt.Y - _centerP.Y);
                        _pdfPic[i] = temp2;
                        break;
                    case PdfContains.Design:
                        _pdfPic[i].MoveDesign(_centerP, -1);
                        PdfPic temp3 = _pdfPic[i];
                        temp3.Pt = new PointF(temp3.Pt.X - _centerP.X, temp3.Pt.Y - _centerP.Y);
                        _pdfPic[i] = temp3;
                       break;
                }
            }
            MoveSheetDesign(_centerP, -1);
            _centerP = np;
            for (int i = 0; i < _pdfPic.Count; i++)
            {
                switch (_pdfPic[i].Kind)
                {
                    case PdfContains.ExpBox:
                        _pdfPic[i].MoveBox(_centerP, 1);
                        PdfPic temp = _pdfPic[i];
                        temp.Pt = new PointF(temp.Pt.X + _centerP.X, temp.Pt.Y + _centerP.Y);
                        temp.Box.Pt = temp.Pt;
                        _pdfPic[i] = temp;
                        break;
                    case PdfContains.MarkSheet:
                        _pdfPic[i].MoveSheet(_centerP, 1);
                        PdfPic temp2 = _pdfPic[i];
                        temp2.Pt = new PointF(temp2.Pt.X + _centerP.X, temp2.Pt.Y + _centerP.Y);
                        _pdfPic[i] = temp2;
                        break;
                    case PdfContains.Design:
                        _pdfPic[i].MoveDesign(_centerP, 1);
                        PdfPic temp3 = _pdfPic[i];
                        temp3.Pt = new PointF(temp3.Pt.X + _centerP.X, temp3.Pt.Y + _centerP.Y);
                        _pdfPic[i] = temp3;
                        break;
                }
            }
            MoveSheetDesign(_centerP, 1);
        }
        /// <summary>
        /// 增加实物图片
        /// </summary>
        public void AddBoxAndSign(ExpBox npBox, List<SignStruct> signs, SignStytle style, bool isDrawSize)
        {
            _pdfPic.Add(new PdfPic(new ExpBox(npBox.Name, npBox.BoxExp, npBox.Pt), signs.ToList(), Width, Height, style,isDrawSize));
        }
        /// <summary>
        /// 增加贴片
        /// </summary>
        public void AddSheet(List<Parts> lines, List<Signs> contents)
        {
            _pdfPic.Insert(0, new PdfPic(lines.ToList(), contents.ToList()));
        }
        /// <summary>
        /// 增加设计模块
        /// </summary>
        public void AddDesign(Dictionary<Int32, Parts> ps, List<Signs> ss)
        {
            _pdfPic.Add(new PdfPic(ps, ss.ToList(), Width, Height));
        }
        /// <summary>
        /// pdf数据转图片
        /// </summary>
        public List<PdfPic> OutputPdfZoomBox(PointF np)
        {
            MoveZoom(np);
            Single dpw = _zoomBox * 25.4f / 96;
            List<PdfPic> pdfPic = new List<PdfPic>();
            for (int i = 0; i < _pdfPic.Count; i++)
            {
                switch (_pdfPic[i].Kind)
                {
                    case PdfContains.ExpBox:
                        List<SignStruct> temp2 = new List<SignStruct>();
                        for (Int32 j = 0; j < _pdfPic[i].Sign.Count; j++)
                        {
                            SignStruct st = _pdfPic[i].Sign[j];
                            st.CoordinateX = dpw * (_pdfPic[i].Sign[j].CoordinateX - _centerP.X) + _centerP.X;
                            st.CoordinateY = dpw * (_pdfPic[i].Sign[j].CoordinateY - _centerP.Y) + _centerP.Y;
                            if (!st.RemarkCode.StartsWith("a"))
                                st.Value = _pdfPic[i].Sign[j].Value * dpw;
                            temp2.Add(st);
                        }
                        ExpBox temp3 = new ExpBox(_pdfPic[i].Box.Name, _pdfPic[i].Box.BoxExp, _pdfPic[i].Pt);
                        temp3.BuildRe(dpw, _centerP, true);
                        if (_pdfPic[i].IsDrawSize)
                        {
                            SignStruct sizeHx = new SignStruct("Width", temp3.Pt.X, temp3.Pt.Y - 30, "x", StaticUnits.FormatUnit(temp3.Width, false), temp3.Width * dpw);
                            sizeHx.CoordinateX = dpw * (sizeHx.CoordinateX - _centerP.X) + _centerP.X;
                            sizeHx.CoordinateY = dpw * (sizeHx.CoordinateY - _centerP.Y) + _centerP.Y;
                            SignStruct sizeHy = new SignStruct("Height", temp3.Pt.X + temp3.Width + 30, temp3.Pt.Y, "y", StaticUnits.FormatUnit(temp3.Height, false), temp3.Height * dpw);
                            sizeHy.CoordinateX = dpw * (sizeHy.CoordinateX - _centerP.X) + _centerP.X;
                            sizeHy.CoordinateY = dpw * (sizeHy.CoordinateY - _centerP.Y) + _centerP.Y;
                            temp2.Add(sizeHx);
                            temp2.Add(sizeHy);
                        }
                        pdfPic.Add(new PdfPic(temp3, temp2, _pdfPic[i].SStyle,_pdfPic[i].IsDrawSize));
                        break;
                    case PdfContains.MarkSheet:
                        break;
                    case PdfContains.Design:
                        Dictionary<Int32, Parts> temp4 = new Dictionary<Int32, Parts>();
                        Int32 count = 0;
                        for (Int32 k = 0; k < _pdfPic[i].PartsList.Count; k++)
                        {
                            if (_pdfPic[i].PartsList[k].PartsKind == Kind.Line && _pdfPic[i].PartsList[k].Attribute == LineAttribute.ArcTearingCable)
                            {
                                List<PointF> tp = ExLineType.ArcTearingCable((PointF)_pdfPic[i].PartsList[k].Stp, (PointF)_pdfPic[i].PartsList[k].Edp);
                                for (Int32 l = 3; l < tp.Count; l += 4)
                                {
                                    temp4.Add(count, new Parts(count, tp[l - 3], tp[l], tp[l - 2], tp[l - 1], LineAttribute.ArcTearingCable).NewParts(dpw, np));
                                    count++;
                                }
                            }
                            else if (_pdfPic[i].PartsList[k].PartsKind == Kind.Line && _pdfPic[i].PartsList[k].Attribute == LineAttribute.AaTearingCable)
                            {
                                List<PointF> tp = ExLineType.AaTearingCable((PointF)_pdfPic[i].PartsList[k].Stp, (PointF)_pdfPic[i].PartsList[k].Edp);
                                for (Int32 l = 3; l < tp.Count; l += 4)
                                {
                                    temp4.Add(count, new Parts(count, tp[l - 3], tp[l], tp[l - 2], tp[l - 1], LineAttribute.AaTearingCable).NewParts(dpw, np));
                                    count++;
                                }
                            }
                            else
                            {
                                temp4.Add(count, _pdfPic[i].PartsList[k].NewParts(dpw, np));
                                count++;
                            }
                        }
                        List<Signs> temp5 = new List<Signs>();
                        for (Int32 j = 0; j < _pdfPic[i].DesignSigns.Count; j++)
                            temp5.Add(_pdfPic[i].DesignSigns[j].NewSigns(dpw, np, 0.26458332F));
                        pdfPic.Add(new PdfPic(temp4, temp5));
                        break;
                }
            }
            if (_partsList.Count > 0 || _signList.Count > 0)
            {
                List<Parts> m = new List<Parts>();
                List<Signs> n = new List<Signs>();
                foreach (KeyValuePair<Int32, Parts> item in _partsList)
                    m.Add(item.Value.NewParts(0.26458332F, np));

                for (Int32 i = 0; i < _signList.Count; i++)
                    n.Add(_signList[i].NewSigns(0.26458332F, np, 1));
				pdfPic.Add(new PdfPic(m, n));
            }
            MoveZoom(new PointF(Width / 2, Height / 2));
            return pdfPic;
        }
		/// <summary>
		/// 改变放大缩小比例
		/// </summary>
		public void ZoomChange(Int32 delta)
		{
			_zoomerBox += delta > 0 ? 3 : -3;
			Single rate = _zoomerBox / 100f * (_zoomerBox / 100f) * (_zoomerBox / 100f);
			if (_zoomerBox <= 0 || rate < 0.01f || _zoomerBox > 1003)
				_zoomerBox -= delta > 0 ? 3 : -3;
			ZoomBox = _zoomerBox / 100f * (_zoomerBox / 100f) * (_zoomerBox / 100f);
			Invalidate();
		}
        /// <summary>
        /// 删除贴片
        /// </summary>
        public void DelSheet()
        {
            if (_catch > -1)
                if (_pdfPic[_catch].Kind == PdfContains.MarkSheet)
                {
                    _pdfPic.RemoveAt(_catch);
                    _catch = -1;
                    Invalidate();
                }
        }
        /// <summary>
        /// 缩放之后的坐标
        /// </summary>
        private PointF ZoomBoxPoint(PointF pt)
        {
            Single x = _zoomBox * PZoom * (pt.X + _mMouseMove.X - _centerP.X) + _centerP.X;
            Single y = _zoomBox * PZoom * (pt.Y + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之后的坐标
        /// </summary>
        private PointF[] ZoomBoxPoint(PointF[] pt)
        {
            if (pt != null)
            {
                PointF[] res = new PointF[pt.Length];
                Single x = 0F;
                Single y = 0F;
                for (Int32 i = 0; i < pt.Length; i++)
                {
                    x = _zoomBox * PZoom * (pt[i].X + _mMouseMove.X - _centerP.X) + _centerP.X;
                    y = _zoomBox * PZoom * (pt[i].Y + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
                    res[i] = new PointF(x, y);
                }
                return res;
            }
            return null;
        }
        /// <summary>
        /// 缩放之后的坐标
        /// </summary>
        private PointF ZoomBoxPoint(Single tx, Single ty)
        {
            Single x = _zoomBox * PZoom * (tx + _mMouseMove.X - _centerP.X) + _centerP.X;
            Single y = _zoomBox * PZoom * (ty + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之前的坐标
        /// </summary>
        private PointF NotZoomBoxPoint(PointF pt)
        {
            Single x = (pt.X - _centerP.X) / (_zoomBox * PZoom) - _mMouseMove.X + _centerP.X;
            Single y = (pt.Y - _centerP.Y) / (_zoomBox * PZoom) - _mMouseMove.Y + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之前的坐标
        /// </summary>
        private PointF[] NotZoomBoxPoint(PointF[] pt)
        {
            if (pt != null)
            {
                PointF[] res = new PointF[pt.Length];
                Single x = 0F;
                Single y = 0F;
                for (Int32 i = 0; i < pt.Length; i++)
                {
                    x = (pt[i].X - _centerP.X) / (_zoomBox * PZoom) - _mMouseMove.X + _centerP.X;
                    y = (pt[i].Y - _centerP.Y) / (_zoomBox * PZoom) - _mMouseMove.Y + _centerP.Y;
                    res[i] = new PointF(x, y);
                }
                return res;
            }
            return null;
        }
        /// <summary>
        /// 缩放之前的坐标
        /// </summary>
        private PointF NotZoomBoxPoint(Single tx, Single ty)
        {
            Single x = (tx - _centerP.X) / (_zoomBox * PZoom) - _mMouseMove.X + _centerP.X;
            Single y = (ty - _centerP.Y) / (_zoomBox * PZoom) - _mMouseMove.Y + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之后的坐标
        /// </summary>
        private PointF ZoomPoint(PointF pt)
        {
            Single x = _zoom * PZoom * (pt.X + _middleP.X - _centerP.X) + _centerP.X;
            Single y = _zoom * PZoom * (pt.Y + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之后的坐标
        /// </summary>
        private PointF[] ZoomPoint(PointF[] pt)
        {
            if (pt != null)
            {
                PointF[] res = new PointF[pt.Length];
                Single x = 0F;
                Single y = 0F;
                for (Int32 i = 0; i < pt.Length; i++)
                {
                    x = _zoom * PZoom * (pt[i].X + _middleP.X - _centerP.X) + _centerP.X;
                    y = _zoom * PZoom * (pt[i].Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                    res[i] = new PointF(x, y);
                }
                return res;
            }
            return null;
        }
        /// <summary>
        /// 缩放之后的坐标
        /// </summary>
        private PointF ZoomPoint(Single tx, Single ty)
        {
            Single x = _zoom * PZoom * (tx + _middleP.X - _centerP.X) + _centerP.X;
            Single y = _zoom * PZoom * (ty + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之前的坐标
        /// </summary>
        private PointF NotZoomPoint(PointF pt)
        {
            Single x = (pt.X - _centerP.X) / (_zoom * PZoom) - _middleP.X + _centerP.X;
            Single y = (pt.Y - _centerP.Y) / (_zoom * PZoom) - _middleP.Y + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 缩放之前的坐标
        /// </summary>
        private PointF[] NotZoomPoint(PointF[] pt)
        {
            if (pt != null)
            {
                PointF[] res = new PointF[pt.Length];
                Single x = 0F;
                Single y = 0F;
                for (Int32 i = 0; i < pt.Length; i++)
                {
                    x = (pt[i].X - _centerP.X) / (_zoom * PZoom) - _middleP.X + _centerP.X;
                    y = (pt[i].Y - _centerP.Y) / (_zoom * PZoom) - _middleP.Y + _centerP.Y;
                    res[i] = new PointF(x, y);
                }
                return res;
            }
            return null;
        }
        /// <summary>
        /// 缩放之前的坐标
        /// </summary>
        private PointF NotZoomPoint(Single tx, Single ty)
        {
            Single x = (tx - _centerP.X) / (_zoom * PZoom) - _middleP.X + _centerP.X;
            Single y = (ty - _centerP.Y) / (_zoom * PZoom) - _middleP.Y + _centerP.Y;
            return new PointF(x, y);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.BackColor = Color.White;
            this.Size = new Size(479, 321);
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
