// Stand-in for ThoughtWorks.QRCode's QRCodeEncoder (the library is not served by NuGet here).
// Holds only the members BraveRel.Comm (QRCodeHandler) and BraveRel.WebService (AIOFileServer) call,
// written from those callers. The QR symbol itself is built by QRCoder; this class draws it as a
// System.Drawing.Bitmap, QRCodeScale pixels per module, without a quiet zone (callers add their own
// white border), so a version 3 code (29 modules) at scale 4 is 116 px wide.
using System;
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public QRCodeEncoder()
        {
            QRCodeEncodeMode = ENCODE_MODE.BYTE;
            QRCodeErrorCorrect = ERROR_CORRECTION.M;
            QRCodeVersion = 0;
            QRCodeScale = 4;
        }

        /// <summary>Kept as set; QRCoder picks the segment mode that fits the content.</summary>
        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        /// <summary>1 to 40; 0 lets the smallest version that holds the content be chosen.</summary>
        public int QRCodeVersion { get; set; }

        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; }

        public Bitmap Encode(string content)
        {
            return Encode(content, Encoding.Default);
        }

        public Bitmap Encode(string content, Encoding encoding)
        {
            if (content == null)
                throw new ArgumentNullException("content");
            if (QRCodeScale < 1)
                throw new ArgumentOutOfRangeException("QRCodeScale");

            bool utf8 = encoding != null && encoding.CodePage == Encoding.UTF8.CodePage;
            int version = QRCodeVersion > 0 ? QRCodeVersion : -1;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, ToEccLevel(QRCodeErrorCorrect), utf8, false, QRCodeGenerator.EciMode.Default, version))
            {
                // ModuleMatrix carries a 4-module quiet zone on each side; it is left out here.
                int quiet = 4;
                int modules = data.ModuleMatrix.Count - quiet * 2;
                int scale = QRCodeScale;
                Bitmap image = new Bitmap(modules * scale, modules * scale);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    for (int y = 0; y < modules; y++)
                    {
                        var row = data.ModuleMatrix[y + quiet];
                        for (int x = 0; x < modules; x++)
                        {
                            if (row[x + quiet])
                                g.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
                        }
                    }
                }
                return image;
            }
        }

        private static QRCodeGenerator.ECCLevel ToEccLevel(ERROR_CORRECTION level)
        {
            switch (level)
            {
                case ERROR_CORRECTION.L: return QRCodeGenerator.ECCLevel.L;
                case ERROR_CORRECTION.Q: return QRCodeGenerator.ECCLevel.Q;
                case ERROR_CORRECTION.H: return QRCodeGenerator.ECCLevel.H;
                default: return QRCodeGenerator.ECCLevel.M;
            }
        }
    }
}
