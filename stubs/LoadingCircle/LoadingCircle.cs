// Stand-in for the LoadingCircle control (namespace MRG.Controls.UI), which no registry here
// serves: while Active, it paints NumberSpoke spokes that turn one step each RotationSpeed ms.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
        public enum StylePresets { MacOSX }

        readonly Timer timer = new Timer();
        int step;

        public LoadingCircle()
        {
            DoubleBuffered = true;
            Color = Color.DarkGray;
            NumberSpoke = 12;
            SpokeThickness = 2;
            InnerCircleRadius = 5;
            OuterCircleRadius = 11;
            RotationSpeed = 100;
            timer.Tick += (s, e) => { step = (step + 1) % Math.Max(1, NumberSpoke); Invalidate(); };
        }

        public Color Color { get; set; }
        public int NumberSpoke { get; set; }
        public int SpokeThickness { get; set; }
        public int InnerCircleRadius { get; set; }
        public int OuterCircleRadius { get; set; }

        public int RotationSpeed
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }

        StylePresets stylePreset;

        public StylePresets StylePreset
        {
            get { return stylePreset; }
            set
            {
                stylePreset = value;
                NumberSpoke = 12;
                SpokeThickness = 2;
                InnerCircleRadius = 5;
                OuterCircleRadius = 11;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Active || NumberSpoke <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < NumberSpoke; i++)
            {
                // The lead spoke is drawn in Color; the ones behind it fade out.
                int behind = (step - i + NumberSpoke) % NumberSpoke;
                double angle = 2 * Math.PI * i / NumberSpoke;
                float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
                using (Pen pen = new Pen(Color.FromArgb(255 - 200 * behind / NumberSpoke, Color), SpokeThickness))
                {
                    pen.StartCap = pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, centre.X + InnerCircleRadius * cos, centre.Y + InnerCircleRadius * sin, centre.X + OuterCircleRadius * cos, centre.Y + OuterCircleRadius * sin);
                }
            }
        }
    }
}
