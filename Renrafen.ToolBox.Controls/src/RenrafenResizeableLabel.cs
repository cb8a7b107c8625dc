/*
 * Draws a movable, resizable label whose text is laid out straight, along an arc or around a
 * circle, and lets the user drag it around its parent. Mouse down picks one of eight handle
 * squares or the body, records where the pointer sat relative to the edges and the fixed opposite
 * corner, and suspends the parent's layout. Mouse move then recomputes Location and size from the
 * pointer in parent coordinates. Mouse up clears the selection, resumes layout and repaints every
 * sibling label. Painting draws the text by the current orientation and a dashed border; only when
 * focused does it also draw the handles and store their rectangles, which the hit tests then use.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace Renrafen.ToolBox.Controls
{
    public class RenrafenResizeableLabel : LabelControl
    {
        /// <summary>
        /// Side length in pixels of each handle square. In Rotate mode it is also the text inset,
        /// so the string starts just inside the handles.
        /// </summary>
        const int DRAG_HANDLE_SIZE = 4;
        /// <summary>
        /// Rebuilt on every paint as the client area inset by 2 pixels on each side, and drawn as a
        /// dashed red frame.
        /// </summary>
        Rectangle Border;

        /// <summary>
        /// Handle squares in client coordinates. They are set only by DrawEditableRectangle during
        /// a focused paint, so until then they are empty and every press counts as a body drag.
        /// </summary>
        Rectangle mNWRect;
        Rectangle mNRect;
        Rectangle mNERect;
        Rectangle mWRect;
        Rectangle mERect;
        Rectangle mSWRect;
        Rectangle mSRect;
        Rectangle mSERect;
        /// <summary>
        /// At most one of these is true at a time. MouseDown sets it after clearing all of them,
        /// and MouseUp clears them all again; mInnerSelected means the whole control is being
        /// moved.
        /// </summary>
        bool mNWSelected, mNSelected, mNESelected, mWSelected, mESelected, mSWSelected, mSSelected, mSESelected, mInnerSelected;

        /// <summary>
        /// Captured at mouse down. For a left or top edge the value is the pointer's distance from
        /// that edge (e.X or e.Y); for a right or bottom edge it is the distance to that edge
        /// (Width - e.X or Height - e.Y). This keeps the edge the same distance from the pointer
        /// while dragging.
        /// </summary>
        int mNWxOffset, mNWyOffset;
        int mNxOffset, mNyOffset;
        int mNExOffset, mNEyOffset;
        int mWxOffset, mWyOffset;
        int mExOffset, mEyOffset;
        int mSWxOffset, mSWyOffset;
        int mSxOffset, mSyOffset;
        int mSExOffset, mSEyOffset;

        /// <summary>
        /// Point inside the control where the body was grabbed, so a move keeps that point under
        /// the pointer.
        /// </summary>
        int mCenteralXOffset;
        int mCentralYOffset;

        /// <summary>
        /// Corner or edge, in parent coordinates, that must stay put during a resize. For example,
        /// grabbing the NW handle of a control at (100,50) sized 200x80 stores (300,130), its
        /// bottom-right corner.
        /// </summary>
        Point storedOposite;
        public RenrafenResizeableLabel():base()
        {

            // UserPaint makes OnPaint do all drawing, and ResizeRedraw repaints on every size
            // change made while dragging. The double-buffer flags cut flicker, and
            // SupportsTransparentBackColor allows a transparent BackColor.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MyLabel_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MyLabel_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MyLabel_MouseMove);
            // New labels draw straight text with no angle until these are changed.
            this.rotationAngle = 0;
            this.textOrientation = Orientation.Rotate;
        }
        /// <summary>
        /// Degrees. OnPaint converts it to radians for the position math and adds it as degrees to
        /// RotateTransform.
        /// </summary>
        double rotationAngle;

        [Description("Rotation Angle")]
        [Category("Appearance")]
        public double RotationAngle
        {
            get
            {
                return this.rotationAngle;
            }
            set
            {
                // Invalidate makes the next OnPaint use the new angle; the same pattern holds for
                // the other appearance setters.
                this.rotationAngle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Backing field for Text, which OnPaint measures and draws in place of the base control's
        /// text.
        /// </summary>
        string text;
        Orientation textOrientation;

        [Category("Appearance")]
        [Description("Kind of Text Orientation")]
        public Orientation TextOrientation
        {
            get
            {
                return this.textOrientation;
            }
            set
            {
                this.textOrientation = value;
                Invalidate();
            }
        }

        Direction textDirection;

        [Category("Appearance")]
        [Description("Direction of the Text")]
        public Direction TextDirection
        {
            get
            {
                return this.textDirection;
            }
            set
            {
                this.textDirection = value;
                Invalidate();
            }
        }


        [Category("Appearance")]
        [Description("Display Text")]
        public override string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
                Invalidate();
            }
        }
        private bool autoSize;
        public override bool AutoSize
        {
            get
            {
                return false;
            }
            set
            {
                autoSize = value;
                base.AutoSize = value;

            }
        }
        private bool isSelected;
        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }

        private void MyLabel_MouseMove(object sender, MouseEventArgs e)
        {
            // Handles are tested in a fixed order, and the first one containing the pointer picks
            // the resize cursor. Anywhere else shows the move cursor, whether or not a button is
            // held.
            if (mNWRect.Contains(e.Location))
                Cursor = Cursors.SizeNWSE;
            else if (mNRect.Contains(e.Location))
                Cursor = Cursors.SizeNS;
            else if (mNERect.Contains(e.Location))
                Cursor = Cursors.SizeNESW;
            else if (mWRect.Contains(e.Location))
                Cursor = Cursors.SizeWE;
            else if (mERect.Contains(e.Location))
                Cursor = Cursors.SizeWE;
            else if (mSWRect.Contains(e.Location))
                Cursor = Cursors.SizeNESW;
            else if (mSRect.Contains(e.Location))
                Cursor = Cursors.SizeNS;
            else if (mSERect.Contains(e.Location))
                Cursor = Cursors.SizeNWSE;
            else
                Cursor = Cursors.SizeAll;

            // Only left-button drags change bounds, and the branch is chosen by whichever flag
            // MouseDown set.
            if (e.Button == MouseButtons.Left)
            {
                if (mNWSelected)
                {
                    // Cursor.Position is in screen coordinates. Converting it to the parent's
                    // client space puts it in the same space as Location.
                    Point p = Parent.PointToClient(Cursor.Position);
                    // The top-left corner follows the pointer, and the size is the gap to the
                    // fixed bottom-right corner. Example: corner (300,130) and grab offset (2,1),
                    // with the pointer at parent (92,41), give Location (90,40) and size 210x90.
                    Point newLocation = new Point(p.X - mNWxOffset, p.Y - mNWyOffset);
                    int newWidth = storedOposite.X - newLocation.X;
                    int newHeight = storedOposite.Y - newLocation.Y;

                    // Both sides must stay above 25 pixels. If either would not, the whole update
                    // is skipped and the control keeps its last accepted bounds.
                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mNSelected)
                {
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(Location.X, p.Y - mNyOffset);
                    int newWidth = Width;
                    int newHeight = storedOposite.Y - newLocation.Y;

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mNESelected)
                {
                    // The NE handle keeps the left edge. The top follows the pointer, the width
                    // runs to the pointer plus its distance to the right edge, and the height is
                    // the gap to the stored bottom edge.
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(Location.X, p.Y - mNEyOffset);
                    int newWidth = (p.X + mNExOffset) - Location.X;
                    int newHeight = storedOposite.Y - newLocation.Y;

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }

                }
                else if (mWSelected)
                {
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(p.X - mWxOffset, Location.Y);
                    int newWidth = (storedOposite.X + mWxOffset) - p.X;
                    int newHeight = Height;

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mESelected)
                {
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(Location.X, Location.Y);
                    int newWidth = (p.X + mExOffset) - Location.X;
                    int newHeight = storedOposite.Y - newLocation.Y;

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mSWSelected)
                {
                    // The SW handle keeps the top edge. The left edge follows the pointer,
                    // measured against the stored right edge, and the bottom follows the pointer
                    // plus its distance to the bottom edge.
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(p.X - mSWxOffset, Location.Y);
                    int newWidth = (storedOposite.X + mSWxOffset) - p.X;
                    int newHeight = (p.Y + mSWyOffset) - Location.Y;

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mSSelected)
                {
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(Location.X, Location.Y);
                    int newWidth = Width;
                    int newHeight = (p.Y + mSyOffset) - Location.Y;

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Location = newLocation;
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mSESelected)
                {
                    // The top-left corner does not move, so e's control-relative position can be
                    // used directly. Example: Width 200 pressed at e.X 198 stores 2, and dragging
                    // to e.X 220 gives width 222.
                    int newWidth = (e.X + mSExOffset);
                    int newHeight = (e.Y + mSEyOffset);

                    if (newWidth > 25 && newHeight > 25)
                    {
                        Width = newWidth;
                        Height = newHeight;
                        this.Invalidate();
                    }
                }
                else if (mInnerSelected)
                {
                    // Example: grabbed at (10,5) with the pointer at parent (110,55) gives
                    // Location (100,50).
                    Point p = Parent.PointToClient(Cursor.Position);
                    Point newLocation = new Point(p.X - mCenteralXOffset, p.Y - mCentralYOffset);
                    Location = newLocation;
                    this.Invalidate();
                }
            }
        }


        private void MyLabel_MouseUp(object sender, MouseEventArgs e)
        {

            // Focusing this label makes OnPaint draw its handles and refresh the handle rectangles
            // used for hit testing.
            this.Focus();
            SetResizeRectSelected(false);
            // Pairs with the SuspendLayout call in MouseDown, so the parent holds layout only for
            // the length of one press.
            this.Parent.ResumeLayout();
            // Each label draws handles only while focused. Repainting all sibling labels lets the
            // one that just lost focus drop its handles.
            foreach (Control ctl in this.Parent.Controls)
            {
                if (ctl is RenrafenResizeableLabel)
                    ctl.Invalidate();
            }
        }

        private void MyLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Parent layout stays suspended from here until MouseUp, so no layout pass runs while
            // the bounds change on each move.
            this.Parent.SuspendLayout();
            if (mNWRect.Contains(e.Location))
            {
                // Each branch clears every flag before setting its own, which keeps exactly one
                // drag mode active.
                SetResizeRectSelected(false);
                mNWSelected = true;
                mNWxOffset = e.X;
                mNWyOffset = e.Y;

                // Stores the bottom-right corner in parent coordinates, which the NW drag measures
                // against.
                storedOposite.X = Location.X + Width;
                storedOposite.Y = Location.Y + Height;
            }
            else if (mNRect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                mNSelected = true;
                mNxOffset = Width - e.X;
                mNyOffset = e.Y;

                storedOposite.X = Location.X;
                storedOposite.Y = Location.Y + Height;
            }
            else if (mNERect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                mNESelected = true;
                mNExOffset = Width - e.X;
                mNEyOffset = e.Y;

                storedOposite.X = Location.X;
                storedOposite.Y = Location.Y + Height;
            }
            else if (mWRect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                mWSelected = true;
                mWxOffset = e.X;
                mWyOffset = Height - e.Y;

                storedOposite.X = Location.X + Width;
                storedOposite.Y = Location.Y;
            }
            else if (mERect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                mESelected = true;
                mExOffset = Width - e.X;
                mEyOffset = e.Y;

                storedOposite.X = Location.X;
                storedOposite.Y = Location.Y + Height;
            }
            else if (mSWRect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                mSWSelected = true;
                mSWxOffset = e.X;
                mSWyOffset = Height - e.Y;

                storedOposite.X = Location.X + Width;
                storedOposite.Y = Location.Y;
            }
            else if (mSRect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                mSSelected = true;
                mSxOffset = e.X;
                mSyOffset = Height - e.Y;

                storedOposite.X = Location.X + Width;
                storedOposite.Y = Location.Y;
            }
            else if (mSERect.Contains(e.Location))
            {
                SetResizeRectSelected(false);
                // The SE drag needs no stored corner because the control's own top-left stays
                // fixed.
                mSESelected = true;
                mSExOffset = Width - e.X;
                mSEyOffset = Height - e.Y;
            }
            else
            {
                // A press outside all handles, including any press before the first focused paint,
                // starts a move of the whole control.
                SetResizeRectSelected(false);
                mInnerSelected = true;
                mCenteralXOffset = e.X;
                mCentralYOffset = e.Y;
            }
            
        }
        /// <summary>
        /// Passing false ends every drag mode. MouseDown also calls it before setting a single
        /// flag.
        /// </summary>
        private void SetResizeRectSelected(bool value)
        {
            mNWSelected = value;
            mNSelected = value;
            mNESelected = value;
            mWSelected = value;
            mESelected = value;
            mSWSelected = value;
            mSSelected = value;
            mSESelected = value;
            mInnerSelected = value;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gx = e.Graphics;

            StringFormat sfx = new StringFormat();
            sfx.Alignment = StringAlignment.Center;
            sfx.Trimming = StringTrimming.None;

            Brush brush = new SolidBrush(this.ForeColor);
            float w, h, radius;
            // The text's full width sets the arc spacing below; the font is the control's own.
            w = gx.MeasureString(text, this.Font).Width;
            h = gx.MeasureString(text, this.Font).Height;
            radius = 0;

            // Radius is 90% of half the shorter client side. A 100x50 control gives 50 × 0.9 / 2 =
            // 22.5, so the text circle fits inside the smaller dimension.
            if (this.ClientRectangle.Width < this.ClientRectangle.Height)
                radius = (this.ClientRectangle.Width * 0.9f) / 2;
            else
                radius = (this.ClientRectangle.Height * 0.9f) / 2;

            switch (text == null ? Orientation.Rotate : this.textOrientation)
            {
            // Angle step per character, in radians, is 2·w / radius / length. For text 60 wide,
            // radius 45 and 6 characters, that gives 0.444 rad, about 25° per character.
            case Orientation.Arc:
                //radians
                float radians = 2 * w / radius / text.Length;
                if (this.textDirection == Direction.Clockwise)
                {
                    //for writing each char
                    for (int ccounter = 0; ccounter < text.Length; ccounter++)
                    {
                        // Places each character on a circle centred at (radius, radius). At angle
                        // 0 it sits at the left middle (0, radius), and a rising angle moves it up
                        // toward the top, because y is radius·(1 − sin). The rotation then turns
                        // the glyph by the same angle in degrees, offset by −90° plus
                        // RotationAngle.
                        gx.TranslateTransform(
                            (float)
                                (radius * (1 - System.Math.Cos(radians * ccounter + this.rotationAngle / 180d * Math.PI)))
                            , (float)(radius * (1 - System.Math.Sin(radians * ccounter + this.rotationAngle / 180d * Math.PI))));
                        //rotation
                        gx.RotateTransform(-90f + (float)this.rotationAngle + 180f * radians * ccounter / (float)Math.PI);

                        //draw each char
                        gx.DrawString(text[ccounter].ToString(), Font, brush, 0, 0);
                        // Translate and Rotate accumulate on the Graphics object, so each
                        // character must start from a reset transform.
                        gx.ResetTransform();
                    }
                }
                else
                {
                    // Mirrors the forward path vertically, using 1 + sin, so characters run from
                    // the left middle downward. The glyph rotation is negated to match.
                    for (int ccounter = 0; ccounter < text.Length; ccounter++)
                    {
                        //coordinates
                        gx.TranslateTransform(
                            (float)
                                (radius * (1 - System.Math.Cos(radians * ccounter + this.rotationAngle / 180d * Math.PI)))
                            , (float)(radius * (1 + System.Math.Sin(radians * ccounter + this.rotationAngle / 180d * Math.PI))));
                        gx.RotateTransform(-90f - (float)this.rotationAngle - 180f * radians * ccounter / (float)Math.PI);

                        gx.DrawString(text[ccounter].ToString(), Font, brush, 0, 0);
                        gx.ResetTransform();
                    }
                }
                break;
            // Spreads the characters evenly over the full circle, 2π / length apart. For example,
            // 8 characters are placed 45° apart, starting at the left middle offset by
            // RotationAngle.
            case Orientation.Circle:
                if (this.textDirection == Direction.Clockwise)
                {
                    for (int ccounter = 0; ccounter < text.Length; ccounter++)
                    {
                        gx.TranslateTransform((float)(radius * (1 - System.Math.Cos((
                            2 * Math.PI / text.Length) * ccounter + this.rotationAngle / 180d * Math.PI))), (float)(radius * (1 - System.Math.Sin((
                            2 * Math.PI / text.Length) * ccounter + this.rotationAngle / 180d * Math.PI))));

                        //Rotate the current Transform point.
                        gx.RotateTransform(-90f + (float)this.rotationAngle + (360f / text.Length) * ccounter);
                        gx.DrawString(text[ccounter].ToString(), Font, brush, 0, 0);
                        gx.ResetTransform();
                    }
                }
                else
                {
                    for (int ccounter = 0; ccounter < text.Length; ccounter++)
                    {
                        gx.TranslateTransform((float)(radius * (1 - System.Math.Cos((
                            2 * Math.PI / text.Length) * ccounter + this.rotationAngle / 180d * Math.PI))), (float)(radius * (1 + System.Math.Sin((
                            2 * Math.PI / text.Length) * ccounter + this.rotationAngle / 180d * Math.PI))));

                        //Rotate the current Transform point.
                        gx.RotateTransform(-90f - (float)this.rotationAngle - (360f / text.Length) * ccounter);
                        gx.DrawString(text[ccounter].ToString(), Font, brush, 0, 0);
                        gx.ResetTransform();
                    }
                }
                break;
            // Draws the whole string in one call at the handle inset, with no per-character
            // transform.
            case Orientation.Rotate:
                gx.DrawString(text, Font, brush, DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE);
                gx.ResetTransform();
                break;
            }

            // The border is drawn after the text, so it stays visible over any glyph that reaches
            // the edge.
            Border = new Rectangle(2, 2, this.Width - 4, this.Height - 4);
            ControlPaint.DrawBorder(gx, Border, Color.Red, ButtonBorderStyle.Dashed);

           // Handles and their hit rectangles belong only to the focused label. After a focused
           // paint, the stored rectangles keep their last values until the next one.
           if (this.Focused)
           {
               DrawEditableRectangle(gx, Brushes.Red);
           }
           sfx.Dispose();
           brush.Dispose();
        }
        /// <summary>
        /// Computes the eight handle squares from the current Width and Height, and keeps them for
        /// the mouse hit tests. For a 200x80 control, NW sits at (0,0), N at (98,0), E at (196,38)
        /// and SE at (196,76), each 4×4.
        /// </summary>
        private void DrawEditableRectangle(Graphics g, Brush brush)
        {
            mNWRect = new Rectangle(new Point(0, 0
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mNRect = new Rectangle(new Point(
                        Width / 2 - DRAG_HANDLE_SIZE / 2, 0
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mNERect = new Rectangle(new Point(
                        Width - DRAG_HANDLE_SIZE, 0
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mWRect = new Rectangle(new Point(
                        0, Height / 2 - DRAG_HANDLE_SIZE / 2
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mERect = new Rectangle(new Point(
                        Width - DRAG_HANDLE_SIZE, Height / 2 - DRAG_HANDLE_SIZE / 2
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mSWRect = new Rectangle(new Point(
                        0, Height - DRAG_HANDLE_SIZE
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mSRect = new Rectangle(new Point(
                        Width / 2 - DRAG_HANDLE_SIZE / 2, Height - DRAG_HANDLE_SIZE
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));
            mSERect = new Rectangle(new Point(
                        Width - DRAG_HANDLE_SIZE, Height - DRAG_HANDLE_SIZE
                        ), new Size(DRAG_HANDLE_SIZE, DRAG_HANDLE_SIZE));

            g.FillRectangle(brush, mNWRect);
            g.FillRectangle(brush, mNRect);
            g.FillRectangle(brush, mNERect);
            g.FillRectangle(brush, mWRect);
            g.FillRectangle(brush, mERect);
            g.FillRectangle(brush, mSWRect);
            g.FillRectangle(brush, mSRect);
            g.FillRectangle(brush, mSERect);
        }

    }
}
