/*
 * Shows a list of PDF picture items of three kinds (Box, Sheet, Design) and lets the user pick one
 * by hovering and move it by dragging; it also draws shaded margins, signs and line or arc parts
 * over them. The hover pass of the no-button MouseMove sets _catch and _changeMode. MouseDown then
 * arms _isMoveBox, a left-button MouseMove updates _endPos and repaints a ghost of the item, and
 * MouseUp adds the drag offset to the item's position. Tool toggles detach every drawing handler
 * through SubEvent and attach a tool's own set, so the handlers that are live depend on the last
 * toggle.
 */
#region using
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Design;
using System.Drawing.Drawing2D;
using static Belvotra.PackMage.Design.DrawParts;
using Belvotra.PackMage.BaseForDraw;
#endregion
namespace Belvotra.PackMage.Client
{
		/// <summary>
		/// 若使用类所定义好的事件.则使用前请添加对应的事件。使用后再删除
		/// </summary>
	public partial class PdfPicBox : PictureBox
	{
		#region 方框项目
		/// <summary>
		/// Hover reach in screen pixels, kept as set with no clamping.
		/// </summary>
		private float _bandBox = 10;
		/// <summary>
	  /// 快速定位的动作范围
	  /// 以显示大小来定义
	  /// </summary>
	  public float BandBox
		{
			get { return _bandBox; }
			set { _bandBox = value; }
		}

		private float _zoomBox = 1;
		/// <summary>
	  /// 放大倍数
	  /// </summary>
	  public float ZoomBox
		{
			get { return _zoomBox; }
			set
			{
				// Clamped to the range 0.01 to 1000, so 1500 is stored as 1000 and 0 as 0.01. This
				// factor, times PZoom, scales the PDF items.
				if (value >= 1000f)
					_zoomBox = 1000f;
				else if (value <= 0.01f)
					_zoomBox = 0.01f;
				else
					_zoomBox = value;
			}
		}

		private float _PenW = 0.01f;
		public float PenW
		{
			get { return _PenW; }
			set { _PenW = value; }
		}

		private bool _PaintSign = true;
		/// <summary>
		/// 线展开并且涂色的标志
		/// </summary>
		public bool PaintSign
		{
			get { return _PaintSign; }
			set
			{
				// Repaints at once, because DrawBox and DrawDesign take this flag when they draw.
				_PaintSign = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 多少PDF的图示数据
		/// </summary>
		private List<PdfPic> _pdfPic = new List<PdfPic>();

		/// <summary>
		/// Init means nothing is under the cursor. CenterMove means the item at _catch can be
		/// dragged as a whole.
		/// </summary>
		private EnumMousePos _changeMode = EnumMousePos.Init;
		/// <summary>
		/// Index into _pdfPic of the hovered item, or -1 when there is none.
		/// </summary>
		private int _catch = -1;
		/// <summary>
		/// Alpha 100 of 255, so the highlight behind the hovered item lets the item show through.
		/// </summary>
		private Brush _catchBackBrush = new SolidBrush(Color.FromArgb(100, Color.FromArgb(200, 200, 255)));
		/// <summary>
		/// Drag anchor and current point in control pixels. They are cleared again on mouse-up.
		/// </summary>
		private PointF _startPos = PointF.Empty;
		private PointF _endPos = PointF.Empty;
		private bool _isMoveBox = false;
		/// <summary>
		/// Zoom centre in control pixels. It is set to the control's middle on the first resize.
		/// </summary>
		public PointF _centerP = PointF.Empty;
		public int _zoomerBox = 100;
		/// <summary>
		/// Margin widths in unzoomed units for the top, left, bottom and right bands. TLBR_Paint
		/// multiplies them by PZoom.
		/// </summary>
		public float T = 10;
		public float L = 10;
		public float B = 10;
		public float R = 10;
		/// <summary>
		/// Extra scale applied on top of both _zoomBox and _zoom.
		/// </summary>
		public float PZoom = 1;
		/// <summary>
		/// Last mouse location, written by the constructor's MouseMove lambda.
		/// </summary>
		public PointF _mouseP = PointF.Empty;
		public float SignFontSize = 9;

		private void PdfPicBox_SizeChanged(object sender, EventArgs e)
		{
			// An empty centre means the first resize, so it only records the middle. Later resizes
			// re-centre the zoom and repaint.
			if (_centerP.IsEmpty)
			{
				_centerP = new PointF(Width / 2, Height / 2);
			}
			else
			{
				MoveZoom(new PointF(Width / 2, Height / 2));
				Invalidate();
			}
		}
		#endregion

		#region 外部参照动作
		/// <summary>
		/// Snap reach in screen pixels; _zBand turns it into drawing units.
		/// </summary>
		private float _band = 5;
		/// <summary>
		/// 外部参照的动作范围
		/// 以 显示大小来定义
		/// </summary>
		public float Band
		{
			get { return _band; }
			set { _band = value; }
		}

		/// <summary>
		/// 获取动作范围
		/// </summary>
		private float _zBand { get { return _band / (_zoom * PZoom); } }

		public int _zoomer = 100;
		private float _zoom = 1;
		/// <summary>
		/// 放大倍数
		/// </summary>
		public float Zoom
		{
			get { return _zoom; }
			set
			{
				// Same 0.01 to 1000 clamp as ZoomBox, but this factor scales signs and parts, not
				// PDF items.
				if (value >= 1000f)
					_zoom = 1000f;
				else if (value <= 0.01f)
					_zoom = 0.01f;
				else
					_zoom = value;
			}
		}

		private PointF _middleP = PointF.Empty;
		private PointF _tMiddleP = PointF.Empty;

		private int _targetAmount = 7;
		#endregion
		#region 与绘制工具相关
		private DesignTool tool = DesignTool.CtrlPoint;
		private DesignTool _tool
		{
			get { return tool; }
			set { tool = value; }
		}

		/// <summary>
		/// Starts empty, so nothing is snapped before the first catch pass.
		/// </summary>
		private AttractPoint _attractP = new AttractPoint { IsEmpty = true };

		/// <summary>
		/// Line and arc parts by key. Keys found in _pickedList are left out of the plain black
		/// paint pass.
		/// </summary>
		private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>();

		private List<int> _pickedList = new List<int>();
		private List<int> _tPickedList = new List<int>();

		private List<CutStruct> _cutList = new List<CutStruct>();

		private List<Parts> _copyList = new List<Parts>();
		private int _pasteTimes = 0;

		private List<OpsCAD> _undo = new List<OpsCAD>();
		private List<OpsCAD> _redo = new List<OpsCAD>();

		private List<TargetPoint> _targetPoints = new List<TargetPoint>();

		/// <summary>
		/// Concurrent dictionary, which allows adds and removes from more than one thread.
		/// </summary>
		private ConcurrentDictionary<string, ShowCatch> _showCatch = new ConcurrentDictionary<string, ShowCatch>();
		#endregion

		#region 绘制符号(包含排版信息)
		private List<Signs> _signList = new List<Signs>();
		
		public Color ColorDrawSign = Color.Black;
		/// <summary>
		/// 被选中的颜色
		/// </summary>
		public Color ColorSelect = Color.LightBlue;
		/// <summary>
		/// 选中的文字颜色
		/// </summary>
		public Brush ColorString = Brushes.Black;
		/// <summary>
		/// 第2选中的颜色
		/// </summary>
		public Color ColorSelect2 = Color.LightGreen;
		/// <summary>
		/// 生成过程中的颜色
		/// </summary>
		public Color ColorProcess = Color.Gray;
		/// <summary>
		/// 吸附点的颜色
		/// </summary>
		public Color ColorCatchPt = Color.LightBlue;
		public Color ColorAuxiliary = Color.LightSkyBlue;
		#endregion

		#region 快捷菜单


		#region 标注事件
		/// <summary>
		/// 左下角输入框的标注，输出当前状态下的标注内容
		/// </summary>
		public Action<string, PointF> TxtLength = null;
		public Action<string, PointF> TxtAngle = null;
		public Action<string, PointF> TxtAngleL = null;
		/// <summary>
		/// 关联 设定长度的事件
		/// </summary>
		public Action<float> EnterLength = null;
		/// <summary>
		/// 关联 设定角度的事件
		/// </summary>
		public Action<double> EnterAngle = null;
		/// <summary>
		/// 统一回车事件
		/// </summary>
		private Action<float> TEnterLength = null;
		private Action<double> TEnterAngle = null;

		/// <summary>
		/// 获取标注的值，
		/// 同时冻结实际鼠标控制的值。
		/// </summary>
		public Func<float> GetTxtLength = null;

		/// <summary>
		/// 获取角度标注的值
		/// 同时冻结实际鼠标控制的值。
		/// 右上角角度为线CAD坐标系的角度
		/// 左上角为线当前的角度
		/// </summary>
		public Func<float> GetTxtAngle = null;

		/// <summary>
		/// 回车触发的事件
		/// </summary>
		public Action EnterUp = null;
		/// <summary>
		/// F8 CTRL SHIFT 相关的事件
		/// </summary>
		public Action<Keys> WhenKeyDown = null;
		#endregion
		#region 与二级菜单的相关属性
		private bool _CtrlButton = false;
		public bool CtrlButton
		{
			get { return _CtrlButton; }
			set
			{
				// The equality guard stops a repeated assignment from running OnEscPart or
				// SubEvent again. Turning the button on picks its tool; turning it off falls back
				// to PackChange and detaches all tool handlers. The four other button properties
				// follow the same pattern.
				if (_CtrlButton == value) return;
				_CtrlButton = value;
				if (_CtrlButton)
				{
					_tool = DesignTool.CtrlPoint;
					OnEscPart();
				}
				else
				{
					_tool = DesignTool.PackChange;
					SubEvent();
				}
			}
		}

		private bool _LineButton = false;
		public bool LineButton
		{
			get { return _LineButton; }
			set
			{
				if (_LineButton == value) return;
				_LineButton = value;
				if (_LineButton)
				{
					_tool = DesignTool.Line;
					OnEscPart();
				}
				else
				{
					_tool = DesignTool.PackChange;
					SubEvent();
				}
			}
		}

		private bool _ArcButton = false;
		public bool ArcButton
		{
			get { return _ArcButton; }
			set
			{
				if (_ArcButton == value) return;
				_ArcButton = value;
				if (_ArcButton)
				{
					_tool = DesignTool.Arc;
					OnEscPart();
				}
				else
				{
					_tool = DesignTool.PackChange;
					SubEvent();
				}
			}
		}

		private bool _SignTxtButton = false;
		public bool SignTxtButton
		{
			get { return _SignTxtButton; }
			set
			{
				if (_SignTxtButton == value) return;
				_SignTxtButton = value;
				if (_SignTxtButton)
				{
					_tool = DesignTool.Txt;
					OnEscPart();
				}
				else
				{
					_tool = DesignTool.PackChange;
					SubEvent();
				}
			}
		}

		private bool _ModifyButton = false;
		public bool ModifyButton
		{
			get { return _ModifyButton; }
			set
			{
				if (_ModifyButton == value) return;
				_ModifyButton = value;
				if (_ModifyButton)
				{
					_tool = DesignTool.Modify;
					OnEscPart();
				}
				else
				{
					_tool = DesignTool.PackChange;
					SubEvent();
				}
			}
		}
		#endregion
		#region 属性设置
		/// <summary>
		/// Flags for the line, arc, create and move steps of the tool currently in use. SubEvent
		/// sets them all to false.
		/// </summary>
		private PointF _tmovP = PointF.Empty;
		private PointF _cmovP = PointF.Empty;
		private bool _isF8 = false;
		public bool IsF8 { get { return _isF8; } set { _isF8 = value; } }

		private bool _isCtrl = false;
		public bool IsCtrl { get { return _isCtrl; } set { _isCtrl = value; Invalidate(); } }
		private bool _isShift = false;
		public bool IsShift { get { return _isShift; } set { _isShift = value; } }
		private bool _isSpace = false;


		private bool _isLine = false;
		private bool _isArc = false;
		private bool _isCreate = false;
		private bool _isMove = false;

		private bool _isTargetPointInput = false;

		private bool _isAdd = false;
		public bool IsAdd
		{
			get { return _isAdd; }
			set { _isAdd = value; }
		}

		private bool _isDelete = false;
		public bool IsDelete
		{
			get { return _isDelete; }
			set { _isDelete = value; }
		}

		public bool _isGoEventEsc = false;
		public bool TxtLengthEditIng = false;
		public bool TxtAngleEditIng = false;

		private bool _isDrawSheet = false;
		public bool IsDrawSheet
		{
			get { return _isDrawSheet; }
			set
			{
				// Guarded like the buttons, so handlers are only swapped when the value actually
				// changes.
				if (_isDrawSheet == value) return;
				_isDrawSheet = value;
				if (_isDrawSheet)
				{
					// Removing before adding keeps Base_MouseUp attached once, even if this branch
					// runs again.
					MouseUp -= Base_MouseUp;
					MouseUp += Base_MouseUp;

					OnEscPart();
					CatchTargetPointEvent();
				}
				else
				{
					// Leaving sheet mode restores the plain pick-and-drag handlers through
					// AddBoxEvent after SubEvent has cleared the tool handlers.
					MouseUp -= Base_MouseUp;
					SubEvent();
					AddBoxEvent();
				}
			}
		}

		/// <summary>
		/// 绘制坐标系的偏移量
		/// </summary>
		public PointF _ToOrg = PointF.Empty;
		#endregion

		#endregion
		#region 绘制事件
		/// <summary>
		/// Centre, start and end of the arc or line being built. SubEvent marks them empty and sets
		/// _arcR back to 1.
		/// </summary>
		private AttractPoint _ctp = new AttractPoint { IsEmpty = true };
		private AttractPoint _stp = new AttractPoint { IsEmpty = true };
		private AttractPoint _edp = new AttractPoint { IsEmpty = true };
		private float _arcR = 1;
		private bool _isLargeArc = false;


		private AttractPoint _tstp = new AttractPoint { IsEmpty = true };
		private AttractPoint _tedp = new AttractPoint { IsEmpty = true };
		private PointF _mStp = PointF.Empty;
		private PointF _mEdp = PointF.Empty;

		private int _name = 0;

		private Design.TargetPoint _tgp = new Design.TargetPoint();
		private int _plkIdx = -1;

		private System.ComponentModel.IContainer components = null;

		#endregion
		public PdfPicBox()
		{
			InitializeComponent();
			// Attached before AddBoxEvent. Handlers run in the order they were added, so _mouseP
			// is already current when PdfPicBox_MouseMove reads it.
			MouseMove += new MouseEventHandler((object obj, MouseEventArgs ne) =>
			{
				_mouseP = ne.Location;
			});
			Paint += PdfPicBox_Paint;
			SizeChanged += PdfPicBox_SizeChanged;
			AddBoxEvent();
		}

		#region 加减移动放大缩小事件
		private void SubBoxEvent()
		{
			// A new delegate for the same instance method is equal to the attached one, so these
			// lines do detach the earlier subscriptions.
			MouseDown -= new MouseEventHandler(PdfPicBox_MouseDown);
			MouseUp -= new MouseEventHandler(PdfPicBox_MouseUp);
			MouseMove -= new MouseEventHandler(PdfPicBox_MouseMove);
		}

		/// <summary>
		/// 移动事件
		/// </summary>
		private void AddBoxEvent()
		{
			// Detaches first, so calling this twice never leaves a handler attached twice.
			SubBoxEvent();
			MouseDown += new MouseEventHandler(PdfPicBox_MouseDown);
			MouseUp += new MouseEventHandler(PdfPicBox_MouseUp);
			MouseMove += new MouseEventHandler(PdfPicBox_MouseMove);
			AddTLBR();
		}

		private void PdfPicBox_MouseDown(object sender, MouseEventArgs e)
		{
			Focus();
			switch (e.Button)
			{
				case MouseButtons.Left:
					// The drag starts at zero length; MouseMove moves _endPos away from _startPos.
					_startPos = _endPos = e.Location;
					switch (_changeMode)
					{
						case EnumMousePos.TopLeft:
						case EnumMousePos.TopRight:
						case EnumMousePos.BottomRight:
						case EnumMousePos.BottomLeft:
						case EnumMousePos.CenterMove:
							// A drag is armed only when the hover pass has already set a catch
							// mode.
							_isMoveBox = true;
							break;
					}
					break;
			}
		}


		/// <summary>
		/// 移动取消选中
		/// </summary>
		private void PdfPicBox_MouseUp(object sender, MouseEventArgs e)
		{
			// Box and Design offsets are divided by _zoomBox * PZoom to turn screen pixels into
			// item units. Example: a drag of (30, -20) at zoom 3 moves Pt by (10, -6.67).
			var zoom = _zoomBox * PZoom;
			switch (e.Button)
			{
				case MouseButtons.Left:
					if (!_isMoveBox) return;
					switch (_pdfPic[_catch].Kind)
					{
						case PdfContains.Box:
							switch (_changeMode)
							{
								case EnumMousePos.CenterMove:
									_pdfPic[_catch].MoveBox(_startPos, _endPos, zoom);
									// The element is read, its Pt is changed, and it is written
									// back into the list. For Box the inner Box.Pt is kept equal
									// to Pt.
									var dBox = _pdfPic[_catch];
									dBox.Pt = new PointF(dBox.Pt.X + (_endPos.X - _startPos.X) / zoom, dBox.Pt.Y + (_endPos.Y - _startPos.Y) / zoom);
									dBox.Box.Pt = dBox.Pt;
									_pdfPic[_catch] = dBox;
									break;
								default:
									break;
							}
							break;
						case PdfContains.Sheet:
							switch (_changeMode)
							{
								case EnumMousePos.CenterMove:
									// A Sheet is scaled only by PZoom, so its offset is divided by
									// PZoom alone.
									_pdfPic[_catch].MoveSheet(_startPos, _endPos, PZoom);
									var dSheet = _pdfPic[_catch];
									dSheet.Pt = new PointF(dSheet.Pt.X + (_endPos.X - _startPos.X) / PZoom, dSheet.Pt.Y + (_endPos.Y - _startPos.Y) / PZoom);
									_pdfPic[_catch] = dSheet;
									break;
								default:
									break;
							}
							break;
						case PdfContains.Design:
							switch (_changeMode)
							{
								case EnumMousePos.CenterMove:
									_pdfPic[_catch].MoveDesign(_startPos, _endPos, zoom);
									var dDesign = _pdfPic[_catch];
									dDesign.Pt = new PointF(dDesign.Pt.X + (_endPos.X - _startPos.X) / zoom, dDesign.Pt.Y + (_endPos.Y - _startPos.Y) / zoom);
									_pdfPic[_catch] = dDesign;
									break;
								default:
									break;
							}
							break;
					}
					// Clearing the positions and the flag ends the drag. The hover pass then
					// chooses the catch again.
					_startPos = _endPos = PointF.Empty;
					_isMoveBox = false;
					break;
			}
		}

		private PointF _mMouseMove = PointF.Empty;
		private void PdfPicBox_MouseMove(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
					if (_changeMode == EnumMousePos.CenterMove)
					{
						// While dragging, only the end point changes. Paint draws the ghost from
						// _startPos to _endPos.
						_endPos = _mouseP;
						Invalidate();
						return;
					}
					break;
				case MouseButtons.None:
					Action catchAction = null;
					// Every item is tested and catchAction is replaced on each hit, so when items
					// overlap the last one in the list wins.
					for (int i = 0; i < _pdfPic.Count; i++)
					{
						switch (_pdfPic[i].Kind)
						{
							case PdfContains.Box:
							case PdfContains.Design:
								if (MouseCatch.CatchBox(_pdfPic[i].Pt.X, _pdfPic[i].Pt.Y, _pdfPic[i].Width, _pdfPic[i].Height, NotZoomBoxPoint(_mouseP)))
								{
									var tc = i;
									catchAction = () =>
									{
										_changeMode = EnumMousePos.CenterMove;
										_catch = tc;
									};
								}
								break;
							case PdfContains.Sheet:
								var zMouseP = PointF.Empty;
								// Maps the mouse back through PZoom around _centerP. Example:
								// mouse (300, 200), centre (200, 150), PZoom 2 gives (250, 175).
								zMouseP.X = (_mouseP.X - _centerP.X) / PZoom + _centerP.X;
								zMouseP.Y = (_mouseP.Y - _centerP.Y) / PZoom + _centerP.Y;
								if (MouseCatch.CatchBox(_pdfPic[i].Pt.X, _pdfPic[i].Pt.Y, _pdfPic[i].Width, _pdfPic[i].Height, zMouseP))
								{
									var tc = i;
									catchAction = () =>
									{
										_changeMode = EnumMousePos.CenterMove;
										_catch = tc;
									};
								}
								break;
						}
					}
					if (catchAction != null)
						catchAction();
					else
					{
						// No hit clears both the mode and the index, so Paint draws no highlight.
						_changeMode = EnumMousePos.Init;
						_catch = -1;
					}

					// This handler only ever sets Init or CenterMove. The corner and edge cases
					// take effect only if _changeMode is set some other way.
					switch (_changeMode)
					{
						case EnumMousePos.TopLeft:
							Cursor = Cursors.SizeNWSE;
							break;
						case EnumMousePos.TopRight:
							Cursor = Cursors.SizeNESW;
							break;
						case EnumMousePos.BottomRight:
							Cursor = Cursors.SizeNESW;
							break;
						case EnumMousePos.BottomLeft:
							Cursor = Cursors.SizeNWSE;
							break;
						case EnumMousePos.CenterMove:
							Cursor = Cursors.SizeAll;
							break;
						case EnumMousePos.Top:
						case EnumMousePos.Bottom:
						case EnumMousePos.Left:
						case EnumMousePos.Right:
							break;
						default:
							Cursor = Cursors.Default;
							_catch = -1;
							break;
					}
					break;
			}
			Invalidate();
		}


		#endregion

		#region 绘制邻边
		private void AddTLBR()
		{
			Paint -= new PaintEventHandler(TLBR_Paint);
			Paint += new PaintEventHandler(TLBR_Paint);
		}

		private void TLBR_Paint(object sender, PaintEventArgs e)
		{
			// The bands start at -10 and are 10 wider than their zoomed size, so their outer edges
			// lie off-screen and only T, L, B or R times PZoom shows. Example: T 10 at PZoom 2
			// shows 20 pixels at the top.
			int a = Width - 2;
			int b = Height - 2;
			//填充透明颜色
			SolidBrush ss = new SolidBrush(Color.FromArgb(144, 144, 144, 144));
			e.Graphics.FillRectangle(ss, new RectangleF(-10, -10, a + 20, T * PZoom + 10));
			e.Graphics.FillRectangle(ss, new RectangleF(-10, -10, L * PZoom + 10, b + 20));
			e.Graphics.FillRectangle(ss, new RectangleF(-10, b - B * PZoom, a + 20, B * PZoom + 10));
			e.Graphics.FillRectangle(ss, new RectangleF(a - R * PZoom, -10, R * PZoom + 10, b + 20));
		}

		#endregion
		public void DrawThis(Graphics g, PointF centerP)
		{
			//Set zoom
			MoveZoom(centerP);

			// Uses _zoomBox without PZoom. Sheets are drawn at scale 1.
			float zoom = _zoomBox;

			Font font = new Font("宋体", SignFontSize);
			for (int i = 0; i < _pdfPic.Count; i++)
			{
				switch (_pdfPic[i].Kind)
				{
					case PdfContains.Box:
						_pdfPic[i].DrawBox(font, g, zoom, _mMouseMove, centerP, PaintSign);
						break;
					case PdfContains.Sheet:
						_pdfPic[i].DrawSheet(font, g, 1, _mMouseMove, centerP);
						break;
					case PdfContains.Design:
						_pdfPic[i].DrawDesign(font, g, zoom, _mMouseMove, centerP, PaintSign, PZoom);
						break;
				}
			}

			//Reset zoom
			MoveZoom(new PointF(this.Width / 2, this.Height / 2));
		}

		#region 绘制查看
		private void PdfPicBox_Paint(object sender, PaintEventArgs e)
		{
			var zoom = _zoomBox * PZoom;
			var font = new Font("Tahoma", SignFontSize * PZoom);
			e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
			// The caught item is drawn first, as a moving ghost or with a highlight behind it. The
			// main loop then skips it, so the other items are drawn on top of it.
			if (_catch > -1)
			{
				if (_isMoveBox)
				{
					switch (_pdfPic[_catch].Kind)
					{
						case PdfContains.Box:
							switch (_changeMode)
							{
								case EnumMousePos.CenterMove:
									_pdfPic[_catch].DrawBoxMove(font, e.Graphics, zoom, _mMouseMove, _centerP, _startPos, _endPos, PaintSign);
									break;
							}
							break;
						case PdfContains.Sheet:
							break;
						case PdfContains.Design:
							switch (_changeMode)
							{
								case EnumMousePos.CenterMove:
									// Design ghosts get an empty mouse point, while Box ghosts get
									// _mMouseMove.
									_pdfPic[_catch].DrawDesignMove(font, e.Graphics, zoom, PointF.Empty, _centerP, _startPos, _endPos, PaintSign, PZoom);
									break;
							}
							break;
					}
				}
				else
				{
					switch (_pdfPic[_catch].Kind)
					{
						case PdfContains.Box:
							var rBox = ZoomBoxPoint(_pdfPic[_catch].Pt);
							e.Graphics.FillRectangle(_catchBackBrush, rBox.X, rBox.Y, _pdfPic[_catch].Width * zoom, _pdfPic[_catch].Height * zoom);
							_pdfPic[_catch].DrawBox(font, e.Graphics, zoom, _mMouseMove, _centerP, PaintSign);
							break;
						case PdfContains.Sheet:
							break;
						case PdfContains.Design:
							var rDesign = ZoomBoxPoint(_pdfPic[_catch].Pt);
							e.Graphics.FillRectangle(_catchBackBrush, rDesign.X, rDesign.Y, _pdfPic[_catch].Width * zoom, _pdfPic[_catch].Height * zoom);
							_pdfPic[_catch].DrawDesign(font, e.Graphics, zoom, _mMouseMove, _centerP, PaintSign, PZoom);
							break;
					}
				}
			}

			for (int i = 0; i < _pdfPic.Count; i++)
			{
				if (i == _catch) continue;
				switch (_pdfPic[i].Kind)
				{
					case PdfContains.Box:
						_pdfPic[i].DrawBox(font, e.Graphics, zoom, _mMouseMove, _centerP, PaintSign);
						break;
					// Sheets are not painted here; DrawThis draws them.
					case PdfContains.Sheet:
						break;
					case PdfContains.Design:
						_pdfPic[i].DrawDesign(font, e.Graphics, zoom, _mMouseMove, _centerP, PaintSign, PZoom);
						break;
				}
			}

			for (int i = 0; i < _signList.Count; i++)
			{
				var s = _signList[i];
				// Unpacked signs use ColorDrawSign. Packed signs use ColorSelect and are hidden
				// while the Txt tool is active. The rectangle each draw returns is written back
				// into _signList.
				if (!_signList[i].IsPacked)
					s.RectF = _signList[i].DrawSign(e.Graphics, ColorDrawSign, _zoom * PZoom, _middleP, _centerP, font, 1f);
				else if (_tool == DesignTool.Txt) continue;
				else
					s.RectF = _signList[i].DrawSign(e.Graphics, ColorSelect, _zoom * PZoom, _middleP, _centerP, font, 1f);
				_signList[i] = s;
			}

			foreach (var pp in _partsList)
			{
				// Picked parts are skipped here; only lines and arcs are drawn, in black, through
				// ZoomPoint.
				if (_pickedList.Contains(pp.Key)) continue;
				switch (pp.Value.PartsKind)
				{
					case Kind.Line:
						var t = pp.Value;
						DrawLine(e.Graphics, t, Color.Black, (p) => ZoomPoint(p));
						break;
					case Kind.Arc:
						var a = pp.Value;
						DrawArc(e.Graphics, a, Color.Black, _zoom * PZoom, (p) => ZoomPoint(p));
						break;
				}
			}
		}
		#endregion

		#region 切换绘制事件
		/// <summary>
		/// Resets the drawing state and detaches every tool, box and catch handler. It leaves _tool
		/// alone, so callers set it before or after.
		/// </summary>
		private void SubEvent()
		{
			Cursor = Cursors.Default;
			_isLine = false;
			_isArc = false;
			_isCreate = false;
			_isMove = false;
			_isTargetPointInput = false;
			_tedp.IsEmpty = true;
			_tstp.IsEmpty = true;
			_stp.IsEmpty = true;
			_ctp.IsEmpty = true;
			_edp.IsEmpty = true;
			_arcR = 1;
			// Empty text clears the length and angle labels shown for the last tool.
			if (TxtLength != null) TxtLength("", PointF.Empty);
			if (TxtAngle != null) TxtAngle("", PointF.Empty);
			EnterLength = null;
			EnterAngle = null;
			EnterUp = null;
			WhenKeyDown = null;
			Invalidate();
			SubBoxEvent();
			SubCatchTargetPointEvent();

			MouseDown -= Line_MouseDown;
			MouseMove -= Line_MouseMove;
			Paint -= Line_Paint;

			MouseDown -= Crtl_MouseDown;
			MouseMove -= Ctrl_MouseMove;
			MouseUp -= Crtl_MouseUp;
			MouseLeave -= Ctrl_MouseLeave;
			Paint -= Ctrl_Paint;

			MouseDown -= Arc_MouseDown;
			MouseMove -= Arc_MouseMove;
			MouseDown -= ArcChildEvent_MouseDown;
			MouseMove -= ArcChildEvent_MouseMove;
			MouseMove -= ArcAngle_MouseMove;
			MouseMove -= ArcLength_MouseMove;
			Paint -= ArcAngle_Paint;
			Paint -= ArcLength_Paint;
			Paint -= Arc_Paint;
			Paint -= InputTargetPoint_Paint;

			MouseDown -= SignTxt_MouseDown;
			MouseMove -= SignTxt_MouseMove;
			MouseUp -= SignTxt_MouseUp;
			Paint -= SignTxt_Paint;

			MouseDown -= Modify_MouseDown;
			MouseMove -= Modify_MouseMove;
			Paint -= Modify_Paint;
		}

		private void SubCatchTargetPointEvent()
		{
			MouseMove -= Catch_MouseMove;
			MouseMove -= CatchTargetPoint_MouseMove;
			Paint -= CatchTargetPoint_Paint;
		}

		private void LineEvent()
		{
			// The tool is set before SubEvent, and the Enter callbacks are attached after it,
			// because SubEvent sets them to null.
			_tool = DesignTool.Line;
			SubEvent();
			EnterLength = LineEnterLength;
			EnterAngle = LineEnterAngle;
			MouseDown += Line_MouseDown;
			MouseMove += Line_MouseMove;
			Paint += Line_Paint;
			CatchTargetPointEvent();
		}

		private void ArcEvent()
		{
			// Same order as LineEvent, using the arc handlers and the arc length and angle input.
			_tool = DesignTool.Arc;
			SubEvent();
			EnterLength = ArcEnterLength;
			EnterAngle = ArcEnterAngle;
			MouseDown += Arc_MouseDown;
			MouseMove += Arc_MouseMove;
			Paint += Arc_Paint;
			CatchTargetPointEvent();
		}
		#endregion
	}
}
