/*
 * Builds a fixed 80 by 19 pixel strip of four clickable pictures for moving left, moving right,
 * editing and deleting, and passes each picture's Click on through a matching public event. The
 * four events keep their handlers in private delegate fields that are updated without locks. Each
 * private click handler invokes its field only when a handler is attached. Hovering a picture
 * shows its border and leaving hides it again. Both also surface as hover and leave on the strip
 * itself, with leave passed on only when a cursor test finds the pointer outside the strip's
 * rectangle.
 */
namespace Renrafen.ToolBox.Controls
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class RenrafenToolsEdit : XtraUserControl
    {
        /// <summary>
        /// Backing delegates for the four public events; each is null until a handler is added and
        /// returns to null once Delegate.Remove takes out the last one.
        /// </summary>
        private EventHandler ClickLeftEvent;
        private EventHandler ClickRightEvent;
        private EventHandler ClickEditEvent;
        private EventHandler ClickDelEvent;
        private System.ComponentModel.IContainer components;
        private PictureEdit picLeft;
        private PictureEdit picRight;
        private PictureEdit picEdit;
        private PictureEdit picDel;
       
        
        /// <summary>
        /// Adds and removes handlers without a lock: read the field, build the combined delegate,
        /// and store it with Interlocked.CompareExchange only if the field still holds the value
        /// read. If another thread changed the field in between, CompareExchange returns that newer
        /// delegate, which differs from handler2, so the loop retries from it. ClickRight,
        /// ClickEdit and ClickDel use the same pattern on their own fields.
        /// </summary>
        public event EventHandler ClickLeft
        {
            add
            {
                EventHandler handler2;
                EventHandler ClickLeftEvent = this.ClickLeftEvent;
                do
                {
                    handler2 = ClickLeftEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    ClickLeftEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickLeftEvent, handler3, handler2);
                }
                while (ClickLeftEvent != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler ClickLeftEvent = this.ClickLeftEvent;
                do
                {
                    handler2 = ClickLeftEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    ClickLeftEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickLeftEvent, handler3, handler2);
                }
                while (ClickLeftEvent != handler2);
            }
        }

        public event EventHandler ClickRight
        {
            add
            {
                EventHandler handler2;
                EventHandler ClickRightEvent = this.ClickRightEvent;
                do
                {
                    handler2 = ClickRightEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    ClickRightEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickRightEvent, handler3, handler2);
                }
                while (ClickRightEvent != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler ClickRightEvent = this.ClickRightEvent;
                do
                {
                    handler2 = ClickRightEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    ClickRightEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickRightEvent, handler3, handler2);
                }
                while (ClickRightEvent != handler2);
            }
        }

        public event EventHandler ClickEdit
        {
            add
            {
                EventHandler handler2;
                EventHandler ClickEditEvent = this.ClickEditEvent;
                do
                {
                    handler2 = ClickEditEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    ClickEditEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickEditEvent, handler3, handler2);
                }
                while (ClickEditEvent != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler ClickEditEvent = this.ClickEditEvent;
                do
                {
                    handler2 = ClickEditEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    ClickEditEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickEditEvent, handler3, handler2);
                }
                while (ClickEditEvent != handler2);
            }
        }

        public event EventHandler ClickDel
        {
            add
            {
                EventHandler handler2;
                EventHandler ClickDelEvent = this.ClickDelEvent;
                do
                {
                    handler2 = ClickDelEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    ClickDelEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickDelEvent, handler3, handler2);
                }
                while (ClickDelEvent != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler ClickDelEvent = this.ClickDelEvent;
                do
                {
                    handler2 = ClickDelEvent;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    ClickDelEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.ClickDelEvent, handler3, handler2);
                }
                while (ClickDelEvent != handler2);
            }
        }
        public RenrafenToolsEdit()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Forwards the picture's Click with the original sender, so subscribers receive the
        /// PictureEdit that was clicked rather than this control; with no subscribers the click is
        /// dropped. The other three click handlers do the same for their own events.
        /// </summary>
        private void picLeft_Click(object sender, EventArgs e)
        {
            if (this.ClickLeftEvent != null)
            {
                this.ClickLeftEvent(sender, e);
            }
        }

        private void picRight_Click(object sender, EventArgs e)
        {
            if (this.ClickRightEvent != null)
            {
                this.ClickRightEvent(sender, e);
            }
        }

        private void picEdit_Click(object sender, EventArgs e)
        {
            if (this.ClickEditEvent != null)
            {
                this.ClickEditEvent(sender, e);
            }
        }

        private void picDel_Click(object sender, EventArgs e)
        {
            if (this.ClickDelEvent != null)
            {
                this.ClickDelEvent(sender, e);
            }
        }

        /// <summary>
        /// Showing the default border while hovered and removing it on leave is the pictures' only
        /// visual feedback; the hover is then raised as the strip's own MouseHover, so code
        /// listening on the strip sees it.
        /// </summary>
        private void picLeft_MouseHover(object sender, EventArgs e)
        {
            this.picLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.OnMouseHover(e);
        }
        /// <summary>
        /// Leave handlers go through RaiseMouseLeave rather than OnMouseLeave, so leaving one
        /// picture does not by itself raise the strip's MouseLeave.
        /// </summary>
        private void picLeft_MouseLeave(object sender, EventArgs e)
        {
            this.picLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
           this.RaiseMouseLeave(e);
        }
        private void picRight_MouseLeave(object sender, EventArgs e)
        {
            this.picRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RaiseMouseLeave(e);
        }
        private void picRight_MouseHover(object sender, EventArgs e)
        {
            this.picRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.OnMouseHover(e);
        }
        private void picEdit_MouseLeave(object sender, EventArgs e)
        {
            this.picEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RaiseMouseLeave(e);
        }
        private void picEdit_MouseHover(object sender, EventArgs e)
        {
            this.picEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.OnMouseHover(e);
        }
        private void picDel_MouseHover(object sender, EventArgs e)
        {
            this.picDel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.OnMouseHover(e);
        }
        private void picDel_MouseLeave(object sender, EventArgs e)
        {
            this.picDel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RaiseMouseLeave(e);
        }
        /// <summary>
        /// Builds the strip's client rectangle in screen coordinates, then raises MouseLeave only
        /// when Cursor.Position falls outside it.
        /// </summary>
        private void RaiseMouseLeave(EventArgs e)
        {
            Rectangle rectangle = base.RectangleToScreen(base.ClientRectangle);
            Point position = Cursor.Position;
            if (!rectangle.Contains(position))
            {
                this.OnMouseLeave(e);
            }
        }
        /// <summary>
        /// The picture controls are children in Controls and are released by base.Dispose; the
        /// components container is disposed only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each PictureEdit gets a hand cursor, a zoomed image from the class resources, a
        /// transparent background, no context menu, a tooltip, and its hover, leave and click
        /// handlers. Each is 19 by 19 and docked left at x 0, 19, 38 and 57, so together they fill
        /// 76 of the strip's 80 pixels. Equal minimum and maximum sizes pin the control at 80 by
        /// 19. BeginInit and EndInit bracket the property changes so each editor applies them
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenrafenToolsEdit));
            this.picDel = new DevExpress.XtraEditors.PictureEdit();
            this.picEdit = new DevExpress.XtraEditors.PictureEdit();
            this.picRight = new DevExpress.XtraEditors.PictureEdit();
            this.picLeft = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picDel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // picDel
            // 
            this.picDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.picDel.EditValue = ((object)(resources.GetObject("picDel.EditValue")));
            this.picDel.Location = new System.Drawing.Point(57, 0);
            this.picDel.Name = "picDel";
            this.picDel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picDel.Properties.Appearance.Options.UseBackColor = true;
            this.picDel.Properties.ShowMenu = false;
            this.picDel.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picDel.Size = new System.Drawing.Size(19, 19);
            this.picDel.TabIndex = 3;
            this.picDel.ToolTip = "删除";
            this.picDel.MouseLeave += new System.EventHandler(this.picDel_MouseLeave);
            this.picDel.MouseHover += new System.EventHandler(this.picDel_MouseHover);
            this.picDel.Click += new System.EventHandler(this.picDel_Click);
            // 
            // picEdit
            // 
            this.picEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.picEdit.EditValue = ((object)(resources.GetObject("picEdit.EditValue")));
            this.picEdit.Location = new System.Drawing.Point(38, 0);
            this.picEdit.Name = "picEdit";
            this.picEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picEdit.Properties.Appearance.Options.UseBackColor = true;
            this.picEdit.Properties.ShowMenu = false;
            this.picEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picEdit.Size = new System.Drawing.Size(19, 19);
            this.picEdit.TabIndex = 2;
            this.picEdit.ToolTip = "修改";
            this.picEdit.MouseLeave += new System.EventHandler(this.picEdit_MouseLeave);
            this.picEdit.MouseHover += new System.EventHandler(this.picEdit_MouseHover);
            this.picEdit.Click += new System.EventHandler(this.picEdit_Click);
            // 
            // picRight
            // 
            this.picRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.picRight.EditValue = ((object)(resources.GetObject("picRight.EditValue")));
            this.picRight.Location = new System.Drawing.Point(19, 0);
            this.picRight.Name = "picRight";
            this.picRight.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picRight.Properties.Appearance.Options.UseBackColor = true;
            this.picRight.Properties.ShowMenu = false;
            this.picRight.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picRight.Size = new System.Drawing.Size(19, 19);
            this.picRight.TabIndex = 1;
            this.picRight.ToolTip = "右移";
            this.picRight.MouseLeave += new System.EventHandler(this.picRight_MouseLeave);
            this.picRight.MouseHover += new System.EventHandler(this.picRight_MouseHover);
            this.picRight.Click += new System.EventHandler(this.picRight_Click);
            // 
            // picLeft
            // 
            this.picLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLeft.EditValue = ((object)(resources.GetObject("picLeft.EditValue")));
            this.picLeft.Location = new System.Drawing.Point(0, 0);
            this.picLeft.Name = "picLeft";
            this.picLeft.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picLeft.Properties.Appearance.Options.UseBackColor = true;
            this.picLeft.Properties.ShowMenu = false;
            this.picLeft.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picLeft.Size = new System.Drawing.Size(19, 19);
            this.picLeft.TabIndex = 0;
            this.picLeft.ToolTip = "左移";
            this.picLeft.MouseLeave += new System.EventHandler(this.picLeft_MouseLeave);
            this.picLeft.MouseHover += new System.EventHandler(this.picLeft_MouseHover);
            this.picLeft.Click += new System.EventHandler(this.picLeft_Click);
            // 
            // RenrafenToolsEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.picDel);
            this.Controls.Add(this.picEdit);
            this.Controls.Add(this.picRight);
            this.Controls.Add(this.picLeft);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MaximumSize = new System.Drawing.Size(80, 19);
            this.MinimumSize = new System.Drawing.Size(80, 19);
            this.Name = "RenrafenToolsEdit";
            this.Size = new System.Drawing.Size(80, 19);
            ((System.ComponentModel.ISupportInitialize)(this.picDel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
