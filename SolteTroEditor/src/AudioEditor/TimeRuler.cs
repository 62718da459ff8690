/*
 * Draws a horizontal time ruler: a baseline along the top, a tick every 5 logical pixels scaled to
 * the screen DPI, and a label on every 20th tick. Labels show time proportional to each tick's x
 * position across the control's width, or the plain tick index while the duration is 0. OnPaint
 * draws through a fresh Graphics from CreateGraphics covering the whole client area and disposes
 * it afterwards.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Strings;

namespace AudioEditor
{
    public class TimeRuler : Control
    {
        private double _DurationTotal_Ms;
        private System.ComponentModel.IContainer components;

        public double DurationTotal_Ms
        {
            get { return _DurationTotal_Ms; }
            set 
            {
                _DurationTotal_Ms = value;
                // Refresh invalidates and repaints synchronously, so the labels change as soon as
                // the value is set.
                Refresh();
            }
        }

        public TimeRuler()
        {
            InitializeComponent();
        }

        public TimeRuler(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // The full client rectangle replaces pe.ClipRectangle, so every paint redraws the
            // whole ruler.
            Rectangle rc = new Rectangle(0, 0, this.Size.Width, this.Size.Height);

            PaintEventArgs paint = new PaintEventArgs(this.CreateGraphics(), rc);

            _OnPaint(paint);
            paint.Graphics.Dispose();
        }

        private int _OnPaint(PaintEventArgs e)
        {
            Color bkColor = ThemeColors.BackgroundColor;   

            e.Graphics.Clear(bkColor);

            Rectangle clipRectangle = e.ClipRectangle;
            int left = clipRectangle.X;
            int top = clipRectangle.Y;
            int width = clipRectangle.Width;
            int height = clipRectangle.Height;

            // At 144 DPI this gives 8 device pixels per block and a 2-pixel pen.
            int nBlockWidth = LogicalToDeviceUnits(5);
            int nBlockHeight = 0;
            int nPenWidth = LogicalToDeviceUnits(1);
            // Tick heights relative to the control: every 10th tick gets 60%, other multiples of 5
            // get 48% (four fifths of that), and the rest get 30% (half).
            int nLargeBarHeight = (int)(height * 0.6);
            int nMiddleBarHeight = nLargeBarHeight / 2;
            int nSmallBarHeight = (nLargeBarHeight * 4 / 5);

            // Integer division drops a partial block at the right edge; a control narrower than
            // one block draws only the baseline.
            int blockCount = width / nBlockWidth;

            Pen pen = new Pen(Color.Black, nPenWidth);

            Point startp = new Point(0, nBlockHeight);
            Point endp = new Point(width, nBlockHeight);
            e.Graphics.DrawLine(pen, startp, endp);

            for (int i = 0; i < blockCount; i++)
            {
                int barHeight = 0;
                bool drawLargeMark = false;

                if (i % 5 == 0)
                {
                    if (i % 10 == 0)
                    {
                        barHeight = nLargeBarHeight;
                    }
                    else
                    {
                        barHeight = nSmallBarHeight;
                    }

                    // Every 20th tick is also a 10th tick, so each label sits under a full-height
                    // tick.
                    if (i % 20 == 0)
                        drawLargeMark = true;
                }
                else
                {
                    barHeight = nMiddleBarHeight;
                }

                startp = new Point(i * nBlockWidth, nBlockHeight);
                endp = new Point(i * nBlockWidth, nBlockHeight + barHeight);
                e.Graphics.DrawLine(pen, startp, endp);

                if (drawLargeMark)
                {
                    string s;
                    // Example: 60000 ms across 1000 px with 5 px blocks is 60·5/1000 = 0.3 s per
                    // block, so tick 20 is labelled 6 s.
                    if (_DurationTotal_Ms == 0)
                        s = i.ToString();
                    else
                        s = TimeFormatter.FormatSeconds(((double)(_DurationTotal_Ms / 1000) * nBlockWidth / width) * i);
                   
                    Font font = new Font(StringTable.GetString4(), 6);
                    SolidBrush b = new SolidBrush(Color.Black);
                    StringFormat format = new StringFormat();

                    // The first label is left-aligned so it starts at x=0 instead of being centred
                    // half off the control.
                    if(i == 0)
                        format.Alignment = StringAlignment.Near;
                    else 
                        format.Alignment = StringAlignment.Center;

                    // Each label is anchored at the bottom end of its tick.
                    e.Graphics.DrawString(s, font, b, endp.X, endp.Y, format);
                    font.Dispose();
                    b.Dispose();
                    format.Dispose();
                }
            }
            pen.Dispose();

            return 0;
        }

        /// <summary>
        /// Hides Control.LogicalToDeviceUnits with scaling by the screen's horizontal DPI over 96;
        /// Math.Round rounds halves to even, so 1.5 becomes 2 and 2.5 becomes 2.
        /// </summary>
        private new int LogicalToDeviceUnits(int value)
        {
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                return (int)System.Math.Round(value * graphics.DpiX / 96f);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
