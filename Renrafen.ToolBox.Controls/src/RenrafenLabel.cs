/*
 * A label that, with ShowSuffix on, paints the SuffixText ending its text (e.g. the "*" of a
 * required field) in SuffixColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带彩色后缀的标签
    /// </summary>
    public class RenrafenLabel : Label
    {
        public bool ShowSuffix { get; set; }
        public string SuffixText { get; set; }
        public Color SuffixColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            string text = Text ?? "";
            if (!ShowSuffix || string.IsNullOrEmpty(SuffixText) || !text.EndsWith(SuffixText))
            {
                base.OnPaint(e);
                return;
            }
            string main = text.Substring(0, text.Length - SuffixText.Length);
            TextFormatFlags flags = TextFormatFlags.NoPadding;
            TextRenderer.DrawText(e.Graphics, main, Font, new Point(Padding.Left, Padding.Top), ForeColor, flags);
            int width = TextRenderer.MeasureText(e.Graphics, main, Font, Size.Empty, flags).Width;
            TextRenderer.DrawText(e.Graphics, SuffixText, Font, new Point(Padding.Left + width, Padding.Top), SuffixColor, flags);
        }
    }
}
