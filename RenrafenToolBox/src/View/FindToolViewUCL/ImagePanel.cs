/*
 * Shows a strip of 16×16 icons placed left to right and centred vertically. After every addition,
 * and whenever the panel's size changes, SortImg lays the icons out again and resizes the panel's
 * width to fit them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    internal partial class ImagePanel : DevExpress.XtraEditors.XtraUserControl
    {
        public ImagePanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 添加图片
        /// </summary>
        public void AddImages(IList<Image> imgList)
        {
            if (imgList == null || imgList.Count < 1)
                return;


            for (int i = 0; i < imgList.Count; i++)
            {
                DevExpress.XtraEditors.PictureEdit picTmp = new DevExpress.XtraEditors.PictureEdit();
                // Clip mode with MiddleCenter shows the image at its own size, centred and cropped
                // to the 16×16 box. AddImage uses Zoom instead.
                picTmp.Image = imgList[i] as Image;
                picTmp.Properties.Appearance.BackColor = Color.Transparent;
                picTmp.Properties.Appearance.Options.UseBackColor = true;
                picTmp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                picTmp.Properties.ShowMenu = false;
                picTmp.Properties.PictureAlignment = ContentAlignment.MiddleCenter;
                picTmp.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
                picTmp.Size = new System.Drawing.Size(16, 16);
                this.Controls.Add(picTmp);
            }


            SortImg();
        }


        /// <summary>
        /// 添加一张图片
        /// </summary>
        public void AddImage(Image img)
        {
            if (img == null)
                return;

            DevExpress.XtraEditors.PictureEdit picTmp = new DevExpress.XtraEditors.PictureEdit();
            picTmp.Image = img;
            picTmp.Properties.Appearance.BackColor = Color.Transparent;
            picTmp.Properties.Appearance.Options.UseBackColor = true;
            picTmp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            picTmp.Properties.ShowMenu = false;
            picTmp.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            picTmp.Size = new System.Drawing.Size(16, 16);
            this.Controls.Add(picTmp);

            SortImg();
        }

        /// <summary>
        /// 对图片进行排列
        /// </summary>
        private void SortImg()
        {
            int iLeft = 1;
            // Subtracting 8, half the icon height, centres the icons: a height of 30 gives a top
            // of 7, and 16 gives 0. Panels shorter than 16 px are clamped to 0.
            int iTop =  this.Height / 2 - 8;
            if(iTop<0)
                iTop=0;

            // Icons start at 1 px with a 2 px gap between them, so three icons sit at 1, 19 and
            // 37, and the width becomes 55. An empty panel becomes 1 px wide.
            DevExpress.XtraEditors.PictureEdit picTmp=null;
            //重新排序
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is DevExpress.XtraEditors.PictureEdit)
                {
                    picTmp = this.Controls[i] as DevExpress.XtraEditors.PictureEdit;

                    picTmp.Left = iLeft;
                    picTmp.Top = iTop;
                    iLeft = iLeft + picTmp.Width +2;
                }
            }

            //重置宽度
            this.Width = iLeft;
        }


        /// <summary>
        /// Setting Width inside SortImg raises this handler once more. The second pass computes the
        /// same width, so the size does not change again and the repeated calls stop.
        /// </summary>
        private void ImagePanel_SizeChanged(object sender, EventArgs e)
        {
            SortImg();
        }
    }
}
