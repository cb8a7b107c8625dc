// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder: the QR code is made by the QRCoder package.
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public Bitmap Encode(string content)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, QRCodeGenerator.ECCLevel.M))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(4);
            }
        }
    }
}
