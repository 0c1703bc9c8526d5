/*
 * Names and writes QR-code PNG files. The public Create methods build a ThoughtWorks QRCodeEncoder
 * from string settings via CreateQRCodeEncoder, then SaveQRImage has CreateQRImage encode the text
 * as UTF-8. Optionally the encoder's scale is retuned so the picture fits a target pixel size with
 * a white margin, and a logo is stamped in the centre before saving. Exceptions from saving are
 * logged and reported as false. CreateQRImage changes the mutable encoder's scale, so a reused
 * encoder carries that scale into its next image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using ThoughtWorks.QRCode.Codec;
using BraveRel.Model.Enum;

namespace BraveRel.Comm
{
    public class QRCodeHandler
    {
        /// <summary>
        /// 获取二维码图片名称
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static string GetQRImageName(string itemId)
        {
            // The enum member formats by name, so itemId "42" gives "QRCodeImg_42.png".
            return $"{AttachmentCategory.QRCode}Img_{itemId}.png";
        }

        /// <summary>
        /// 获取缩略版二维码图片名称
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static string GetQRThumbnailImageName(string itemId)
        {
            // Adds the thumbnail enum name in front, e.g. "thumbnailQRCodeImg_42.png". This
            // matches the path CreateQRCodeWithThumbnail builds when filePath ends in a
            // GetQRImageName result.
            return $"{ImgSize.thumbnail}{GetQRImageName(itemId)}";
        }

        /// <summary>
        /// 获取微信二维码图片名称
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static string GetWeChatQRImageName(string itemId)
        {
            // For itemId "42" this yields "QRCodeWeChatImg_42.png".
            return $"{AttachmentCategory.QRCode}WeChatImg_{itemId}.png";
        }

        /// <summary>
        /// 创建二维码
        /// </summary>
        /// <param name="QRString">二维码内容</param>
        /// <param name="QRCodeEncodeMode">编码格式</param>
        /// <param name="QRCodeScale">图片放大比例</param>
        /// <param name="QRCodeVersion">二维码版本</param>
        /// <param name="QRCodeErrorCorrect">数据校验方式</param>
        /// <param name="filePath">二维码路径</param>
        /// <returns></returns>
        public static bool CreateQRCode(string QRString, string QRCodeEncodeMode, short QRCodeScale, int QRCodeVersion, string QRCodeErrorCorrect, string filePath, int size = 0, int border = 0, bool hasLogo = false, string logoFilePath = null)
        {
            bool result = true;
            // The encoder is built before the try. Only failures while encoding, resizing, drawing
            // or saving are logged and turned into false.
            QRCodeEncoder qrCodeEncoder = CreateQRCodeEncoder(QRCodeEncodeMode, QRCodeScale, QRCodeVersion, QRCodeErrorCorrect);
            try
            {
                SaveQRImage(qrCodeEncoder, QRString, filePath, size, border, hasLogo, logoFilePath);
            }
            catch (Exception e)
            {
                result = false;
                ExceptionHandler.HandleException(e);
            }

            return result;
        }


        /// <summary>
        /// 创建二维码（OSS）
        /// </summary>
        /// <param name="QRString">二维码内容</param>
        /// <param name="QRCodeEncodeMode">编码格式</param>
        /// <param name="QRCodeScale">图片放大比例</param>
        /// <param name="QRCodeVersion">二维码版本</param>
        /// <param name="QRCodeErrorCorrect">数据校验方式</param>
        /// <param name="filePath">二维码路径</param>
        /// <returns></returns>
        public static bool CreateQRCodeOSS(string QRString, string QRCodeEncodeMode, short QRCodeScale, int QRCodeVersion, string QRCodeErrorCorrect, string filePath, int size = 0, int border = 0, bool hasLogo = false, string logoFilePath = null)
        {
            bool result = true;
            // Runs the same steps as the CreateQRCode overload above and writes the image to
            // filePath.
            QRCodeEncoder qrCodeEncoder = CreateQRCodeEncoder(QRCodeEncodeMode, QRCodeScale, QRCodeVersion, QRCodeErrorCorrect);
            try
            {
                SaveQRImage(qrCodeEncoder, QRString, filePath, size, border, hasLogo, logoFilePath);
            }
            catch (Exception e)
            {
                result = false;
                ExceptionHandler.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// 创建二维码
        /// </summary>
        /// <param name="QRString">二维码内容</param>
        /// <param name="QRCodeEncodeMode">编码格式</param>
        /// <param name="QRCodeScale">图片放大比例</param>
        /// <param name="QRCodeVersion">二维码版本</param>
        /// <param name="QRCodeErrorCorrect">数据校验方式</param>
        /// <param name="filePath">二维码路径</param>
        /// <returns></returns>
        public static bool CreateQRCodeWithThumbnail(string QRString, string QRCodeEncodeMode, short QRCodeScale, int QRCodeVersion, string QRCodeErrorCorrect, string filePath, int size = 0, int border = 0, bool hasLogo = false, string logoFilePath = null)
        {
            bool result = true;
            QRCodeEncoder qrCodeEncoder = CreateQRCodeEncoder(QRCodeEncodeMode, QRCodeScale, QRCodeVersion, QRCodeErrorCorrect);
            try
            {
                SaveQRImage(qrCodeEncoder, QRString, filePath, size, border, hasLogo, logoFilePath);

                // The thumbnail goes next to the main file under the same name with the thumbnail
                // prefix: dir/QRCodeImg_42.png gives dir/thumbnailQRCodeImg_42.png.
                string thumnailPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath), ImgSize.thumbnail.ToString() + System.IO.Path.GetFileName(filePath));
                // The same encoder is reused, so the main image must be saved before these
                // overrides. Scale restarts at 1 so CreateQRImage grows it toward the thumbnail
                // width, the numeric value of ImgSize.thumbnail, with no border.
                qrCodeEncoder.QRCodeScale = 1;
                qrCodeEncoder.QRCodeVersion = 10;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                SaveQRImage(qrCodeEncoder, QRString, thumnailPath, (int)ImgSize.thumbnail, 0, hasLogo, logoFilePath);
            }
            catch (Exception e)
            {
                result = false;
                ExceptionHandler.HandleException(e);
            }

            return result;
        }

        /// <summary>
        /// 创建二维码
        /// </summary>
        /// <param name="QRString">二维码内容</param>
        /// <param name="QRCodeScale">图片放大比例</param>
        /// <param name="filePath">二维码路径</param>
        /// <param name="logoFilePath">二维码logo图片</param>
        /// <returns></returns>
        public static bool CreateQRCode(string QRString, short QRCodeScale, string filePath, string logoFilePath = null)
        {
            // These settings are read outside any try. A missing or unparseable version or hasLogo
            // value throws to the caller instead of returning false.
            string QRCodeEncodeMode = ConfigHelper.GetConfig("utility", "QRCodeSettings", "QRCodeEncodeMode");
            short QRCodeVersion = short.Parse(ConfigHelper.GetConfig("utility", "QRCodeSettings", "QRCodeVersion"));
            string QRCodeErrorCorrect = ConfigHelper.GetConfig("utility", "QRCodeSettings", "QRCodeErrorCorrect");
            bool hasLogo = bool.Parse(ConfigHelper.GetConfig("utility", "QRCodeSettings", "hasLogo"));
            if (hasLogo)
            {
                // A requested logo is dropped when no path is given or the file doesn't exist, and
                // the image is then made without one.
                if (string.IsNullOrEmpty(logoFilePath) || !System.IO.File.Exists(logoFilePath))
                {
                    hasLogo = false;
                }
            }

            // Size and border of 0 skip all resizing, so the image keeps whatever size the
            // configured scale and version give.
            return CreateQRCode(QRString, QRCodeEncodeMode, QRCodeScale, QRCodeVersion, QRCodeErrorCorrect, filePath, 0, 0, hasLogo, logoFilePath);
        }

        /// <summary>
        /// 创建二维码编码器
        /// </summary>
        /// <param name="QRCodeEncodeMode">编码格式</param>
        /// <param name="QRCodeScale">图片放大比例</param>
        /// <param name="QRCodeVersion">二维码版本</param>
        /// <param name="QRCodeErrorCorrect">数据校验方式</param>
        /// <returns></returns>
        private static QRCodeEncoder CreateQRCodeEncoder(string QRCodeEncodeMode, short QRCodeScale, int QRCodeVersion, string QRCodeErrorCorrect)
        {
            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
            // Matching is exact and case-sensitive. Any other mode text, null included, selects
            // BYTE, and any unknown error-correction text selects L.
            switch (QRCodeEncodeMode)
            {
                case "Byte": 
                    qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE; 
                    break;
                case "AlphaNumeric": 
                    qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC; 
                    break;
                case "Numeric": 
                    qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.NUMERIC; 
                    break;
                default: 
                    qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE; 
                    break;
            }

            switch (QRCodeErrorCorrect)
            {
                case "L": 
                    qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L; 
                    break;
                case "M": 
                    qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M; 
                    break;
                case "Q": 
                    qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.Q; 
                    break;
                case "H": 
                    qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H; 
                    break;
                default: 
                    qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L; 
                    break;
            }
            qrCodeEncoder.QRCodeScale = QRCodeScale;
            qrCodeEncoder.QRCodeVersion = QRCodeVersion;

            return qrCodeEncoder;
        }

        /// <summary>
        /// 保存二维码图片
        /// </summary>
        /// <param name="qrCodeEncoder">二维码编码器</param>
        /// <param name="qrString">二维码内容</param>
        /// <param name="filePath">二维码图片路径</param>
        /// <returns></returns>
        private static void SaveQRImage(QRCodeEncoder qrCodeEncoder, string qrString, string filePath, int size, int border, bool hasLogo, string logoFilePath)
        {
            // The file is written as PNG whatever extension filePath has, and the in-memory image
            // is disposed after the save.
            Image image = CreateQRImage(qrCodeEncoder, qrString, size, border, hasLogo, logoFilePath);
            image.Save(filePath, ImageFormat.Png);
            image.Dispose();
        }

        private static Image CreateQRImage(QRCodeEncoder qrCodeEncoder, string Content, int size, int border, bool hasLogo, string logoFilePath)
        {
            // This encode and the re-encodes below all pass UTF-8.
            Image image = qrCodeEncoder.Encode(Content, Encoding.GetEncoding("UTF-8"));

            // With size 0 or less the encoder's output is used as is; otherwise the scale is
            // fitted. Example: each scale step adds 25 pixels, scale 4 gives 100 and size is 180.
            // The loop keeps 125, 150 and 175, meets 200, restores scale 7 and stops with the
            // 175-pixel image.
            if (size > 0)
            {
                while(image.Width < size)
                {
                    qrCodeEncoder.QRCodeScale++;
                    var itemImg = qrCodeEncoder.Encode(Content, Encoding.GetEncoding("UTF-8"));
                    // Only an encoding still narrower than size replaces the current image. One
                    // that reaches size is discarded and the scale is stepped back.
                    if(itemImg.Width < size)
                    {
                        image = new Bitmap(itemImg);
                        itemImg.Dispose();
                        itemImg = null;
                    }
                    else
                    {
                        qrCodeEncoder.QRCodeScale--;
                        itemImg.Dispose();
                        itemImg = null;
                        break;
                    }
                }

                // Runs only when the first encoding was already wider than size. The scale drops
                // one step at a time until an image is narrower than size or the scale reaches 1.
                while (image.Width > size && qrCodeEncoder.QRCodeScale > 1)
                {
                    qrCodeEncoder.QRCodeScale--;
                    var itemImg = qrCodeEncoder.Encode(Content, Encoding.GetEncoding("UTF-8"));
                    image = new Bitmap(itemImg);
                    itemImg.Dispose();

                    if (image.Width < size)
                    {
                        break;
                    }
                }

                // If even scale 1 stays wider than size, this block is skipped and the oversized
                // image is returned unpadded.
                if (image.Width <= size)
                {
                    //画边框
                    if (border > 0)
                    {
                        // border is a minimum white margin per side, reached by shrinking the
                        // code. Continuing the example with border 10: 180 - 175 = 5 is below 20,
                        // so scale drops to 6, giving 150, and the margin of 30 ends the loop.
                        while (image.Width <= size &&(size - image.Width) < (border * 2) && qrCodeEncoder.QRCodeScale > 1)
                        {
                            qrCodeEncoder.QRCodeScale--;
                            var itemImg = qrCodeEncoder.Encode(Content, Encoding.GetEncoding("UTF-8"));
                            image = new Bitmap(itemImg);
                            itemImg.Dispose();
                        }
                    }

                    // The code is centred on a white size-by-size canvas. With 150 inside 180 both
                    // offsets are (180 - 150) / 2 = 15, and integer division puts any odd leftover
                    // pixel on the right and bottom.
                    if (image.Width < size)
                    {
                        //创建图画布
                        Bitmap bitmap_out = new Bitmap(size, size);
                        Graphics graphics = Graphics.FromImage(bitmap_out);
                        graphics.Clear(Color.White);
                        int start_X = 0;
                        int start_Y = 0;
                        if (image.Width <= size)
                        {
                            start_X = ((size - image.Width) / 2);
                        }

                        if (image.Height <= size)
                        {
                            start_Y = ((size - image.Height) / 2);
                        }

                        graphics.DrawImage(image, start_X, start_Y, image.Width, image.Height);
                        // The canvas is copied into a new Bitmap before its own Bitmap and
                        // Graphics are disposed, so the returned image stays usable.
                        image = new Bitmap(bitmap_out);
                        bitmap_out.Dispose();
                        bitmap_out = null;
                        graphics.Dispose();
                    }
                }
            }

            // The logo is drawn onto the final image in place, after padding, so its size follows
            // the padded width.
            if (hasLogo && !string.IsNullOrEmpty(logoFilePath))
            {
                AddLogoImage(image, logoFilePath);
            }

            return image;
        }

        private static void AddLogoImage(Image image, string logoFilePath)
        {
            // The logo box is a square whose side is 30% of the image width, rounded down: 180
            // gives 54. Both sides use the width.
            int logoMaxSize = image.Width * 30 / 100;
            int logoMaxSizeHeight = image.Width * 30 / 100;

            Image logoImg = Image.FromFile(logoFilePath);
            Bitmap LogoImage = new Bitmap(logoMaxSize, logoMaxSizeHeight);
            Graphics g = Graphics.FromImage(LogoImage);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; //清除锯齿
            Rectangle rectSoure = new Rectangle(0, 0, logoImg.Width, logoImg.Height);
            Rectangle rectScale = new Rectangle(0, 0, LogoImage.Width, LogoImage.Height);
            // The whole source logo is stretched into that square with high-quality interpolation,
            // so its aspect ratio is not kept.
            g.DrawImage(logoImg, rectScale, rectSoure, GraphicsUnit.Pixel);
            g.Dispose();

            Graphics graphics = Graphics.FromImage(image);
            // Centres the square: for a 180-pixel image and a 54-pixel logo, 90 - 27 = 63 on both
            // axes.
            int logoX = image.Width / 2 - LogoImage.Width / 2;
            int logoY = image.Height / 2 - LogoImage.Height / 2;
            graphics.DrawImage(LogoImage, new Rectangle(logoX, logoY, LogoImage.Width, LogoImage.Height), 0, 0, LogoImage.Width, LogoImage.Height, GraphicsUnit.Pixel);
            graphics.Dispose();
            LogoImage.Dispose();
            logoImg.Dispose();
        }
    }
}
