/*
 * Provides a tab control whose tabs sit on the left edge at a fixed size and are painted by its
 * own DrawItem handler rather than by the system. The parameterless constructor wires DrawItem in
 * InitializeComponent and then turns on owner drawing in TabSet. The selected tab is filled with a
 * fixed color and the others with biaocolor, each with left-aligned, vertically centred text.
 */
namespace Renrafen.ToolBox.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class TabControlTool : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// Fill for every tab that is not selected.
        /// </summary>
        private Brush biaocolor = Brushes.White;
        private IContainer components;

        public TabControlTool()
        {
            this.InitializeComponent();
            this.TabSet();
        }

        private void TabSet()
        {
            base.DrawMode = TabDrawMode.OwnerDrawFixed;
            base.Alignment = TabAlignment.Left;
            base.SizeMode = TabSizeMode.Fixed;
            base.Multiline = false;
            base.ItemSize = new Size(10, 50);
        }

        /// <summary>
        /// Takes the label from Controls[e.Index], so the child controls must be in the same order
        /// as the tab indices.
        /// </summary>
        private void tabLeft_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics graphics = e.Graphics;
            RectangleF bounds = GetTabRect(e.Index);
            if (e.Index == this.SelectedIndex)
            {
                SolidBrush brush = new SolidBrush(Color.FromArgb(0x38, 0x7e, 0xf5));
                graphics.FillRectangle(brush, bounds);
                Font font = new Font("宋体", 10f);
                SolidBrush brush2 = new SolidBrush(Color.Black);
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Near;
                graphics.DrawString(this.Controls[e.Index].Text, font, brush2, bounds, format);
                format.Dispose();
                brush2.Dispose();
                font.Dispose();
                brush.Dispose();
            }
            else
            {
                graphics.FillRectangle(this.biaocolor, bounds);
                Font font2 = new Font("宋体", 10f);
                SolidBrush brush3 = new SolidBrush(Color.Black);
                StringFormat format2 = new StringFormat();
                format2.LineAlignment = StringAlignment.Center;
                format2.Alignment = StringAlignment.Near;
                graphics.DrawString(this.Controls[e.Index].Text, font2, brush3, bounds, format2);
                format2.Dispose();
                brush3.Dispose();
                font2.Dispose();
            }
        }
        /// <summary>
        /// Registers with the given container but does not call TabSet, so the alignment, size and
        /// draw mode stay at their defaults.
        /// </summary>
        public TabControlTool(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // tabLeft
            // 
            this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabLeft_DrawItem);
            this.ResumeLayout(false);
        }
    }
}
