/*
 * Implements a PictureBox-based drawing canvas: the constructor wires resize, mouse and paint
 * handlers and builds a Rulers helper whose callbacks snap to the current attract point and mirror
 * ruler points into _targetPoints. Holding the middle button pans the view, moving _middleP by the
 * screen drag divided by _zoom. During the pan, points stored for most tools go through
 * NotZoomPoint before _middleP changes and through ZoomPoint after it. Releasing the middle button
 * commits the pan and sets target-point catching up again for the active tool, while releasing the
 * left button ends numeric target-point input. The optional MouseUpRun hook runs after every
 * release.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.Connect2WCF;

#endregion

namespace Belvotra.PackMage.Design {
	public partial class PicDesign : PictureBox {
		/// <summary>
		/// Each of the forty-seven message providers starts as null, so any caller must check for
		/// null before invoking one.
		/// </summary>
		public Func<string> fmsg1=null;
		public Func<string> fmsg2=null;
		public Func<string> fmsg3=null;
		public Func<string> fmsg4=null;
		public Func<string> fmsg5=null;
		public Func<string> fmsg6=null;
		public Func<string> fmsg7=null;
		public Func<string> fmsg8=null;
		public Func<string> fmsg9=null;
		public Func<string> fmsg10=null;
		public Func<string> fmsg11=null;
		public Func<string> fmsg12=null;
		public Func<string> fmsg13=null;
		public Func<string> fmsg14=null;
		public Func<string> fmsg15=null;
		public Func<string> fmsg16=null;
		public Func<string> fmsg17=null;
		public Func<string> fmsg18=null;
		public Func<string> fmsg19=null;
		public Func<string> fmsg20=null;
		public Func<string> fmsg21=null;
		public Func<string> fmsg22=null;
		public Func<string> fmsg23=null;
		public Func<string> fmsg24=null;
		public Func<string> fmsg25=null;
		public Func<string> fmsg26=null;
		public Func<string> fmsg27=null;
		public Func<string> fmsg28=null;
		public Func<string> fmsg29=null;
		public Func<string> fmsg30=null;
		public Func<string> fmsg31=null;
		public Func<string> fmsg32=null;
		public Func<string> fmsg33=null;
		public Func<string> fmsg34=null;
		public Func<string> fmsg35=null;
		public Func<string> fmsg36=null;
		public Func<string> fmsg37=null;
		public Func<string> fmsg38=null;
		public Func<string> fmsg39=null;
		public Func<string> fmsg40=null;
		public Func<string> fmsg41=null;
		public Func<string> fmsg42=null;
		public Func<string> fmsg43=null;
		public Func<string> fmsg44=null;
		public Func<string> fmsg45=null;
		public Func<string> fmsg46=null;
		public Func<string> fmsg47=null;
	
        /// <summary>
        /// These attract points start with IsEmpty set, and the middle-drag pan converts only the
        /// ones that are not empty.
        /// </summary>
        private AttractPoint _ctp = new AttractPoint() { IsEmpty = true };
		private AttractPoint _stp = new AttractPoint() { IsEmpty = true };
		private AttractPoint _edp = new AttractPoint() { IsEmpty = true };
		private float _arcR = 1.0F;
		private bool _isLargeArc = false;
		/// <summary>
		/// Offset added to the position passed to ShowPoint while _ViewZwBoxOrgPoint is set.
		/// </summary>
		public PointF _ToOrg = PointF.Empty;

		private AttractPoint _tstp = new AttractPoint() { IsEmpty = true };
		private AttractPoint _tedp = new AttractPoint() { IsEmpty = true };	
		/// <summary>
		/// Screen points of the middle-button drag: _mStp is fixed on press, _mEdp follows the
		/// mouse, and both are reset to PointF.Empty on release.
		/// </summary>
		private PointF _mStp = PointF.Empty;
		private PointF _mEdp = PointF.Empty;
		
		private int _name = 0;
		private float _band = 5.0F;
		public int _zoomer = 100;
		/// <summary>
		/// Divisor for panning, so a 100 px drag at a zoom of 2.0 moves _middleP by 50 units.
		/// </summary>
		private float _zoom = 1.0F;
		/// <summary>
		/// _middleP is the live pan offset, and _tMiddleP holds its value from the last
		/// middle-button release, which is the base each drag adds to.
		/// </summary>
		private PointF _middleP = PointF.Empty;
		private PointF _tMiddleP = PointF.Empty;
		/// <summary>
		/// Recomputed on every resize with integer division, so a width of 801 gives X = 400.
		/// </summary>
		public PointF _centerP = PointF.Empty;
		private PointF _mouseP = PointF.Empty;
		private int _targetAmount = 7;
		private bool _isF8 = false;
		private bool _isCtrl = false;
		private bool _isShift = false;
		private bool _isSpace = false;
		private bool _isLine = false;
		private bool _isArc = false;
		private bool _isCreate = false;
		private bool _isMove = false;
		/// <summary>
		/// Set while a target point is being entered numerically; a left release clears it, blanks
		/// the length and angle boxes and restores EnterLength and EnterAngle from the saved
		/// TEnterLength and TEnterAngle.
		/// </summary>
		private bool _isTargetPointInput = false;
		private bool _isAdd = false;
		private bool _isDelete = false;
		public bool _isGoEventEsc = false;
		public bool TxtLengthEditIng = false;
		public bool TxtAngleEditIng = false;

		private string _pw = "";
		private bool _isPW = false;
		/// <summary>
		/// The current tool decides whether the pan converts stored points and how catching is set
		/// up again on middle release.
		/// </summary>
		private DesignTool _tool = DesignTool.Control;
		/// <summary>
		/// Both ruler catch callbacks return this point through ZoomPoint, or PointF.Empty when it
		/// is empty.
		/// </summary>
		private AttractPoint _attractP = new AttractPoint() { IsEmpty = true };

		private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>();
		private List<int> _pickedList = new List<int>();
		private PointF[] _pickedSize = new PointF[] { };
		private List<int> _tPickedList = new List<int>();
		private List<CutStruct> _cutList = new List<CutStruct>();
		private List<Parts> _copyList = new List<Parts>();
		private int _pasteTimes = 0;
		private List<OpsCAD> _undo = new List<OpsCAD>();
		private List<OpsCAD> _redo = new List<OpsCAD>();
		/// <summary>
		/// Ruler callback mode 0 adds entries with Kind.Ruler, mode 1 moves them and mode 3 removes
		/// them, matching on Name.
		/// </summary>
		private List<TargetPoint> _targetPoints = new List<TargetPoint>();
		private ConcurrentDictionary<string, ShowCatch> _showCatch = new ConcurrentDictionary<string, ShowCatch>();
		private List<Signs> _signList = new List<Signs>();
		public float SignFontSize = 9.0F;

		#region for InsertPic （上層はPictureBoxなので、テンプレート挿入類のメソッドを作り直す）
		private List<PointF> _viewPoints = new List<PointF>();
		public Dictionary<int, int> TransListR = new Dictionary<int,int>();
		public Color ColorCoordinate = System.Drawing.Color.White;
        public Color ColorDrawSign = System.Drawing.Color.Green;
        public Color ColorSelect = System.Drawing.Color.Yellow;
		public Color ColorCover = System.Drawing.Color.Purple;
		public Color ColorRightHandHelix = System.Drawing.Color.Yellow;
		public Brush ColorString = System.Drawing.Brushes.Yellow;
		public Color ColorSelect2 = System.Drawing.Color.White;
        public Color ColorProcess = System.Drawing.Color.LightBlue;
        public Color ColorCatchPt = System.Drawing.Color.Yellow;
        public Color ColorAuxiliary = System.Drawing.Color.Blue;
		
		public Action<PointF> ShowPoint = null;
		public Action<string, PointF> TxtLength = null;
		public Action<string, PointF> TxtAngle = null;
		public Action<string, PointF> TxtAngleL = null;
        public Action<float> EnterLength = null;
        public Action<double> EnterAngle = null;
		/// <summary>
		/// Saved copies of EnterLength and EnterAngle that the left-button release writes back.
		/// </summary>
		private Action<float> TEnterLength = null;
		private Action<double> TEnterAngle = null;
		public Func<float> GetTxtLength = null;
		public Func<float> GetTxtAngle = null;
		public Action<string> StatusBarVisible = null;
        public Action EnterUp = null;
		public Action<Keys> WhenKeyDown = null;
		public Action<bool> EnableLA = null;
		public Action<int> DeleteLine = null;
		public Action<SurfaceDefine> InputFace = null;
		public Action FaceClear = null;
		public Action FacelistOn = null;
		public Action ViewFaceName = null;
		public Action<string> OutputPartContent = null;
		public Action<List<int>, Dictionary<int, int>> OutputPartSelectList = null;
		private Action _ViewPointExp = null;
		public Func<int, string> BelongTo = null;
		public Func<int, int, string[]> GetZwLineExp = null; //展開画面用に追加
		public Func<int, int, int, string> GetZwExp = null; //展開画面用に追加
		/// <summary>
		/// Invoked at the end of every mouse-up, whatever the button, after Focus and the
		/// per-button handling.
		/// </summary>
		private Action MouseUpRun = null;
		private bool _AllMoveButton = false;
		private bool _ZoomButton = false;
		private bool _RulerButton = false;
		private bool _CtrlButton = false;
		private bool _LineButton = false;
		private bool _CircleButton = false;
		private bool _ArcButton = false;
		private bool _ArcTwoButton = false;
		private bool _ArcThreeButton = false;
		private bool _BezierButton = false;
		private bool _RectButton = false;
		private bool _HalfRectButton = false;
		private bool _SignLongButton = false;
		private bool _SignAngleButton = false;
		private bool _ModifyButton = false;
		private bool _CutButton = false;
		private bool _MakeArcButton = false;
		private bool _MirrorButton = false;
		private bool _ContainButton = false;
		private bool _FoldLineButton = false;	
		private bool _ExtendButton = false;
		private bool _RotationButton = false;
		private bool _SignTxtButton = false;
		private bool _PickFaceButton = false;
		private bool _ViewZwBoxOrgPoint = false;
		private bool _ViewArrow = false;

		Rulers ruler = new Rulers();
		private bool _drawRulerLine = true;
		private PointF _tmovP = PointF.Empty;
		private PointF _cmovP = PointF.Empty;
		private int[] _sac = new int[] { -1, -1 };
		private double _dct = 0;
		private PointF _dcp = new PointF();
		private TargetPoint _tgp = new TargetPoint();
		private int _plkIdx = -1;
		private bool _isMirrorCreate = true;
		private float _tagl = 0.0F;

		private Dictionary<int, PLine> _plines = new Dictionary<int, PLine>();
		private Dictionary<int, PDot> _pdots = new Dictionary<int, PDot>();
		private Dictionary<int, PDot> _pdotsSave = new Dictionary<int, PDot>();

		List<int> _linesOutside = new List<int>();
		List<int> _linesGot = new List<int>();
		List<int> _linesMinface = new List<int>();
		List<int> _linesMinPick = new List<int>();

		List<PMinFace> _Minfaces = new List<PMinFace>();
		Dictionary<int, PFace> _FacesHadGot = new Dictionary<int, PFace>();
		private int _stPt = 0;

		private List<Parts> _shortLineList = new List<Parts>();
		private List<int> _resID = new List<int>();
		private int _getLinesOutsideCount = 0;
		public bool StopDelete = false;
		private Action<Graphics> PaintBezierP = null;
		public Action InputContain = null;
		public Action<PointF, PointF> InputFoldLine = null;
		public Action<string> InputBase = null;
		public Func<bool> CanMinface3D = null;
		private SFoldLine _foldLine = new SFoldLine();
		private List<int> _coverList = new List<int>();
		private List<FaceName> _faceName = new List<FaceName>();
		#endregion

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Event handlers are attached before the ruler is built, so the control reacts to mouse
		/// input as soon as construction ends.
		/// </summary>
		public PicDesign() {
			InitializeComponent();
			this.SizeChanged += new EventHandler(PicDesign_SizeChanged);
			this.MouseMove += new MouseEventHandler(PicDesign_MouseMove);
			this.MouseDown += new MouseEventHandler(PicDesign_MouseDown);
			this.MouseUp += new MouseEventHandler(PicDesign_MouseUp);
			this.Paint += new PaintEventHandler(PicDesign_Paint);

			// Replaces the field's parameterless Rulers with one bound to this control, which the
			// callbacks below configure.
			ruler = new Rulers(this);
			ruler.outsideMouseEventControl = null;
			// Both catch callbacks ignore their arguments and snap only to the current _attractP.
			ruler.hCatchLineDlg = (f, p1, p2) => {
				return _attractP.IsEmpty ? PointF.Empty : ZoomPoint(_attractP.Pt);
			};
			ruler.vCatchLineDlg = (f, p1, p2) => {
				return _attractP.IsEmpty ? PointF.Empty : ZoomPoint(_attractP.Pt);
			};
            // Mode 0 appends a start-point entry. Mode 1 updates the first ruler entry with the
            // same Name. Mode 3 removes the first matching entry, and any other mode does nothing.
            ruler.RulerAttractPoint = (idx, mode, type, p) => {
                switch (mode) {
                    case 0:
                        _targetPoints.Add(new TargetPoint(idx, type, p, PointPosKind.StartPoint, Kind.Ruler));
                        break;
                    case 1:
                        for (int i = 0; i < _targetPoints.Count; i++) {
                            if (_targetPoints[i].Name == idx && _targetPoints[i].LineKind == Kind.Ruler) {
                                // The entry is read, changed and written back, so the new Pt is
                                // stored even if TargetPoint is a value type.
                                TargetPoint tgp = _targetPoints[i];
                                tgp.Pt = p;
                                _targetPoints[i] = tgp;
                                break;
                            }
                        }
                        break;
                    case 3:
                        _targetPoints.Remove(_targetPoints.Where(x => x.Name == idx && x.LineKind == Kind.Ruler).FirstOrDefault());
                        break;
                }
            };
			// Ruler labels are formatted through Units.FormatUnit.
			ruler.FormatUnit = (f) => Units.FormatUnit(f);
		}


		private void PicDesign_SizeChanged(object sender, EventArgs e) {
			// Invalidate forces a repaint against the new center.
			_centerP = new PointF(this.Width / 2, this.Height / 2);
			this.Invalidate();
		}

		private void PicDesign_MouseMove(object sender, MouseEventArgs e) {
			_mouseP = e.Location;
			if (ShowPoint != null) {
				// The reported position is shifted by _ToOrg; for example, an unzoomed point
				// (10,20) with _ToOrg (5,-5) is shown as (15,15).
				if (_ViewZwBoxOrgPoint) {
					PointF p = NotZoomPoint(_mouseP);
					ShowPoint(new PointF(p.X + _ToOrg.X, p.Y + _ToOrg.Y));
				} else ShowPoint(NotZoomPoint(_mouseP));
			}
			switch (e.Button) {
				case System.Windows.Forms.MouseButtons.Middle: {
					PointF cb_stp = PointF.Empty;
					PointF cb_ctp = PointF.Empty;
					PointF cb_edp = PointF.Empty;
					PointF cb_tstp = PointF.Empty;
					PointF cb_tedp = PointF.Empty;
					// For tools whose flag bits are not all within this group, the stored points
					// are first taken out of screen space so they can be recomputed after the pan.
					if (!(DesignTool.Ruler |
						  DesignTool.Cut |
						  DesignTool.AngleSign |
						  DesignTool.MakeArc |
						  DesignTool.Contain |
						  DesignTool.Extend).HasFlag(_tool)) {
						if (!_stp.IsEmpty) cb_stp = NotZoomPoint(_stp);
						if (!_ctp.IsEmpty) cb_ctp = NotZoomPoint(_ctp);
						if (!_edp.IsEmpty) cb_edp = NotZoomPoint(_edp);
						if (!_tstp.IsEmpty) cb_tstp = NotZoomPoint(_tstp);
						if (!_tedp.IsEmpty) cb_tedp = NotZoomPoint(_tedp);
					}
					// The pan is measured from the press point, not from the previous move, so
					// _middleP = _tMiddleP + (_mEdp - _mStp) / _zoom with no drift between moves.
					_mEdp = e.Location;
					_middleP.X = _tMiddleP.X + (_mEdp.X - _mStp.X) / _zoom;
					_middleP.Y = _tMiddleP.Y + (_mEdp.Y - _mStp.Y) / _zoom;
					if (!(DesignTool.Ruler |
						  DesignTool.Cut |
						  DesignTool.AngleSign |
						  DesignTool.MakeArc |
						  DesignTool.Contain |
						  DesignTool.Extend).HasFlag(_tool)) {
						// Converting back after _middleP changes keeps these points fixed on the
						// drawing while the view slides.
						if (!_stp.IsEmpty) _stp = ZoomPoint(cb_stp);
						if (!_ctp.IsEmpty) _ctp = ZoomPoint(cb_ctp);
						if (!_edp.IsEmpty) _edp = ZoomPoint(cb_edp);
						if (!_tstp.IsEmpty) _tstp = ZoomPoint(cb_tstp);
						if (!_tedp.IsEmpty) _tedp = ZoomPoint(cb_tedp);
					}
					// Repaints on every move of the middle-button drag.
					this.Invalidate();
				}
				break;
			}
		}

		/// <summary>
		/// A middle press records the drag origin and calls SubCatchTargetPointEvent; a right press
		/// calls ResetZoom.
		/// </summary>
		private void PicDesign_MouseDown(object sender, MouseEventArgs e) {
			switch (e.Button) {
				case System.Windows.Forms.MouseButtons.Middle:
					_mStp = _mEdp = e.Location;
					SubCatchTargetPointEvent();
                    break;
				case System.Windows.Forms.MouseButtons.Right:
					ResetZoom();        
					break;
			}
		}

		/// <summary>
		/// Focus is taken first so that later key handling reaches this control.
		/// </summary>
		private void PicDesign_MouseUp(object sender, MouseEventArgs e) {
			Focus();
			switch (e.Button) {
				case System.Windows.Forms.MouseButtons.Left:
					// Only a left release while numeric input is active restores the saved Enter
					// callbacks; other left releases change nothing here.
					if (_isTargetPointInput) {
						_isTargetPointInput = false;
						if (TxtLength != null) TxtLength("", PointF.Empty);
						if (TxtAngle != null) TxtAngle("", PointF.Empty);
						EnterLength = TEnterLength;
						EnterAngle = TEnterAngle;
					}
					break;
				case System.Windows.Forms.MouseButtons.Middle:
					// Commits the pan so the next drag starts from the current offset.
					_tMiddleP = _middleP;
					_mStp = _mEdp = PointF.Empty;
					// Tools in the first group use CatchTargetPointEvent, and tools in the second
					// group attach the catch handlers directly; any other tool gets neither.
					switch (_tool) {
						case DesignTool.Control:
						case DesignTool.Line:
						case DesignTool.Arc:
						case DesignTool.ArcTwo:
						case DesignTool.ArcThree:
						case DesignTool.Sign:
						case DesignTool.Modify:
						case DesignTool.Mirror:
						case DesignTool.FoldLine:
						case DesignTool.Circle:
						case DesignTool.Rect:
						case DesignTool.HalfRect:
						case DesignTool.Ruler:
							CatchTargetPointEvent();
							break;
						case DesignTool.AngleSign:
						case DesignTool.Cut:
						case DesignTool.MakeArc:
						case DesignTool.Contain:
						case DesignTool.Extend:
							// Removing each handler before adding it keeps one subscription, even
							// after several middle releases with the same tool.
							this.MouseMove -= new MouseEventHandler(Catch_MouseMove);
							this.MouseMove += new MouseEventHandler(Catch_MouseMove);
							this.Paint -= new PaintEventHandler(CatchTargetPoint_Paint);
							this.Paint += new PaintEventHandler(CatchTargetPoint_Paint);
							break;
					}
					break;
			}
			// Runs after the button-specific work, so the hook sees the committed pan and the
			// restored callbacks.
			if (MouseUpRun != null) MouseUpRun();
		}
	}
}
