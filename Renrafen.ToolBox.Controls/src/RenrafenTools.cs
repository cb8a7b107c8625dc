/*
 * Shows one fixed 90 by 90 tool slot and turns user input on it into events for the host. The host
 * calls Initial to fill the slot with a code, a name, an image, an edit flag and a position, and
 * an empty code marks the slot as empty. Every inner control sends its click and mouse events to
 * the same handlers, so the whole tile acts as one target. A click raises ToolsAdd for an empty
 * slot or ToolsClicked for a filled one, while hover and leave turn a border and background on and
 * off. When editing is allowed, a RenrafenToolsEdit bar at the top of the image area appears while
 * the pointer is over it, and its delete, edit, left and right buttons raise the matching events
 * with the stored code and index.
 */
namespace Renrafen.ToolBox.Controls
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class RenrafenTools : XtraUserControl
    {
        #region 事件

        #region 增加工具
        /// <summary>
        /// 增加工具代理
        /// </summary>
        /// <param name="index">当前位置</param>
        public delegate void ToolsAddHandler(int index);

        /// <summary>
        /// 增加工具事件
        /// </summary>
        public event ToolsAddHandler ToolsAdd;
        #endregion 

        #region 单击工具
        /// <summary>
        /// 单击工具事件
        /// </summary>
        /// <param name="strToolCode"></param>
        /// <param name="strToolsName"></param>
        public delegate void ToolsClickedHandler(string strToolCode, string strToolsName);

        /// <summary>
        /// 单击工具事件
        /// </summary>
        public event ToolsClickedHandler ToolsClicked;
        
        #endregion 

        #region 删除工具
        /// <summary>
        /// 删除工具事件
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="index">位置标记</param>
        public delegate void ToolsDelHandler(string toolCode, int index);

        /// <summary>
        /// 删除工具事件
        /// </summary>
        public event ToolsDelHandler ToolsDel;
        
        #endregion 

        #region 编辑工具
        /// <summary>
        /// 编辑事件
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="index">位置标记</param>
        public delegate void ToolsEditHandler(string toolCode, int index);

        /// <summary>
        /// 编辑事件
        /// </summary>
        public event ToolsEditHandler ToolsEdit;
        
        #endregion 

        #region 左移
        /// <summary>
        /// 左移事件
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="index">位置标记</param>
        public delegate void ToolsMoveLeftHandler(string toolCode, int index);

        /// <summary>
        /// 左移事件
        /// </summary>
        public event ToolsMoveLeftHandler ToolsMoveLeft;

        #endregion 

        #region 右移
        /// <summary>
        /// 右移事件
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="index">位置标记</param>
        public delegate void ToolsMoveRightHandler(string toolCode, int index);

        /// <summary>
        /// 右移事件
        /// </summary>
        public event ToolsMoveRightHandler ToolsMoveRight;
        
        #endregion 
        #endregion 

        #region 字段

        /// <summary>
        /// 设置控件
        /// </summary>
        private RenrafenToolsEdit toolsEdit = null;

        /// <summary>
        /// 工具编码
        /// </summary>
        private string toolCode = null;//工具

        /// <summary>
        /// 是否可编辑
        /// </summary>
        private bool canEdit;

        /// <summary>
        /// 位置
        /// </summary>
        private int _index;

        private System.ComponentModel.IContainer components;
        private LabelControl lblName;
        /// <summary>
        /// picAdd and lnkAdd are hidden by ChangeControlState on construction and on every Initial
        /// call, and no shown code makes them visible again.
        /// </summary>
        private PictureEdit picAdd;
        private HyperLinkEdit lnkAdd;
        /// <summary>
        /// Panel1 shows the tool image as its background and hosts the edit bar; Panel2, at least
        /// 19 pixels high, holds the name label.
        /// </summary>
        private SplitContainer splitContainer1;
        private PanelControl panelWhole;
        #endregion 

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RenrafenTools()
        {
            InitializeComponent();
    
            // Sets the child visibility before any Initial call, so a new tile shows only its name
            // label.
            ChangeControlState();
        }
        #endregion 

        #region 公开方法

        #region Initial初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="toolCode">功能编码</param>
        /// <param name="toolName">功能名称</param>
        /// <param name="toolImg">功能图片</param>
        /// <param name="canEdit">是否可编辑</param>
        /// <param name="index">位置</param>
        public void Initial(string toolCode, string toolName, Image toolImg, bool canEdit,int index)
        {
            _index = index;
            // Set before the code check, so clearing a slot with a null name also empties the
            // label.
            lblName.Text = toolName;
            this.toolCode = toolCode;
            // A filled slot sets the image; with an empty code the previous background is cleared.
            if (!string.IsNullOrEmpty(this.toolCode))
            {
                if (toolImg != null)
                {
                    splitContainer1.Panel1.BackgroundImage = toolImg;
                }
                else
                {
                    // A filled slot without its own image falls back to a built-in resource image.
                    splitContainer1.Panel1.BackgroundImage = Properties.Resources.主工具栏_教程;
                }
            }
            else
            {
                splitContainer1.Panel1.BackgroundImage = null;
            }

            //控件是否初始化
            this.canEdit = canEdit;
            // The edit bar is created on the first Initial call with canEdit true and kept
            // afterwards; a later call with false does not remove it, but OnMonseMove then keeps
            // it hidden because it checks canEdit.
            if (canEdit)
            {
                if (toolsEdit==null)
                {
                    toolsEdit = new RenrafenToolsEdit();
                    // Added to Panel1 so it overlays the top of the tool image, and Dock Top keeps
                    // it as wide as the image area.
                    splitContainer1.Panel1.Controls.Add(toolsEdit);
                    toolsEdit.Location = new Point(0, 0);
                    toolsEdit.Dock = DockStyle.Top;
                    // Starts hidden; OnMonseMove shows it only while the pointer is inside it.
                    toolsEdit.Visible = false;
                    toolsEdit.ClickDel += toolsEdit_ClickDel;
                    toolsEdit.ClickEdit += toolsEdit_ClickEdit;
                    toolsEdit.ClickLeft += toolsEdit_ClickLeft;
                    toolsEdit.ClickRight += toolsEdit_ClickRight;
                    toolsEdit.MouseLeave += toolsEdit_MouseLeave;//设置按钮鼠标移出事件
                }
            }            
            ChangeControlState();
        }

        void toolsEdit_MouseLeave(object sender, EventArgs e)
        {
            if (toolsEdit!=null)
            {
                Rectangle editScreen = toolsEdit.RectangleToScreen(toolsEdit.ClientRectangle);
                Point point = Cursor.Position;
                // MouseLeave also fires when the pointer moves onto a child control, so the cursor
                // position is checked before the bar is hidden.
                if (!editScreen.Contains(point))//是否进入控件所在区域
                {
                    toolsEdit.Visible = false;
                }
            }
        }

        /// <summary>
        /// Each button handler raises its event only if the host subscribed, and passes the code
        /// and index from the last Initial call.
        /// </summary>
        void toolsEdit_ClickRight(object sender, EventArgs e)
        {
            if (ToolsMoveRight!=null)
            {
                ToolsMoveRight.Invoke(toolCode, _index);
            }
        }

        void toolsEdit_ClickLeft(object sender, EventArgs e)
        {
            if (ToolsMoveLeft!=null)
            {
                ToolsMoveLeft.Invoke(toolCode, _index);
            }
        }

        void toolsEdit_ClickEdit(object sender, EventArgs e)
        {
            if (ToolsEdit!=null)
            {
                ToolsEdit.Invoke(toolCode, _index);
            }
        }

        void toolsEdit_ClickDel(object sender, EventArgs e)
        {
            if (ToolsDel != null)
            {
                ToolsDel.Invoke(toolCode, _index);
            }
            // After the host is told, the tile resets itself to an empty slot at the same index
            // with editing off, so the next click raises ToolsAdd and the edit bar stays hidden.
            this.Initial(null, null, null, false, _index);
        }
        #endregion 

        #endregion 
        #region 私有方法

        /// <summary>
        /// 改变控件状态
        /// </summary>
        private void ChangeControlState()
        {
            // Always hides the add picture and link and shows the name label, whatever the slot
            // holds.
            picAdd.Visible = false;
            lnkAdd.Visible = false;
            lblName.Visible = true;
        }

        /// <summary>
        /// 鼠标放置事件
        /// </summary>
        private void OnMouseHover()
        {
            // The rectangle is the tile's client area: for a 90 by 90 tile at screen (100, 200),
            // x from 100 to 189 and y from 200 to 289 count as inside.
            Rectangle toolsScreen = this.RectangleToScreen(this.ClientRectangle);
            Point point = Cursor.Position;
            // MouseHover reaches this method from child controls too, so the cursor is tested
            // against the whole tile and the sender is not used.
            if (toolsScreen.Contains(point))//是否进入控件所在区域
            {
                panelWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                panelWhole.BackgroundImage = Properties.Resources.bg;
            }
        }
        
        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        private void OnMouseLeave()
        {
            Rectangle toolsScreen = this.RectangleToScreen(this.ClientRectangle);
            Point point = Cursor.Position;
            // MouseLeave also fires when the pointer moves from the tile onto one of its children;
            // the highlight is removed only when the cursor is outside the tile's rectangle.
            if (!toolsScreen.Contains(point))//是否进入控件所在区域
            {
                panelWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                panelWhole.BackgroundImage = null;
            }
        }
        
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        private void OnMonseMove()
        {
            if (toolsEdit != null)
            {
                Rectangle editScreen = toolsEdit.RectangleToScreen(toolsEdit.ClientRectangle);
                Point point = Cursor.Position;
                // Shows the bar only for an editable, filled slot while the cursor is inside the
                // bar's rectangle; any other position over the tile hides it again.
                if (canEdit && !string.IsNullOrEmpty(toolCode) && editScreen.Contains(point))//是否进入控件所在区域
                {
                    toolsEdit.Visible = true;
                }
                else
                {
                    toolsEdit.Visible = false; 
                }
            }
        }

        #endregion 
        #region 事件处理
        /// <summary>
        /// Wired to MouseMove of the control, panelWhole, splitContainer1, Panel1, picAdd, lnkAdd
        /// and lblName, so the edit bar state is refreshed wherever the pointer is on the tile.
        /// </summary>
        private void RenrafenTools_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMonseMove();
        }

        /// <summary>
        /// Shared Click handler for every part of the tile, including Panel2, so the slot state
        /// alone decides which event is raised.
        /// </summary>
        private void RenrafenTools_Click(object sender, EventArgs e)
        {
            // A null or empty code means an empty slot, so the host is asked to add a tool at this
            // index.
            if (string.IsNullOrEmpty(toolCode))
            {
                if (ToolsAdd != null)
                {
                    this.ToolsAdd.Invoke(_index);
                }
            }
            else
            {
                if (ToolsClicked != null)
                {
                    // The name is read back from lblName, so it reports what the last Initial call
                    // set.
                    this.ToolsClicked.Invoke(toolCode, lblName.Text);
                }
            }
        }

        private void RenrafenTools_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave();
        }

        private void RenrafenTools_MouseHover(object sender, EventArgs e)
        {
            this.OnMouseHover();
        }

        /// <summary>
        /// Disposes the designer components when disposing; the edit bar is a child in Panel1's
        /// Controls and Windows Forms disposes it along with its parent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenrafenTools));
            this.panelWhole = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lnkAdd = new DevExpress.XtraEditors.HyperLinkEdit();
            this.picAdd = new DevExpress.XtraEditors.PictureEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelWhole)).BeginInit();
            this.panelWhole.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWhole
            // 
            this.panelWhole.BackgroundImage = Renrafen.ToolBox.Controls.Properties.Resources.bg;
            this.panelWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWhole.Controls.Add(this.splitContainer1);
            this.panelWhole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWhole.Location = new System.Drawing.Point(0, 0);
            this.panelWhole.Margin = new System.Windows.Forms.Padding(0);
            this.panelWhole.MaximumSize = new System.Drawing.Size(90, 90);
            this.panelWhole.MinimumSize = new System.Drawing.Size(90, 90);
            this.panelWhole.Name = "panelWhole";
            this.panelWhole.Padding = new System.Windows.Forms.Padding(3);
            this.panelWhole.Size = new System.Drawing.Size(90, 90);
            this.panelWhole.TabIndex = 7;
            this.panelWhole.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.panelWhole.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.panelWhole.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.panelWhole.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.splitContainer1.Panel1.Controls.Add(this.lnkAdd);
            this.splitContainer1.Panel1.Controls.Add(this.picAdd);
            this.splitContainer1.Panel1.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.splitContainer1.Panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.splitContainer1.Panel1.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.splitContainer1.Panel1.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblName);
            this.splitContainer1.Panel2.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.splitContainer1.Panel2MinSize = 19;
            this.splitContainer1.Size = new System.Drawing.Size(84, 84);
            this.splitContainer1.SplitterDistance = 64;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 6;
            this.splitContainer1.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.splitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.splitContainer1.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.splitContainer1.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // lnkAdd
            // 
            this.lnkAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkAdd.EditValue = "添加工具";
            this.lnkAdd.Location = new System.Drawing.Point(27, 29);
            this.lnkAdd.Name = "lnkAdd";
            this.lnkAdd.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkAdd.Properties.Appearance.Options.UseBackColor = true;
            this.lnkAdd.Properties.Appearance.Options.UseFont = true;
            this.lnkAdd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkAdd.Size = new System.Drawing.Size(53, 19);
            this.lnkAdd.TabIndex = 5;
            this.lnkAdd.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            this.lnkAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.lnkAdd.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.lnkAdd.Click += new System.EventHandler(this.RenrafenTools_Click);
            // 
            // picAdd
            // 
            this.picAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAdd.EditValue = ((object)(resources.GetObject("picAdd.EditValue")));
            this.picAdd.Location = new System.Drawing.Point(8, 27);
            this.picAdd.Name = "picAdd";
            this.picAdd.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picAdd.Properties.Appearance.Options.UseBackColor = true;
            this.picAdd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picAdd.Size = new System.Drawing.Size(17, 22);
            this.picAdd.TabIndex = 4;
            this.picAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.picAdd.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.picAdd.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            this.picAdd.Click += new System.EventHandler(this.RenrafenTools_Click);
            // 
            // lblName
            // 
            this.lblName.Appearance.Options.UseTextOptions = true;
            this.lblName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(84, 19);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "工具名称";
            this.lblName.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.lblName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.lblName.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.lblName.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            // 
            // RenrafenTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelWhole);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(90, 90);
            this.MinimumSize = new System.Drawing.Size(90, 90);
            this.Name = "RenrafenTools";
            this.Size = new System.Drawing.Size(90, 90);
            this.MouseLeave += new System.EventHandler(this.RenrafenTools_MouseLeave);
            this.Click += new System.EventHandler(this.RenrafenTools_Click);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenrafenTools_MouseMove);
            this.MouseHover += new System.EventHandler(this.RenrafenTools_MouseHover);
            ((System.ComponentModel.ISupportInitialize)(this.panelWhole)).EndInit();
            this.panelWhole.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lnkAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
