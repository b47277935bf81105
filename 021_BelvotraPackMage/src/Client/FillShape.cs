/*
 * Builds a bitmap that fills each die-cut plane of a cutting expression with a tiled texture,
 * optionally with the cut lines drawn on top. Setting FullLineExp runs Setup, which splits the
 * expression into planes, collects their coordinates, measures the bounding box and centres the
 * box within the texture to get Offset. GetUnitImage then expands each plane loop outward by the
 * bleed, maps it back to the origin and fills it with a TextureBrush. TextureImage must be set
 * before FullLineExp, because Setup reads the texture's size.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Show3D;


namespace Belvotra.PackMage.Client
{
    public class FillShape
    {
        /// <summary>
        /// Source of the fill brush; its width and height also decide _offset in Setup.
        /// </summary>
        private Image _textureImage;

        /// <summary>
        /// Position of the die-cut box inside the texture, recomputed by Setup each time
        /// FullLineExp is set.
        /// </summary>
        private PointF _offset;
        

        // 刀模 组合表达式 ID{PL040}Contant{line:2000,4000,2000,3000;arc...}ID{PL041}Contant...
        private string _fullLineExp;
        // 刀模平面集合
        private Plane[] _planes;
        // 包含全部坐标的字符串（使用getAreaInfo求得最大最小值）
        private string _boxInfo;
        // 刀模尺寸
        private PointF _boxSize;
        // 最小位置点
        private PointF _minPoint;
        // 最大位置点
        private PointF _maxPoint;

        ///////////////属性设置

        /// <summary>
        /// 材质
        /// </summary>
        public Image TextureImage
        {
            set { _textureImage = value; }
            get { return _textureImage; }
        }

        // 默认设置---------------------------

        /// <summary>
        /// 是否绘制刀模线　默认：false
        /// </summary>
        public bool ShowLine
        {
            set { _showLine = value; }
            get { return _showLine; }
        }
        private bool _showLine = false;
        /// <summary>
        /// 颜色　默认：Color.Black
        /// </summary>
        public Color SolidColor
        {
            set { _solidColor = value; }
            get { return _solidColor; }
        }
        private Color _solidColor = Color.Black;
        // 默认值
        /// <summary>
        /// 线性　默认：DashStyle.Solid，不适用自定义线性
        /// </summary>
        public DashStyle SolidPenStyle
        {
            set { _solidPenStyle = value; }
            get { return _solidPenStyle; }
        }
        private DashStyle _solidPenStyle = DashStyle.Solid;

        // 线性
        // 辅助线颜色
        /// <summary>
        /// 辅助线颜色　默认：Color.Black
        /// </summary>
        public Color DashColor
        {
            set { _dashColor = value; }
            get { return _dashColor; }
        }
        private Color _dashColor = Color.Black;
        // 辅助线线性
        /// <summary>
        /// 辅助线线性　默认：DashStyle.Solid，不适用自定义线性
        /// </summary>
        public DashStyle DashPenStyle
        {
            set { _dashPenStyle = value; }
            get { return _dashPenStyle; }
        }
        private DashStyle _dashPenStyle = DashStyle.Solid;

        /// <summary>
        /// 图片偏移量！（右、下偏移为正值，须在刀模大小确定后方能设置.）
        /// </summary>
        public PointF Offset
        {
            set
            {
                _offset = value;
            }
            get
            {
                return _offset;
            }
        }

        // 传入的blood 已经经过double处理
        public Bitmap GetUnitImage(float blood)
        {
            // Holds the name of the plane being drawn so the error message can say where drawing
            // failed; it stays empty if the failure comes before the first plane.
            string px = "";
            try
            {
                // blood 取大小最小的一个
                if (blood > this.Offset.X) blood = this.Offset.X;
                if (blood > this.Offset.Y) blood = this.Offset.Y;
                // 创建画布
                Bitmap image = new Bitmap((int)Math.Ceiling(_boxSize.X + blood * 2), (int)Math.Ceiling(_boxSize.Y + blood * 2));
                Graphics g = Graphics.FromImage(image);
                // 初始化画布
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.Clear(Color.Transparent);
                // 将图形移动回原点
                g.TranslateTransform(blood - _offset.X, blood - _offset.Y);
                // 创建画笔
                Pen pen = new Pen(new SolidBrush(Color.Black));
                // The brush tiles the texture from the canvas origin, so the translation above
                // also decides which part of the texture falls inside the shape.
                Brush brush = new TextureBrush(_textureImage);
                // 模切平面绘制
                for (int i = 0; i < _planes.Length; i++)
                {
                    px = _planes[i].PlaneName;
                    Vertex2D[][] vs = _planes[i].ShapeVertex;
                    //切图形所有回路
                    for (int j = 0; j < vs.Length; j++)
                    {
                        Vertex2D[] vertices = vs[j];
                        // Each loop needs at least three vertices; only its first three are passed
                        // to OffsetAngle.
                        PointF pt1 = new PointF(vertices[0].x, vertices[0].y);
                        PointF pt2 = new PointF(vertices[1].x, vertices[1].y);
                        PointF pt3 = new PointF(vertices[2].x, vertices[2].y);
                        OffsetAngle oa = new OffsetAngle(pt1, pt2, pt3);
                        string exp = oa.GetOffsetLineExp(blood);
                        // A loop for which no offset line expression comes back is skipped and
                        // leaves no fill.
                        if (exp == "")
                        {
                            continue;
                        }
                        exp = Plane.GetSplitLine(exp, 16);
                        // 生成图形
                        PlaneResolution pl = new PlaneResolution(exp, 0);
                        Vertex2D[] vlt = pl.GetVertex(1f);
                        PointF[] pathPs = new PointF[vlt.Length];
                        for (int k = 0; k < pathPs.Length; k++)
                            pathPs[k] = new PointF((vlt[k].x + _offset.X) - MinPoint.X, (vlt[k].y + _offset.Y) - MinPoint.Y);
                        // 绘制图形覆盖材质
                        g.FillPolygon(brush, pathPs);
                    }
                }
                image.MakeTransparent();
                //　==============================================
                //　绘制指示线
                if (_showLine)
                {
                    DrawGraph dg = new DrawGraph();
                    dg.SolidColor = _solidColor;
                    dg.DashColor = _dashColor;
                    dg.SolidPenStyle = _solidPenStyle;
                    dg.DashPenStyle = _dashPenStyle;
                    // This adds the offset, cut to whole pixels, to the transform already in place
                    // before the outline from _boxInfo is drawn.
                    g.TranslateTransform((int)_offset.X, (int)_offset.Y);
                    dg.Draw(_boxInfo, g);
                }
                g.Dispose();
                brush.Dispose();
                pen.Dispose();
                return image;
            }
            catch (Exception e)
            {
                // Every failure while building the image comes back as an ArgumentException that
                // carries the current plane name and the inner message.
                throw new ArgumentException("Error Plane[" + px + "]\n\n" + e.Message);
            }
        }
        /// <summary>
        /// 完整的格式表情式 "ID{planName}Contant{line:a,b,.,...;arc:...}ID{planName}..."
        /// </summary>
        public string FullLineExp
        {
            set
            {
                // All spaces are removed, and an expression with no ID{ block is wrapped as one
                // plane named M0.
                string _setFullLineExp = value.Replace(" ", "");
                if (_setFullLineExp.IndexOf("ID{") == -1)
                {
                    _setFullLineExp = "ID{M0}Contant{" + _setFullLineExp + "}";
                }
                _fullLineExp = _setFullLineExp;
                // Setting the expression re-parses it at once, replacing the planes, bounds and
                // offset.
                Setup();
            }
            get
            {
                return _fullLineExp;
            }
        }
        /// <summary>
        /// 获取全部平面数组
        /// </summary>
        /// <returns>全部平面</returns>
        private Plane[] GetPlane()
        {
            return _planes;
        }
        /// <summary>
        /// 将刀线表达式格式化成标准格式
        /// </summary>
        private void Setup()
        {
            // "ID{planName}Contant{line:a,b,.,...;arc:...}ID{planName}..." 
            try
            {
                _boxInfo = "";
                // Case-insensitive; each match runs from an ID{ up to the next ID{, ParamList{,
                // Remark{, MainParam{ or Relation{, so each match holds one plane and the trailing
                // sections are left out.
                string pattern = @"(?:ID\{)(?:(?!ID\{|ParamList\{|Remark\{|MainParam\{|Relation\{)[\s\S])*";
                MatchCollection mc = Regex.Matches(_fullLineExp, pattern, RegexOptions.IgnoreCase);
                _planes = new Plane[mc.Count];
                for (int i = 0; i < mc.Count; i++)
                {
                    string planeName = PubStringCtrl.GetElement(mc[i].Value, "id");
                    string contantValue = PubStringCtrl.GetElement(mc[i].Value, "contant");
                    _planes[i].PlaneName = planeName;
                    // Each plane's shape is built from the text of its Contant block.
                    _planes[i].SetPlaneShape(contantValue, 1f);
                    // 获取表达式最大最小值
                    _boxInfo += PubStringCtrl.GetElement(mc[i].Value, "contant");
                }
                DrawGraph dg = new DrawGraph();

                dg.GetAreaInfo(_boxInfo, out _minPoint, out _maxPoint);
                // 最后计算box尺寸
                _boxSize = new PointF(_maxPoint.X - _minPoint.X, _maxPoint.Y - _minPoint.Y);

                // 计算blood
                _offset = new PointF(((_textureImage.Width - _boxSize.X) / 2), ((_textureImage.Height - _boxSize.Y) / 2));
                if (_offset.X < 0 || this.Offset.Y < 0)
                    throw new ArgumentException("单图的尺寸不能比刀模图的尺寸小！");
            }
            catch (Exception e)
            {
                // Any failure in parsing, including the size check above, is rethrown as an
                // ArgumentException that keeps the inner message text.
                throw new ArgumentException("完整表达式出错！堆栈跟踪结果：\n" + e.Message);
            }
        }
        /// <summary>
        /// 获取最大最小范围内刀线表达式系统中全部刀线表达式的集合［请先读取包含刀线的文件］，值类型为：string
        /// </summary>
        public string BoxInfo
        {
            get { return _boxInfo; }
        }
        /// <summary>
        /// 刀模尺寸
        /// </summary>
        public PointF BoxSize
        {
            get { return _boxSize; }
        }
        /// <summary>
        /// 最小位置坐标
        /// </summary>
        public PointF MinPoint
        {
            get { return _minPoint; }
        }
        /// <summary>
        /// 最大位置坐标
        /// </summary>
        public PointF MaxPoint
        {
            get { return _maxPoint; }
        }
    }
}
