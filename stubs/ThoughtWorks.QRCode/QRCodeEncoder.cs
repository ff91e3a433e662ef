// Stand-in for ThoughtWorks.QRCode's QRCodeEncoder (the members the project calls), built over QRCoder (System.Drawing, libgdiplus on Mono).
using System.Drawing;
using System.Linq;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }

        public enum ERROR_CORRECTION { M }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        // 0 picks the smallest version that holds the data; a fixed version throws when the data does not fit.
        public int QRCodeVersion { get; set; }
        public int QRCodeScale { get; set; } = 4;

        // The text's bytes in the given encoding, QRCodeScale pixels per module, without a quiet zone.
        public Bitmap Encode(string content, Encoding encoding)
        {
            // Each byte as one ISO-8859-1 character, so QRCoder stores exactly these bytes.
            string bytes = new string(encoding.GetBytes(content).Select(b => (char)b).ToArray());
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(bytes, QRCodeGenerator.ECCLevel.M, false, false,
                QRCodeGenerator.EciMode.Default, QRCodeVersion == 0 ? -1 : QRCodeVersion))
            using (var code = new QRCoder.QRCode(data))
                return code.GetGraphic(QRCodeScale, Color.Black, Color.White, false);
        }
    }
}
