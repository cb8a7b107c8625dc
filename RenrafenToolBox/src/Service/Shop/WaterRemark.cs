/*
 * Stamps a text watermark onto an image file and writes the result as a JPEG. DrawTextWaterReMark
 * loads the source through a file stream and copies it onto a new bitmap of the same size. It then
 * draws the styled, semi-transparent and optionally rotated text, moves any file already at the
 * target path into a backup folder, and saves through the JPEG encoder found by GetCodecInfo.
 * Failures are logged and reported through errMsg and a false return instead of being thrown.
 */
using System;
using System.Text;
using System.Drawing;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.Shop
{
    class WaterRemark
    {
        //文字水印
        public static bool DrawTextWaterReMark(string srcImgAddr, string text, bool bold, bool italic, bool underline, bool shadow, float opacity, string fName, float fSize, Color fColor, float marleft, float marTop, double rotateAngle, string newFile, bool isRewrite, out string errMsg)
        {
            // Declared outside the try so the finally block can release whichever GDI+ objects
            // were created before an exception.
            Image srcImg = null;
            Graphics graphic = null;
            Bitmap bitmap = null;
            Font fontText = null;
            Brush rp = null;
            try
            {
                using (System.IO.FileStream srcStream = new System.IO.FileStream(srcImgAddr, System.IO.FileMode.Open))
                {
                    srcImg = Image.FromStream(srcStream);
                    int width = srcImg.Width;
                    int height = srcImg.Height;
                    // Drawing onto a new bitmap copy rather than onto the decoded image avoids
                    // calling Graphics.FromImage on the source, which throws for indexed-pixel
                    // images.
                    bitmap = new Bitmap(width, height);
                    graphic = Graphics.FromImage(bitmap);
                    graphic.DrawImage(srcImg, 0, 0, width, height);

                    FontStyle ftStyle = FontStyle.Regular;
                    if (bold)
                        ftStyle |= FontStyle.Bold;

                    if (italic)
                        ftStyle |= FontStyle.Italic;

                    if (underline)
                        ftStyle |= FontStyle.Underline;

                    // opacity is a transparency percentage, with alpha = 255 × (100 − opacity) /
                    // 100. So 0 gives 255 (opaque), 100 gives 0, and 30 gives 178.5, which
                    // Convert.ToInt32 rounds to the even 178.
                    int ddlCSAlpha = Convert.ToInt32(255f * (100f - opacity) / 100f);
                    // GraphicsUnit.Pixel makes fSize a pixel size rather than points.
                    fontText = new Font(fName, fSize, ftStyle, GraphicsUnit.Pixel);
                    rp = new SolidBrush(Color.FromArgb(ddlCSAlpha, fColor));
                    // The measured text box drives both the edge clamping and the rotation offset
                    // below.
                    SizeF sizeString = graphic.MeasureString(text, fontText);
                    // marleft and marTop are fractions of the image size. If the text would run
                    // past the right edge, the fraction is pulled back so the text ends at it;
                    // e.g. width 800, text 200, marleft 0.9: 200 + 720 > 800, so marleft becomes
                    // 0.75 and x = 600.
                    if (sizeString.Width + marleft * srcImg.Width > srcImg.Width)
                        marleft = (srcImg.Width - sizeString.Width) / srcImg.Width;

                    // The same clamp applied vertically, so the measured text box ends at the
                    // bottom edge.
                    if (sizeString.Height + marTop * srcImg.Height > srcImg.Height)
                        marTop = (srcImg.Height - sizeString.Height) / srcImg.Height;

                    PointF pf = new PointF(width * marleft, height * marTop);

                    // Converts degrees to radians for Math.Sin and Math.Cos; RotateTransform below
                    // takes degrees.
                    double rotateRadian = (rotateAngle / 180) * Math.PI;
                    // The shift depends on the text box and the angle and is zero at 0°: sin 0 = 0
                    // and cos 0 = 1 give (w − w) / 2 and (h − h) / 2.
                    graphic.TranslateTransform(
                                (float)((sizeString.Width + (float)(sizeString.Height * Math.Sin(rotateRadian)) - (float)(sizeString.Width * Math.Cos(rotateRadian))) / 2),
                                (sizeString.Height - (float)(sizeString.Height * Math.Cos(rotateRadian)) - (float)(sizeString.Width * Math.Sin(rotateRadian))) / 2);

                    // The rotation turns drawing coordinates about the surface origin, so the
                    // point pf is rotated along with the text.
                    graphic.RotateTransform((float)rotateAngle);

                    graphic.DrawString(text, fontText, rp, pf);
                    graphic.ResetTransform();
                    graphic.Dispose();
                    // The source stream is released here and the source image at 78, before the
                    // existing target is moved or written. This lets newFile name the source file
                    // itself.
                    srcStream.Close();
                    System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters();
                    // JPEG quality 89 on the encoder's 0–100 scale.
                    System.Drawing.Imaging.EncoderParameter encoderParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality,
                        89L);
                    ep.Param[0] = encoderParam;
                    //处理反斜杠
                    newFile = newFile.Replace("\\\\", "\\").Replace("//", "/");
                    // An existing target is moved into a bak folder beside it, but only when no
                    // file of that name is already there, so the first backup is kept and later
                    // runs do not replace it.
                    if (System.IO.File.Exists(newFile))
                    {
                        string folder = System.IO.Path.GetDirectoryName(newFile) + "\\bak\\";
                        string fileName = System.IO.Path.GetFileName(newFile);
                        if (!System.IO.Directory.Exists(folder))
                            System.IO.Directory.CreateDirectory(folder);
                        if (!System.IO.File.Exists(folder + fileName))   //没备份，备份
                            System.IO.File.Move(newFile, folder + fileName);
                    }
                    srcImg.Dispose();
                    // The output is always JPEG-encoded, whatever newFile's extension is.
                    bitmap.Save(newFile, GetCodecInfo("image/jpeg"), ep);
                    bitmap.Dispose();
                    errMsg = "";
                    return true;
                }
            }
            catch (Exception e)
            {
                // The exception text is logged with the target path and returned in errMsg;
                // callers see false rather than an exception.
                Log.WriteLog(e + "文件名：" + newFile);
                errMsg = e.ToString();
                return false;
            }
            finally
            {
                // Releases whatever was created when an exception cut the try short; on success
                // these objects were already disposed above.
                if (srcImg != null)
                    srcImg.Dispose();

                if (graphic != null)
                    graphic.Dispose();

                if (bitmap != null)
                    bitmap.Dispose();

                if (fontText != null)
                    fontText.Dispose();

                if (rp != null)
                    rp.Dispose();
            }
        }

        /// <summary>
        /// A linear scan of the installed GDI+ encoders for an exact, case-sensitive MIME match;
        /// returns null when none matches.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetCodecInfo(string mimeType)
        {
            System.Drawing.Imaging.ImageCodecInfo[] CodecInfo = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            foreach (System.Drawing.Imaging.ImageCodecInfo ici in CodecInfo)
            {
                if (ici.MimeType == mimeType) return ici;
            }
            return null;
        }
    }
}
