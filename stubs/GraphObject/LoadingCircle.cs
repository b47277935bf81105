// Stand-in for the outside control GraphObject.LoadingCircle (a busy spinner), which no package
// serves. Written from the project's calls only: a ring of spokes that turns while Active is true.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GraphObject
{
    public class LoadingCircle : UserControl
    {
        /// <summary>
        /// This stub offers only MacOSX and Custom, while the public LoadingCircle also has Firefox
        /// and IE7 presets.
        /// </summary>
        public enum StylePresets { MacOSX, Custom }

        private readonly Timer timer = new Timer();
        private int progress;
        private int numberSpoke = 12;
        private Color color = Color.DarkGray;
        private StylePresets stylePreset = StylePresets.Custom;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            InnerCircleRadius = 8;
            OuterCircleRadius = 10;
            SpokeThickness = 4;
            RotationSpeed = 80;
            timer.Tick += (s, e) =>
            {
                progress = (progress + 1) % numberSpoke;
                Invalidate();
            };
        }

        public int InnerCircleRadius { get; set; }
        public int OuterCircleRadius { get; set; }
        public int SpokeThickness { get; set; }

        public int NumberSpoke
        {
            get { return numberSpoke; }
            set { numberSpoke = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>Milliseconds between two steps of the turn.</summary>
        public int RotationSpeed
        {
            get { return timer.Interval; }
            set { timer.Interval = Math.Max(1, value); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }

        public StylePresets StylePreset
        {
            get { return stylePreset; }
            set
            {
                stylePreset = value;
                if (value == StylePresets.MacOSX)
                {
                    NumberSpoke = 12;
                    SpokeThickness = 2;
                    InnerCircleRadius = 5;
                    OuterCircleRadius = 11;
                }
                Invalidate();
            }
        }

        /// <summary>Shows or hides the spinner from any thread.</summary>
        public void SetVisible(bool visible)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Visible = visible));
            }
            else
            {
                Visible = visible;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < numberSpoke; i++)
            {
                double angle = 2 * Math.PI * i / numberSpoke;
                // The spoke at the current step is drawn full, the ones behind it fade out.
                int age = (progress - i + numberSpoke) % numberSpoke;
                int alpha = Active ? 255 - age * 200 / numberSpoke : 80;
                using (var pen = new Pen(Color.FromArgb(alpha, color), SpokeThickness))
                {
                    pen.StartCap = pen.EndCap = LineCap.Round;
                    float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
                    e.Graphics.DrawLine(pen,
                        center.X + InnerCircleRadius * cos, center.Y + InnerCircleRadius * sin,
                        center.X + OuterCircleRadius * cos, center.Y + OuterCircleRadius * sin);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
