/*
 * Draws a horizontal range selector with two draggable handles, one above the bar and one below,
 * and turns each handle's pixel offset into a value between 0 and MaxValue. The Load handler works
 * out the bar geometry from the control's width and padding and puts the handles at the two ends.
 * Every later move goes through SetDrag1Pos or SetDrag2Pos, which clamp the offset, place the
 * handle and its time label, raise the matching Change event and repaint. Mouse-up raises the
 * Changed events instead, so listeners can tell a drag in progress from a finished one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FreeVideoCutter
{
    public partial class DoubleTrackBar : UserControl
    {
        /// <summary>
        /// Point where the left button went down, in the coordinates of whichever handle was
        /// pressed; both handles share it.
        /// </summary>
        private System.Drawing.Point m_mouseDownLocation;
        /// <summary>
        /// Top of the range that Value1 and Value2 scale to; a handle at m_dragMax reports exactly
        /// this value.
        /// </summary>
        private long m_maxValue = 3600000000; 
        private int m_barWidth;
        private int m_barTop;
        private int m_barLeft;
        private int m_barRight;

        private Image m_imgDrag1;
        private Image m_imgDrag2;
        private int m_dragMax;
        /// <summary>
        /// Handle offsets in pixels from m_barLeft; the two setters keep 0 &lt;= m_drag1Value &lt;=
        /// m_drag2Value &lt;= m_dragMax, so the handles never cross.
        /// </summary>
        private int m_drag1Value;
        private int m_drag2Value;

        public DoubleTrackBar()
        {
            InitializeComponent();
            // Double buffering, with all painting done in WM_PAINT, keeps the bar from flickering
            // while Invalidate runs on every handle move.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); // Support Transparent Background
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public long MaxValue
        {
            get { return m_maxValue; }
            set
            {
                if (value > 0)
                {
                    m_maxValue = value;
                }
                else
                {
                    value = 3600;
                }
                // Any assignment, even of an unchanged value, sends both handles back to the ends
                // of the bar and raises both Change events.
                ResetDrag();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public long Value1
        {
            // Scales the pixel offset with integer division, which truncates: with m_dragMax 400
            // and MaxValue 3600, offset 100 gives 3600 * 100 / 400 = 900.
            get { return this.MaxValue * m_drag1Value / m_dragMax; }
            // The inverse mapping also truncates: 900 gives 400 * 900 / 3600 = 100, and
            // SetDrag1Pos then clamps the result to the allowed range.
            set { SetDrag1Pos(Convert.ToInt32(m_dragMax * value / MaxValue)); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public long Value2
        {
            get { return this.MaxValue * m_drag2Value / m_dragMax; }
            set { SetDrag2Pos(Convert.ToInt32(m_dragMax * value / MaxValue)); }
        }

        public event DelegateValueChange OnValue1Change;
        public event DelegateValueChange OnValue2Change;
        public event DelegateValueChange OnValue1Changed;
        public event DelegateValueChange OnValue2Changed;

        #region Event Handlers

        private void DoubleTrackBar_Load(object sender, EventArgs e)
        {
            // initialize variables
            m_barWidth = this.Width - this.Padding.Left - this.Padding.Right;
            // Example: width 504 with padding 10 on each side gives m_barWidth 484, m_barLeft 10,
            // m_barRight 493 and m_dragMax 483, so offsets 0 to 483 cover the bar's 484 pixels.
            m_barTop = this.Padding.Top;
            m_barLeft = this.Padding.Left;
            m_barRight = m_barLeft + m_barWidth - 1;
            m_dragMax = (m_barWidth - 1);

            // initialize drag bar 1
            m_imgDrag1 = FreeVideoCutter.Properties.Resources.down;
            ctlDrag1.Image = m_imgDrag1;
            ctlDrag1.Width = m_imgDrag1.Width;
            ctlDrag1.Height = m_imgDrag1.Height;
            // Handle 1 sits just above the bar line and handle 2 just below it, so both can use
            // the same x range without covering each other.
            ctlDrag1.Top = m_barTop - m_imgDrag1.Height;
            // m_drag2Value is still 0 at this point, so any higher start for handle 1 would be
            // clamped back to 0.
            m_drag1Value = 0;
            SetDrag1Pos(m_drag1Value);

            // initialize drag bar 2
            m_imgDrag2 = FreeVideoCutter.Properties.Resources.up;
            ctlDrag2.Image = m_imgDrag2;
            ctlDrag2.Width = m_imgDrag2.Width;
            ctlDrag2.Height = m_imgDrag2.Height;
            ctlDrag2.Top = m_barTop + 1;
            m_drag2Value = m_dragMax;
            SetDrag2Pos(m_drag2Value);
        }

        private void ResetDrag()
        {
            // initialize drag bar 1
            m_drag1Value = 0;
            SetDrag1Pos(m_drag1Value);

            // initialize drag bar 2
            m_drag2Value = m_dragMax;
            SetDrag2Pos(m_drag2Value);
        }

        private void SetDrag1Pos(int position)
        {
            if (position < 0)
            {
                m_drag1Value = 0;
            }
            else if (position > m_drag2Value)
            {
                m_drag1Value = m_drag2Value;
            }
            else
            {
                m_drag1Value = position;
            }

            // Centers the image on the offset: offset 100 with a 20-pixel-wide image and m_barLeft
            // 10 puts the left edge at 10 + 100 - 10 = 100.
            ctlDrag1.Left = m_barLeft + m_drag1Value - m_imgDrag1.Width / 2;

            // Raised on every position set, including Load, ResetDrag and each mouse move, and
            // before the label text is updated.
            if (this.OnValue1Change != null)
            {
                OnValue1Change(this.Value1);
            }

            this.Invalidate();

            lbPositionDisplay1.Text = ProjectCommon.FormatTime(this.Value1);
            // Label 1 goes 5 pixels right of its handle and above the bar, and flips to the
            // handle's left side when it would run past the control's right edge.
            int nX = this.ctlDrag1.Left + this.m_imgDrag1.Width + 5;

            if (nX + this.lbPositionDisplay1.Width > this.Width)// if move over screen,then show in left
            {
                nX = this.ctlDrag1.Left - this.lbPositionDisplay1.Width - 5;
            }
            lbPositionDisplay1.Left = nX;
            lbPositionDisplay1.Top = this.m_barTop - lbPositionDisplay1.Height - 5;
        }

        private void SetDrag2Pos(int position)
        {
            // Clamps to the range m_drag1Value to m_dragMax, the mirror of SetDrag1Pos's range of
            // 0 to m_drag2Value.
            if (position < m_drag1Value)
            {
                m_drag2Value = m_drag1Value;
            }
            else if (position > m_dragMax)
            {
                m_drag2Value = m_dragMax;
            }
            else
            {
                m_drag2Value = position;
            }

            ctlDrag2.Left = m_barLeft + m_drag2Value - m_imgDrag2.Width / 2;

            if (this.OnValue2Change != null)
            {
                OnValue2Change(this.Value2);
            }

            this.Invalidate();

            lbPositionDisplay2.Text = ProjectCommon.FormatTime(this.Value2);
            // Label 2 sits below the bar and prefers the left side of its handle, flipping right
            // when it would start left of the control.
            int nX = this.ctlDrag2.Left - this.lbPositionDisplay2.Width - 5;
            if (nX < 0)// if move over screen,then show in right
            {
                nX = this.ctlDrag2.Left + this.m_imgDrag2.Width + 5;
            }
            lbPositionDisplay2.Left = nX;
            lbPositionDisplay2.Top = this.m_barTop + 5;
        }

        private void ctlDrag1_MouseDown(object sender, MouseEventArgs e)
        {
            m_mouseDownLocation = e.Location;
        }

        private void ctlDrag1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // e.X is relative to the handle, which moves with each set, so the offset is only
                // the movement since the last event; a pointer 7 pixels right of the grab point
                // moves the handle 7 pixels.
                int offset = e.X - m_mouseDownLocation.X;
                int newValue = m_drag1Value + offset;
                SetDrag1Pos(newValue);
            }
        }

        private void ctlDrag1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Fires only on release and carries the final clamped value.
                if (this.OnValue1Changed != null)
                {
                    OnValue1Changed(this.Value1);
                }
            }
        }

        private void ctlDrag2_MouseDown(object sender, MouseEventArgs e)
        {
            m_mouseDownLocation = e.Location;
        }

        private void ctlDrag2_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int offset = e.X - m_mouseDownLocation.X;
                int newValue = m_drag2Value + offset;
                SetDrag2Pos(newValue);
            }
        }

        private void ctlDrag2_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.OnValue2Changed != null)
                {
                    OnValue2Changed(this.Value2);
                }
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // draw big bar
            System.Drawing.Point p1 = new Point(m_barLeft, m_barTop);
            System.Drawing.Point p2 = new Point(m_barRight, m_barTop);
            // The gray line spans the whole bar, and the thicker YellowGreen line drawn over it
            // marks the range between the two handles.
            g.DrawLine(Pens.Gray, p1, p2);

            // draw small bar
            p1 = new Point(this.BarToPixel(m_drag1Value), m_barTop);
            p2 = new Point(this.BarToPixel(m_drag2Value), m_barTop);
            Pen pen = new Pen(Color.YellowGreen, 3);
            g.DrawLine(pen, p1, p2);            
            pen.Dispose();
        }

        private int BarToPixel(int barValue)
        {
            // Turns an offset into a client x coordinate; this equals m_barLeft + barValue as long
            // as Padding.Left has not changed since Load.
            return barValue + this.Padding.Left;
        }
    }
}
