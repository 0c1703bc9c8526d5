/*
 * Builds and transforms raster images with System.Drawing (GDI+): thumbnails in five fit modes,
 * picture and text watermarks, QR code overlays, two fixed-layout posters, crops, base64 encodings
 * and product QR codes with a caption strip. Most public methods take an object that may be an
 * HttpPostedFileBase, an HttpPostedFile, an Image or a file path, and decode it with
 * Image.FromStream or Image.FromFile. They then draw onto a new Bitmap through a Graphics and
 * either save to disk or return the result. The text watermark methods share one chain:
 * IsPixelFormatIndexed, ToDrawable, GetGraphics, then CopyToBase64 or ImageToBase64_GIF. Most
 * failures go to ExceptionHandler.HandleException and come back as false or an empty string.
 */
using System;
using System.Web;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using System.Drawing.Text;

namespace BraveRel.Comm
{
    /// <summary>
    /// Stateless static helpers; the only static field is the read-only table of pixel formats that
    /// the text watermark methods treat as not drawable.
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="uploadObject">上传图片资源</param>
        /// <param name="filePath">保存路径（物理路径）</param>
        /// <param name="newFileName">保存文件名</param>
        /// <param name="t_width">缩略图宽</param>
        /// <param name="t_height">缩略图高</param>
        public static bool CreateThumbnail(object uploadObject, string filePath, string newFileName, int t_width, int t_height)
        {
            // Uses fit mode Model1 and takes the output format from the file extension, e.g.
            // "a.PNG" gives png and "a.bmp" falls back to jpg; GetImgFormat runs before the inner
            // try block, so its exceptions reach the caller.
            return CreateThumbnail(uploadObject, filePath, newFileName, t_width, t_height, ThumbModel.Model1, GetImgFormat(newFileName));
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="uploadObject">上传图片资源</param>
        /// <param name="filePath">保存路径（物理路径）</param>
        /// <param name="newFileName">保存文件名</param>
        /// <param name="t_width">缩略图宽</param>
        /// <param name="t_height">缩略图高</param>
        /// <param name="tm">缩略图规则</param>
        public static bool CreateThumbnail(object uploadObject, string filePath, string newFileName, int t_width, int t_height, ThumbModel tm)
        {
            // Keeps the caller's fit mode and takes the output format from newFileName's
            // extension, as the first overload does.
            return CreateThumbnail(uploadObject, filePath, newFileName, t_width, t_height, tm, GetImgFormat(newFileName));
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="uploadObject">上传图片资源</param>
        /// <param name="filePath">保存路径（物理路径）</param>
        /// <param name="newFileName">保存文件名</param>
        /// <param name="t_width">缩略图宽</param>
        /// <param name="t_height">缩略图高</param>
        /// <param name="imgf">生成图片格式</param>
        public static bool CreateThumbnail(object uploadObject, string filePath, string newFileName, int t_width, int t_height, ImgFormat imgf)
        {
            // Uses Model1 with an explicit format; the format is not checked against newFileName,
            // so "a.png" with ImgFormat.jpg writes JPEG bytes under a .png name.
            return CreateThumbnail(uploadObject, filePath, newFileName, t_width, t_height, ThumbModel.Model1, imgf);
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="uploadObject">上传图片资源</param>
        /// <param name="filePath">保存路径（物理路径）</param>
        /// <param name="newFileName">保存文件名</param>
        /// <param name="t_width">缩略图宽</param>
        /// <param name="t_height">缩略图高</param>
        /// <param name="tm">缩略图规则</param>
        /// <param name="imgf">生成图片格式</param>
        public static bool CreateThumbnail(object uploadObject, string filePath, string newFileName, int t_width, int t_height, ThumbModel tm, ImgFormat imgf)
        {
            // These are declared outside the try so the finally block can dispose whichever
            // objects were created before a failure.
            Image img = null;
            Image srcImage = null;
            Bitmap map = null;
            Graphics g = null;
            MemoryStream m = null;
            try
            {
                // HttpPostedFileBase is tested before HttpPostedFile; any other object is cast to
                // string and opened as a path, so a null or non-string object makes Image.FromFile
                // throw, and the catch turns that into false.
                if (uploadObject is HttpPostedFileBase)
                {
                    srcImage = Image.FromStream((uploadObject as HttpPostedFileBase).InputStream);
                }
                else if (uploadObject is HttpPostedFile)
                {
                    srcImage = Image.FromStream((uploadObject as HttpPostedFile).InputStream);
                }
                else if (uploadObject is Image)
                {
                    // The caller's Image is used as is and disposed in the finally block, so it
                    // cannot be used after this call.
                    srcImage = uploadObject as Image;
                }
                else
                {
                    srcImage = Image.FromFile(uploadObject as string);
                }
                // x, y, i_width and i_height describe the source rectangle (the whole image by
                // default); the dage_* values describe where it lands on the thumbnail (the whole
                // canvas by default). Each mode below changes one or both.
                int x = 0;
                int y = 0;
                int i_width = srcImage.Width;
                int i_height = srcImage.Height;
                int dage_x = 0;
                int dage_y = 0;
                int dage_width = t_width;
                int dage_height = t_height;


                // The ratios are float divisions, so a zero height gives Infinity or NaN instead
                // of an exception; the Bitmap constructor further down then rejects the zero size.
                float t_ratio = (float)t_width / t_height;
                float s_ratio = (float)i_width / i_height;
                Rectangle srcArea;
                Rectangle dageArea;
                // Model1 scales the whole source to fit inside the thumbnail and centres it,
                // leaving margins. Example: source 800x400 (ratio 2) into 200x200 (ratio 1) takes
                // the else branch, giving 200x100 at (0,50).
                if (tm == ThumbModel.Model1)
                {
                    //保证短边*比例获取最大值模式（按原长宽比压缩图片，再裁剪压缩图片超出缩略图的部分）
                    if (t_ratio > s_ratio)
                    {
                        dage_height = t_height;
                        dage_width = (int)Math.Floor(s_ratio * t_height);
                    }
                    else
                    {
                        dage_height = (int)Math.Floor(t_width / s_ratio);
                        dage_width = t_width;
                    }
                    // These clamps keep the drawn area inside the canvas if float rounding pushes
                    // a side past the target.
                    dage_width = dage_width > t_width ? t_width : dage_width;
                    dage_height = dage_height > t_height ? t_height : dage_height;
                    // Integer division centres the picture; an odd margin puts the extra pixel on
                    // the far side, e.g. margin 51 gives offset 25.
                    dage_x = (t_width - dage_width) / 2;
                    dage_y = (t_height - dage_height) / 2;
                }
                else if (tm == ThumbModel.Model3)
                {
                    //按原长宽比压缩模式
                    float thumb_ratio = (float)t_width / t_height;
                    float image_ratio = (float)i_width / i_height;
                    // If the thumbnail is wider in proportion, full width is kept and the height
                    // is cut instead. Example: 400x800 into 200x100 gives i_height = floor(400/2)
                    // = 200 and y = 300.
                    if (thumb_ratio > image_ratio)
                    {
                        i_height = (int)Math.Floor(i_width / thumb_ratio);
                    }
                    else
                    {
                        i_width = (int)Math.Floor(i_height * thumb_ratio);
                    }
                    x = (srcImage.Width - i_width) / 2;
                    y = (srcImage.Height - i_height) / 2;
                }
                else if (tm == ThumbModel.Model4)
                {
                    x = (i_width - dage_width) / 2;
                    y = (i_height - dage_height) / 2;
                    if (i_height > dage_height) i_height = dage_height;
                    if (i_width > dage_width) i_width = dage_width;
                }
                else if (tm == ThumbModel.Model2)
                {
                    //按原长宽比压缩模式
                    float thumb_ratio = (float)t_width / t_height;
                    float image_ratio = (float)i_width / i_height;
                    if (thumb_ratio > image_ratio)
                    {
                        dage_height = t_height;
                        dage_width = (int)Math.Floor(image_ratio * t_height);
                        // Changing t_width or t_height here changes the Bitmap size created below;
                        // Model2 is the only mode that alters the canvas.
                        t_width = dage_width;
                    }
                    else
                    {
                        dage_height = (int)Math.Floor(t_width / image_ratio);
                        dage_width = t_width;
                        t_height = dage_height;
                    }
                }
                else if (tm == ThumbModel.Model5)
                {
                    float thumb_ratio = (float)t_width / t_height;
                    float image_ratio = (float)i_width / i_height;
                    if (image_ratio > thumb_ratio)
                    {
                        // Integer arithmetic: 800x400 into 200x200 gives dage_height = 200*400/800
                        // = 100, drawn over the top half with the lower half left empty.
                        dage_height = (t_width * i_height) / i_width;
                        dage_width = t_width;
                    }
                    else
                    {
                        // The source is cut from its top edge. Example: 400x800 into 200x200 gives
                        // i_height = 400*200/200 = 400, so the top 400x400 region fills the
                        // canvas.
                        i_height = (i_width * t_height) / t_width;
                    }
                }
                // The canvas uses t_width and t_height after any Model2 change; pixels that are
                // never drawn stay transparent.
                map = new Bitmap(t_width, t_height);
                g = Graphics.FromImage(map);
                // Only JPEG output gets a white background, because JPEG stores no alpha; PNG and
                // GIF output keep transparent margins.
                if (imgf == ImgFormat.jpg)
                {
                    g.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, t_width, t_height));
                    g.Clear(Color.White);
                }
                //高质量插值
                g.InterpolationMode = InterpolationMode.High;
                //高质量、低速度呈现
                g.SmoothingMode = SmoothingMode.HighQuality;


                #region 质量参数设置
                EncoderParameters encodeParams = new EncoderParameters(1);
                EncoderParameter encodeParam = new EncoderParameter(Encoder.Quality, 85L);
                encodeParams.Param[0] = encodeParam;
                #endregion
                // DrawImage scales srcArea into dageArea in pixel units, so one call does the
                // whole crop and resize.
                srcArea = new Rectangle(x, y, i_width, i_height);
                dageArea = new Rectangle(dage_x, dage_y, dage_width, dage_height);
                g.DrawImage(srcImage, dageArea/*dageArea缩略图输出位置及大小*/, srcArea, GraphicsUnit.Pixel);
                // FileMode.Create overwrites an existing file. The encoder is picked from imgf,
                // not from the extension in newFileName.
                using (FileStream fs = new FileStream(Path.Combine(filePath, newFileName), FileMode.Create))
                {
                    switch (imgf)
                    {
                        case ImgFormat.jpg:
                            map.Save(fs, ImageFormat.Jpeg);
                            break;
                        case ImgFormat.png:
                            map.Save(fs, ImageFormat.Png);
                            break;
                        case ImgFormat.gif:
                            map.Save(fs, ImageFormat.Gif);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any decode, draw or write error is handed to the handler and reported as false;
                // the finally block still disposes what was created.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            finally
            {
                if (map != null) map.Dispose();
                if (g != null) g.Dispose();
                if (srcImage != null) srcImage.Dispose();
                if (img != null) img.Dispose();
                if (m != null) m.Close();
            }
            // True is returned only after the thumbnail has been written.
            return true;
        }
        /// <summary>
        /// 添加图片水印
        /// </summary>
        /// <param name="uploadObject">上传的图片资源（通过Post）传值*只支持(HttpPostedFileBase,HttpPostedFile)</param>
        /// <param name="waterImgPath">水印图片路径（物理路径）</param>
        /// <param name="targetImg">保存路径（物理路径）</param>
        /// <param name="alpha">水印图片透明度</param>
        /// <param name="position">水印位置</param>
        public static bool AddWaterImage(object uploadObject, string waterImgPath, string targetImg, float alpha, string position)
        {
            // Nothing happens, and false is returned, when alpha is 0, uploadObject is null or
            // waterImgPath is blank. This method has no try/catch, so decode and save errors reach
            // the caller.
            bool isAdded = false;
            if (alpha != 0 && uploadObject != null && !string.IsNullOrWhiteSpace(waterImgPath))
            {
                Image srcImage = null;
                // An Image instance is not accepted here: it falls to the string branch, where the
                // cast yields null and Image.FromFile throws.
                if (uploadObject is HttpPostedFileBase)
                {
                    srcImage = Image.FromStream((uploadObject as HttpPostedFileBase).InputStream);
                }
                else if (uploadObject is HttpPostedFile)
                {
                    srcImage = Image.FromStream((uploadObject as HttpPostedFile).InputStream);
                }
                else
                {
                    srcImage = Image.FromFile(uploadObject as string);
                }
                // The watermark must exist and end in .gif, .jpg or .png in any letter case;
                // otherwise the decoded source is disposed and false is returned without writing
                // anything.
                string extension = Path.GetExtension(waterImgPath).ToLower();
                if (!File.Exists(waterImgPath) || (extension != ".gif" && extension != ".jpg" && extension != ".png"))
                {
                    srcImage.Dispose();
                    return false;
                }

                //声明变量
                int srcWidth = srcImage.Width;
                int srcHeight = srcImage.Height;


                //加载位图
                Bitmap bmpSrc = new Bitmap(srcWidth, srcHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                //设置图片的分辨率
                bmpSrc.SetResolution(srcImage.HorizontalResolution, srcImage.VerticalResolution);
                Graphics g = Graphics.FromImage(bmpSrc);
                // new Bitmap(path) holds the watermark file open until imgWater is disposed at the
                // end.
                Image imgWater = new Bitmap(waterImgPath);
                int waterWidth = imgWater.Width;
                int waterHight = imgWater.Height;

                //绘图
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The source is copied 1:1 in pixel units, so its DPI does not rescale it.
                g.DrawImage(srcImage, new Rectangle(0, 0, srcWidth, srcHeight), 0, 0, srcWidth, srcHeight, GraphicsUnit.Pixel);

                //-------------------添加图片水印-----------------
                Bitmap bmpWater = new Bitmap(bmpSrc);
                bmpWater.SetResolution(srcImage.HorizontalResolution, srcImage.VerticalResolution);
                Graphics gWater = Graphics.FromImage(bmpWater);

                //图象属性
                ImageAttributes ia = new ImageAttributes();

                // The source can be released here because its pixels and resolution have already
                // been copied; the variable is reused later for the result.
                srcImage.Dispose();
                //设置颜色映射
                ColorMap colorMap = new ColorMap();
                colorMap.OldColor = Color.FromArgb(255, 0, 255, 0);
                colorMap.NewColor = Color.FromArgb(0, 0, 0, 0);
                ColorMap[] remapTable = { colorMap };
                ia.SetRemapTable(remapTable, ColorAdjustType.Bitmap);

                //颜色矩阵
                float[][] colorMatrixElements = { 
            new float[] {1.0f,  0.0f,  0.0f,  0.0f, 0.0f},
            new float[] {0.0f,  1.0f,  0.0f,  0.0f, 0.0f},
            new float[] {0.0f,  0.0f,  1.0f,  0.0f, 0.0f},
            new float[] {0.0f,  0.0f,  0.0f,  alpha, 0.0f},//透明度[3][3]
            new float[] {0.0f,  0.0f,  0.0f,  0.0f, 1.0f}
          };

                ColorMatrix wmColorMatrix = new ColorMatrix(colorMatrixElements);
                ia.SetColorMatrix(wmColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                // Every named position places the watermark's top-left corner with a 10 px margin
                // from the nearest edge; centred axes use integer halves. Example: an 800x600
                // image and a 200x50 watermark at bottom right give (590,540).
                var leftWin = 0;
                var topWin = 0;
                switch (position)
                {
                    case "底部居中":
                        leftWin = (srcWidth - waterWidth) / 2; topWin = srcHeight - waterHight - 10;
                        break;
                    case "正中间":
                        leftWin = (srcWidth - waterWidth) / 2; topWin = (srcHeight - waterHight) / 2;
                        break;
                    case "左下角":
                        leftWin = 10; topWin = srcHeight - waterHight - 10;
                        break;
                    case "左上角":
                        leftWin = 10; topWin = 10;
                        break;
                    case "右上角":
                        leftWin = srcWidth - waterWidth - 10; topWin = 10;
                        break;
                    case "右下角":
                        leftWin = srcWidth - waterWidth - 10; topWin = srcHeight - waterHight - 10;
                        break;
                    case "顶部居中":
                        leftWin = (srcWidth - waterWidth) / 2; topWin = 10;
                        break;
                    case "左边居中":
                        leftWin = 10; topWin = (srcHeight - waterHight) / 2;
                        break;
                    case "右边居中":
                        leftWin = srcWidth - waterWidth - 10; topWin = (srcHeight - waterHight) / 2;
                        break;
                    // An unknown or null position falls back to the bottom-right placement. A
                    // watermark larger than the image gets negative coordinates and is clipped.
                    default:
                        leftWin = srcWidth - waterWidth - 10; topWin = srcHeight - waterHight - 10;
                        break;
                }

                // The watermark is drawn at its natural pixel size; the ImageAttributes apply both
                // the green remap and the alpha scaling.
                gWater.DrawImage(imgWater, new Rectangle(leftWin, topWin, waterWidth, waterHight), 0, 0, waterWidth, waterHight, GraphicsUnit.Pixel, ia);

                //------------------图片水印操作完成----------------
                srcImage = bmpWater;


                //释放资源
                g.Dispose();
                //释放资源
                gWater.Dispose();
                //保存文件
                srcImage.Save(targetImg, ImageFormat.Jpeg);
                //释放资源
                srcImage.Dispose();
                //释放资源
                imgWater.Dispose();
                bmpSrc.Dispose();
                // True is returned only after the file has been saved and all GDI+ objects
                // released.
                isAdded = true;
            }
            return isAdded;
        }

        /// <summary>
        /// 添加图片水印
        /// </summary>
        /// <param name="uploadObject">上传的图片资源（通过Post）传值*只支持(HttpPostedFileBase,HttpPostedFile)</param>
        /// <param name="waterImgPath">水印图片路径（物理路径）</param>
        /// <param name="alpha">水印图片透明度</param>
        /// <param name="position">水印位置</param>
        public static Image AddWaterImage(object uploadObject, string waterImgPath, float alpha, string position)
        {
            // Same pipeline as the bool overload, but the watermarked Bitmap is returned and the
            // caller must dispose it. Null is returned when the preconditions on alpha,
            // uploadObject or waterImgPath fail.
            Image srcImage = null;
            if (alpha != 0 && uploadObject != null && !string.IsNullOrWhiteSpace(waterImgPath))
            {
                if (uploadObject is HttpPostedFileBase)
                {
                    srcImage = Image.FromStream((uploadObject as HttpPostedFileBase).InputStream);
                }
                else if (uploadObject is HttpPostedFile)
                {
                    srcImage = Image.FromStream((uploadObject as HttpPostedFile).InputStream);
                }
                else
                {
                    srcImage = Image.FromFile(uploadObject as string);
                }
                string extension = Path.GetExtension(waterImgPath).ToLower();
                if (!File.Exists(waterImgPath) || (extension != ".gif" && extension != ".jpg" && extension != ".png"))
                    return srcImage;

                //声明变量
                int srcWidth = srcImage.Width;
                int srcHeight = srcImage.Height;

                //加载位图
                Bitmap bmpSrc = new Bitmap(srcWidth, srcHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                //设置图片的分辨率
                bmpSrc.SetResolution(srcImage.HorizontalResolution, srcImage.VerticalResolution);
                Graphics g = Graphics.FromImage(bmpSrc);
                Image imgWater = new Bitmap(waterImgPath);
                int waterWidth = imgWater.Width;
                int waterHight = imgWater.Height;

                //绘图
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The source is copied 1:1 onto the 24bpp canvas; its DPI was already copied so
                // the canvas resolution matches.
                g.DrawImage(srcImage, new Rectangle(0, 0, srcWidth, srcHeight), 0, 0, srcWidth, srcHeight, GraphicsUnit.Pixel);

                //-------------------添加图片水印-----------------
                Bitmap bmpWater = new Bitmap(bmpSrc);
                // srcImage is still alive at this point, unlike in the bool overload, because it
                // is disposed only after the watermark is drawn.
                bmpWater.SetResolution(srcImage.HorizontalResolution, srcImage.VerticalResolution);
                Graphics gWater = Graphics.FromImage(bmpWater);

                //图象属性
                ImageAttributes ia = new ImageAttributes();

                //设置颜色映射
                ColorMap colorMap = new ColorMap();
                // Opaque pure green in the watermark is remapped to fully transparent, as in the
                // bool overload.
                colorMap.OldColor = Color.FromArgb(255, 0, 255, 0);
                colorMap.NewColor = Color.FromArgb(0, 0, 0, 0);
                ColorMap[] remapTable = { colorMap };
                ia.SetRemapTable(remapTable, ColorAdjustType.Bitmap);

                //颜色矩阵
                float[][] colorMatrixElements = { 
            new float[] {1.0f,  0.0f,  0.0f,  0.0f, 0.0f},
            new float[] {0.0f,  1.0f,  0.0f,  0.0f, 0.0f},
            new float[] {0.0f,  0.0f,  1.0f,  0.0f, 0.0f},
            new float[] {0.0f,  0.0f,  0.0f,  alpha, 0.0f},//透明度[3][3]
            new float[] {0.0f,  0.0f,  0.0f,  0.0f, 1.0f}
          };

                // Row [3][3] of the matrix scales the watermark's alpha by the alpha argument.
                ColorMatrix wmColorMatrix = new ColorMatrix(colorMatrixElements);
                ia.SetColorMatrix(wmColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                // Same placement table as the bool overload: 10 px margins, integer centring, and
                // bottom right for unknown names.
                var leftWin = 0;
                var topWin = 0;
                switch (position)
                {
                    case "底部居中":
                        leftWin = (srcWidth - waterWidth) / 2; topWin = srcHeight - waterHight - 10;
                        break;
                    case "正中间":
                        leftWin = (srcWidth - waterWidth) / 2; topWin = (srcHeight - waterHight) / 2;
                        break;
                    case "左下角":
                        leftWin = 10; topWin = srcHeight - waterHight - 10;
                        break;
                    case "左上角":
                        leftWin = 10; topWin = 10;
                        break;
                    case "右上角":
                        leftWin = srcWidth - waterWidth - 10; topWin = 10;
                        break;
                    case "右下角":
                        leftWin = srcWidth - waterWidth - 10; topWin = srcHeight - waterHight - 10;
                        break;
                    case "顶部居中":
                        leftWin = (srcWidth - waterWidth) / 2; topWin = 10;
                        break;
                    case "左边居中":
                        leftWin = 10; topWin = (srcHeight - waterHight) / 2;
                        break;
                    case "右边居中":
                        leftWin = srcWidth - waterWidth - 10; topWin = (srcHeight - waterHight) / 2;
                        break;
                    default:
                        leftWin = srcWidth - waterWidth - 10; topWin = srcHeight - waterHight - 10;
                        break;
                }

                // The watermark is drawn at its natural size through the remap and alpha
                // attributes.
                gWater.DrawImage(imgWater, new Rectangle(leftWin, topWin, waterWidth, waterHight), 0, 0, waterWidth, waterHight, GraphicsUnit.Pixel, ia);

                //------------------图片水印操作完成----------------
                srcImage.Dispose();
                // From here srcImage refers to the watermarked copy; the decoded source was
                // disposed just before.
                srcImage = bmpWater;


                //释放资源
                g.Dispose();
                //释放资源
                gWater.Dispose();
                imgWater.Dispose();
                bmpSrc.Dispose();
            }
            // This is either null, the unmarked source, or the watermarked Bitmap, depending on
            // the checks above.
            return srcImage;
        }

        private static ImgFormat GetImgFormat(string fileName)
        {
            // jpg is the default, so .bmp, .tif or a name with no extension all map to jpg. A null
            // fileName makes Path.GetExtension return null and ToLower throw.
            ImgFormat imgFormat = ImgFormat.jpg;
            string fileExtension = Path.GetExtension(fileName).ToLower();
            switch (fileExtension)
            {
                case ".jpg":
                // ".jpeg" is folded into jpg together with ".jpg".
                case ".jpeg":
                    imgFormat = ImgFormat.jpg;
                    break;
                case ".png":
                    imgFormat = ImgFormat.png;
                    break;
                case ".gif":
                    imgFormat = ImgFormat.gif;
                    break;
            }
            return imgFormat;
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="watermarkStatus">水印位置0、不使用 1、左上 2、中上 3、右上 4、左中  9、右下</param>
        /// <param name="quality">附加水印图片质量,0-100</param>
        /// <param name="fontname">字体</param>
        /// <param name="fontsize">字体大小</param>
        public static string AddWaterImageText(string imgPath, string watermarkText, int watermarkStatus, int quality, string fontname, int fontsize)
        {
            // Draws one line of text with a one-pixel shadow and returns the image as base64; an
            // empty string means failure.
            float left = 0;
            float top = 0;
            string imgStr = "";
            try
            {
                // Image.FromFile keeps imgPath open until the image is disposed.
                Image image = System.Drawing.Image.FromFile(imgPath);
                ImageFormat rawFormat = image.RawFormat;
                // The raw format and the indexed flag must be read before ToDrawable. That call
                // may dispose this image and return an in-memory 32bpp copy that is no longer
                // indexed and no longer reports the original format.
                bool isIndexed = IsPixelFormatIndexed(image.PixelFormat);
                image = ToDrawable(image);
                // After ToDrawable, the image's format is never in the indexed table, so
                // GetGraphics takes its direct Graphics.FromImage branch and drawing lands on
                // image itself.
                Graphics g = GetGraphics(image);

                //字体  
                Font f = new Font(fontname, fontsize, FontStyle.Regular, GraphicsUnit.Pixel);
                // The measured text size is used to right-align, bottom-align or centre the text
                // in the cases below.
                SizeF size = g.MeasureString(watermarkText, f);
                //制定水印位置
                switch (watermarkStatus)
                {
                    case 1:
                        left = image.Width * (0.01f);
                        top = image.Height * 0.01f;
                        break;
                    case 2:
                        left = image.Width * (0.50f) - (size.Width / 2);
                        top = image.Height * 0.01f;
                        break;
                    case 3:
                        left = image.Width * (0.99f) - size.Width;
                        top = image.Height * 0.01f;
                        break;
                    case 4:
                        left = image.Width * (0.01f);
                        top = image.Height * (0.50f) - (size.Height / 2);
                        break;
                    case 5:
                        left = image.Width * (0.50f) - (size.Width / 2);
                        top = image.Height * (0.50f) - (size.Height / 2);
                        break;
                    case 6:
                        left = image.Width * (0.99f) - size.Width;
                        top = image.Height * (0.50f) - (size.Height / 2);
                        break;
                    case 7:
                        left = image.Width * (0.01f);
                        top = image.Height * (0.99f) - size.Height;
                        break;
                    case 8:
                        left = image.Width * (0.50f) - (size.Width / 2);
                        top = (image.Height * (0.99f)) - size.Height;
                        break;
                    case 9:
                        left = (image.Width * (0.99f)) - size.Width;
                        top = (image.Height * (0.99f)) - size.Height;
                        break;

                }
                // White is drawn one pixel down and right first, then black on top, so the text
                // stays readable on light and dark backgrounds.
                g.DrawString(watermarkText, f, new SolidBrush(Color.White), left + 1, top + 1);
                g.DrawString(watermarkText, f, new SolidBrush(Color.Black), left, top);

                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                if (quality < 0 || quality > 100) quality = 80;
                qy[0] = quality;
                EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
                ep.Param[0] = eParam;

                // Images that were indexed are encoded from the copy in their original format.
                // Others are encoded by ImageToBase64_GIF using the unchanged RawFormat. Both
                // paths turn GIF into JPEG.
                imgStr = isIndexed ? CopyToBase64(image, rawFormat) : ImageToBase64_GIF(image);
                g.Dispose();
                image.Dispose();
            }

            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return imgStr;
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="watermarkStatus">水印位置0、不使用 1、左上 2、中上 3、右上 4、左中  9、右下</param>
        /// <param name="quality">附加水印图片质量,0-100</param>
        /// <param name="fontname">字体</param>
        /// <param name="fonts">字体大小(按字段现实字体大小集合)</param>
        public static string AddWaterImageText(string imgPath, int watermarkStatus, string fontname, List<FontSizeClass> fonts, int maxWeight, int quality = 50)
        {
            // Draws a sequence of text segments, each with its own size, style and colour,
            // anchored by watermarkStatus. Later segments move right by the estimated width of
            // earlier ones, and down when a segment starts a new line. The result is returned as
            // base64, or an empty string on failure.
            float left = 0;
            float top = 0;
            string imgStr = "";
            try
            {
                Image image = System.Drawing.Image.FromFile(imgPath);
                ImageFormat rawFormat = image.RawFormat;
                bool isIndexed = IsPixelFormatIndexed(image.PixelFormat);
                image = ToDrawable(image);
                Graphics g = GetGraphics(image);
                int lineCount = 1;
                int maxLineHeight = 0;
                int offsetTopHeight = 0;
                int offsetLeftWeight = 0;
                for (int i = 0; i < fonts.Count; i++)
                {
                    var oneFont = fonts[i];
                    // maxLineHeight holds the largest size seen so far across all segments and is
                    // never reset per line; it is updated before any shrinking below.
                    if (oneFont.size > maxLineHeight) { maxLineHeight = oneFont.size; }
                    // A new-line segment moves down by the current maxLineHeight and restarts the
                    // horizontal offset before it is drawn.
                    if (oneFont.isNewLine) { lineCount++; offsetTopHeight += maxLineHeight; offsetLeftWeight = 0; }
                    // The width estimate is character count times font size, e.g. 5 characters at
                    // size 40 give 200.
                    var fontWeight = oneFont.text.Length * oneFont.size;
                    // Shrinking steps by about 10% each pass but always by at least 1, and stops
                    // at size 1. Example: 5 characters at size 40 with maxWeight 150 go 40, 36,
                    // 32, 29, where 29*5 = 145 ends the loop.
                    if (fontWeight > maxWeight)
                    {
                        float weight = 0.9f;
                        while (fontWeight > maxWeight && oneFont.size > 1)
                        {
                            oneFont.size = Math.Min(oneFont.size - 1, (int)Math.Round(oneFont.size * weight, 0));
                            fontWeight = oneFont.text.Length * oneFont.size;
                        }

                    }
                    //字体  
                    Font f = new Font(fontname, oneFont.size, oneFont.fontStyle, GraphicsUnit.Pixel);
                    //制定水印位置
                    SizeF size = g.MeasureString(oneFont.text, f);
                    // Same 3x3 grid as the single-text overload, but each segment is anchored with
                    // its own measured size, so centred or right-aligned segments have different
                    // anchors.
                    switch (watermarkStatus)
                    {
                        case 1:
                            left = image.Width * (0.01f);
                            top = image.Height * 0.01f;
                            break;
                        case 2:
                            left = image.Width * (0.50f) - (size.Width / 2);
                            top = image.Height * 0.01f;
                            break;
                        case 3:
                            left = image.Width * (0.99f) - size.Width;
                            top = image.Height * 0.01f;
                            break;
                        case 4:
                            left = image.Width * (0.01f);
                            top = image.Height * (0.50f) - (size.Height / 2);
                            break;
                        case 5:
                            left = image.Width * (0.50f) - (size.Width / 2);
                            top = image.Height * (0.50f) - (size.Height / 2);
                            break;
                        case 6:
                            left = image.Width * (0.99f) - size.Width;
                            top = image.Height * (0.50f) - (size.Height / 2);
                            break;
                        case 7:
                            left = image.Width * (0.01f);
                            top = image.Height * (0.99f) - size.Height;
                            break;
                        case 8:
                            left = image.Width * (0.50f) - (size.Width / 2);
                            top = (image.Height * (0.99f)) - size.Height;
                            break;
                        case 9:
                            left = (image.Width * (0.99f)) - size.Width;
                            top = (image.Height * (0.99f)) - size.Height;
                            break;

                    }
                    // A fixed padding of 10 px right and 20 px down is added to every anchor.
                    left += 10;
                    top += 20;
                    // Each segment starts 0.6 times the accumulated estimated width further right.
                    // Example: an earlier segment weighing 200 shifts the next one by 120 px.
                    left = left + (offsetLeftWeight * 0.6f);
                    top = top + offsetTopHeight;
                    // Smaller segments are pushed down to sit nearer the line's largest font.
                    // Example: maxLineHeight 40 and size 20 move the text down by 40 - 22 = 18.
                    if (oneFont.size < maxLineHeight)
                    {
                        top = top + (maxLineHeight - (oneFont.size + (oneFont.size * 0.1f)));
                    }
                    g.DrawString(oneFont.text, f, new SolidBrush(oneFont.color), left, top);
                    // The advance uses the size after shrinking, so a segment that was shrunk
                    // moves the next one less.
                    offsetLeftWeight = offsetLeftWeight + fontWeight;
                }

                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                if (quality < 0 || quality > 100) quality = 80;
                qy[0] = quality;
                EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
                ep.Param[0] = eParam;

                // Output encoding follows the same rule as the single-text overload: indexed
                // originals keep their original format, and GIF becomes JPEG.
                imgStr = isIndexed ? CopyToBase64(image, rawFormat) : ImageToBase64_GIF(image);
                g.Dispose();
                image.Dispose();
            }

            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return imgStr;
        }

        /// <summary>
        /// 增加水印
        /// </summary>
        public static string AddWaterImageText(object imgObj, string savePath, string watermarkText, int watermarkStatus, int quality, string fontname, List<FontSizeClass> fonts, bool isSaveImg)
        {
            // Draws watermarkText once per fonts entry, each with that entry's size and colour,
            // then saves a JPEG to savePath or returns base64. An empty string comes back when the
            // image was saved or when an error occurred.
            float left = 0;
            float top = 0;
            string img = "";
            try
            {
                Image image = null;
                if (imgObj is HttpPostedFileBase)
                {
                    image = Image.FromStream((imgObj as HttpPostedFileBase).InputStream);
                }
                else if (imgObj is HttpPostedFile)
                {
                    image = Image.FromStream((imgObj as HttpPostedFile).InputStream);
                }
                else if (imgObj is Image)
                {
                    // A caller's Image is drawn on and then disposed at the end (or by ToDrawable
                    // if indexed), so it cannot be used afterwards.
                    image = imgObj as Image;
                }
                else
                {
                    image = Image.FromFile(imgObj as string);
                }
                // The raw format and the indexed flag are captured before ToDrawable may replace
                // the image.
                ImageFormat rawFormat = image.RawFormat;
                bool isIndexed = IsPixelFormatIndexed(image.PixelFormat);
                image = ToDrawable(image);
                Graphics g = GetGraphics(image);

                // This is the angle in degrees between the bottom edge and the diagonal. Example:
                // 800x600 gives asin(600/1000) = 36.87, used as 36 after the int cast in case 10.
                var cos = Math.Asin(image.Height / Math.Sqrt(Math.Pow(image.Width, 2) + Math.Pow(image.Height, 2))) / Math.PI * 180;

                foreach (var item in fonts)
                {
                    var fontSize = item.size;
                    // A size of -1 means width/28 with integer division, e.g. 1400 px gives 50.
                    // Images narrower than 28 px give size 0, which the Font constructor rejects,
                    // and the catch returns an empty string.
                    if (fontSize == -1)
                    {
                        fontSize = image.Size.Width / 28;
                    }
                    //字体  
                    Font f = new Font(fontname, fontSize, FontStyle.Regular, GraphicsUnit.Pixel);
                    // The text is measured with this entry's font, so its anchor depends on the
                    // entry's size.
                    SizeF size = g.MeasureString(watermarkText, f);
                    //制定水印位置
                    switch (watermarkStatus)
                    {
                        case 1:
                            left = image.Width * (0.01f);
                            top = image.Height * (0.01f);
                            break;
                        case 2:
                            left = image.Width * (0.50f) - (size.Width / 2);
                            top = image.Height * (0.01f);
                            break;
                        case 3:
                            left = image.Width * (0.99f) - size.Width;
                            top = image.Height * (0.01f);
                            break;
                        case 4:
                            left = image.Width * (0.01f);
                            top = image.Height * (0.50f) - (size.Height / 2);
                            break;
                        case 5:
                            left = image.Width * (0.50f) - (size.Width / 2);
                            top = image.Height * (0.50f) - (size.Height / 2);
                            break;
                        case 6:
                            left = image.Width * (0.99f) - size.Width;
                            top = image.Height * (0.50f) - (size.Height / 2);
                            break;
                        case 7:
                            left = image.Width * (0.01f);
                            top = image.Height * (0.99f) - size.Height;
                            break;
                        case 8:
                            left = image.Width * (0.50f) - (size.Width / 2);
                            top = (image.Height * (0.99f)) - size.Height;
                            break;
                        case 9:
                            left = (image.Width * (0.99f)) - size.Width;
                            top = (image.Height * (0.99f)) - size.Height;
                            break;
                        // Case 10 lays the text along the diagonal. The origin moves to the image
                        // centre, the axes rotate counter-clockwise on screen, and the origin then
                        // shifts back by half the text size so drawing at (0,0) centres the text.
                        // The transform is not reset, so each later entry with case 10 is
                        // translated and rotated on top of the previous one.
                        case 10:
                            left = 0;
                            top = 0;
                            g.TranslateTransform(image.Width / 2, image.Height / 2);//图片中点，保证数值在图片中间
                            g.RotateTransform(-(int)cos);//旋转角度，逆时针，从底边开始转动是正，然后逆时针是负值，沿着对角线方向摆放
                            g.TranslateTransform(-(size.Width / 2), -(size.Height / 2));//图片中点偏移量，math.cos
                            break;

                    }
                    g.DrawString(watermarkText, f, new SolidBrush(item.color), left, top);
                }
                // The last encoder whose MIME type contains "jpeg" is kept; it is used only when
                // the result is saved to disk.
                ImageCodecInfo jpegICIinfo = null;
                ImageCodecInfo[] icis = ImageCodecInfo.GetImageEncoders();
                foreach (ImageCodecInfo ici in icis)
                {
                    if (ici.MimeType.IndexOf("jpeg") > -1)
                    {
                        jpegICIinfo = ici;
                    }
                }

                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                // Out-of-range quality becomes 80, e.g. 150 gives 80; 0 and 100 are kept.
                if (quality < 0 || quality > 100) quality = 80;
                qy[0] = quality;
                EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
                ep.Param[0] = eParam;
                if (isSaveImg)
                {
                    if (jpegICIinfo != null)
                    {
                        // The save uses the JPEG encoder with the quality parameter, whatever
                        // extension savePath has.
                        image.Save(savePath, jpegICIinfo, ep);//success
                    }
                    else
                    {
                        // Without a JPEG encoder the image is saved by path with default settings.
                        image.Save(savePath);
                    }
                }
                else if (isIndexed)
                {
                    img = CopyToBase64(image, rawFormat);
                }
                else
                {
                    img = ImageToBase64_GIF(image);
                }
                g.Dispose();
                image.Dispose();
            }

            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return img;
        }
        /// <summary>
        /// Image转成Base64
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static string ImageToBase64(System.Drawing.Image image)
        {
            // Encodes the image in its RawFormat, so the bytes match the decoded file's type; any
            // error gives an empty string.
            string str = "";
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, image.RawFormat);
                    // The whole stream is copied into a buffer from position 0; one Read is enough
                    // for a MemoryStream of this length.
                    Byte[] arr = new Byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(arr, 0, (int)ms.Length);
                    str = Convert.ToBase64String(arr);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return str;
        }
        /// <summary>
        /// 文件转Base64
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ImageToBase64(string fileName)
        {
            // The file's bytes are encoded without being decoded as an image, so any file type
            // works; read errors are not caught here.
            byte[] arr = File.ReadAllBytes(fileName);
            return Convert.ToBase64String(arr);
        }

        /// <summary>
        /// Same as ImageToBase64 except that GIF sources are re-encoded as JPEG, which keeps one
        /// frame and no transparency.
        /// </summary>
        public static string ImageToBase64_GIF(System.Drawing.Image image)
        {
            string str = "";
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    if (image.RawFormat.Equals(ImageFormat.Gif))
                    {
                        image.Save(ms, ImageFormat.Jpeg);
                    }
                    else
                    {
                        image.Save(ms, image.RawFormat);
                    }
                    Byte[] arr = new Byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(arr, 0, (int)ms.Length);
                    str = Convert.ToBase64String(arr);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return str;
        }

        /// <summary>
        /// Formats treated as not drawable. Besides the three palette formats, the list also holds
        /// DontCare, Undefined and Format16bppArgb1555, so the check covers more than indexed
        /// images.
        /// </summary>
        static PixelFormat[] indexedPixelFormats = {PixelFormat.DontCare,
        PixelFormat.Undefined,
        PixelFormat.Format16bppArgb1555,
        PixelFormat.Format1bppIndexed,
        PixelFormat.Format4bppIndexed,
        PixelFormat.Format8bppIndexed
    };

        // 检查PixelFormat是否包含
        private static bool IsPixelFormatIndexed(PixelFormat imgPixelFormat)
        {
            // A linear scan; a format in the table returns true.
            foreach (PixelFormat pf in indexedPixelFormats)
            {
                if (pf.Equals(imgPixelFormat)) return true;
            }

            return false;
        }

        // An indexed image can't be drawn on: it is replaced by a 32bpp copy.
        private static Image ToDrawable(Image image)
        {
            // Non-indexed images come back as the same instance. Otherwise a copy is returned and
            // the original is disposed, so callers must drop the old reference, as the text
            // watermark methods do by reassigning.
            if (!IsPixelFormatIndexed(image.PixelFormat))
            {
                return image;
            }
            // Copying through the Bitmap(Image) constructor gives a 32bpp ARGB bitmap that
            // Graphics can draw on.
            Image drawable = new Bitmap(image);
            image.Dispose();
            return drawable;
        }

        // The copy of an indexed image is encoded in the source's format; GIF sources as JPEG.
        private static string CopyToBase64(Image image, ImageFormat rawFormat)
        {
            // The copy's own RawFormat no longer reflects the source, which is why the format
            // captured before conversion is passed in.
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, rawFormat.Equals(ImageFormat.Gif) ? ImageFormat.Jpeg : rawFormat);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        //调用函数
        private static Graphics GetGraphics(Image img)
        {
            // 检查文件图片格式是否索引格式,使用常数对应的值判断
            Graphics newG;
            // For a format in the table, the image is copied onto a new 32bpp bitmap and that
            // bitmap's Graphics is returned. Drawing through it does not reach img, and the bitmap
            // is referenced only by the Graphics.
            if (IsPixelFormatIndexed(img.PixelFormat))
            {
                // 重新新建bitmap
                newG = Graphics.FromImage(new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb));
                newG.InterpolationMode = InterpolationMode.HighQualityBicubic;
                newG.SmoothingMode = SmoothingMode.HighQuality;
                newG.CompositingQuality = CompositingQuality.HighQuality;
                newG.DrawImage(img, 0, 0);
            }
            else
            {
                // The normal path: the returned Graphics draws directly onto img.
                newG = Graphics.FromImage(img);
            }

            return newG;
        }

        /// <summary>
        /// 添加文字生成图片
        /// </summary>
        /// <param name="uploadObject">上传的图片资源（通过Post）传值*只支持(HttpPostedFileBase,HttpPostedFile)</param>
        /// <param name="filePath">保存路径（物理路径）</param>
        /// <param name="newFileName">保存图片名称</param>
        /// <param name="content">二维码内容</param>
        /// <param name="position">二维码位置</param>
        public static bool CreateDistributionImg(object uploadObject, string filePath, string newFileName, string content, string position)
        {
            // The path is built by plain concatenation, so filePath must end with a directory
            // separator. The generated QR file is written here, next to the output.
            string qrCodeImgPath = filePath + FileHelper.GetRandomFileName("qrCode.png");
            Image img = null;
            Image qrCodeImg = null;
            Bitmap map = null;
            Graphics g = null;
            try
            {
                // Returning inside the try still runs the finally block, so any image already
                // created is disposed.
                if (uploadObject == null || string.IsNullOrWhiteSpace(content))
                    return false;
                // An Image instance is not accepted here: it falls to the string branch and fails
                // in Image.FromFile.
                if (uploadObject is HttpPostedFileBase)
                {
                    img = Image.FromStream((uploadObject as HttpPostedFileBase).InputStream);
                }
                else if (uploadObject is HttpPostedFile)
                {
                    img = Image.FromStream((uploadObject as HttpPostedFile).InputStream);
                }
                else
                {
                    img = Image.FromFile(uploadObject as string);
                }
                // The QR image is generated to a file with these fixed settings and then loaded
                // back; a false result means nothing is drawn or saved.
                if (!QRCodeHandler.CreateQRCode(content, "Byte", 14, 0, "Q", qrCodeImgPath))
                    return false;
                qrCodeImg = Image.FromFile(qrCodeImgPath);
                int imgWidth = img.Width;
                int imgHeight = img.Height;
                int qrCodeImgWidth = qrCodeImg.Width;
                int qrCodeImgHeight = qrCodeImg.Height;
                int x = 0;
                int y = 0;
                // gap is the margin in pixels between the QR code and the image edges.
                int gap = 40;
                // Named positions mirror the watermark table with a 40 px margin. Example: a
                // 1000x800 image with a 300x300 code at bottom right gives (660,460).
                switch (position)
                {
                    case "底部居中":
                        x = (imgWidth - qrCodeImgWidth) / 2; y = imgHeight - qrCodeImgHeight - gap;
                        break;
                    case "正中间":
                        x = (imgWidth - qrCodeImgWidth) / 2; y = (imgHeight - qrCodeImgHeight) / 2;
                        break;
                    case "左下角":
                        x = gap; y = imgHeight - qrCodeImgHeight - gap;
                        break;
                    case "左上角":
                        x = gap; y = gap;
                        break;
                    case "右上角":
                        x = imgWidth - qrCodeImgWidth - gap; y = gap;
                        break;
                    case "右下角":
                        x = imgWidth - qrCodeImgWidth - gap; y = imgHeight - qrCodeImgHeight - gap;
                        break;
                    case "顶部居中":
                        x = (imgWidth - qrCodeImgWidth) / 2; y = gap;
                        break;
                    case "左边居中":
                        x = gap; y = (imgHeight - qrCodeImgHeight) / 2;
                        break;
                    case "右边居中":
                        x = imgWidth - qrCodeImgWidth - gap; y = (imgHeight - qrCodeImgHeight) / 2;
                        break;
                    // "1" is the bottom-right corner lifted to 120 px above the bottom edge.
                    case "1":
                        x = imgWidth - qrCodeImgWidth - gap; y = imgHeight - qrCodeImgHeight - gap * 3;
                        break;
                    // "2" centres horizontally and places the code 140 px below the vertical
                    // centre (40*7/2 = 140 with integer math).
                    case "2":
                        x = (imgWidth - qrCodeImgWidth) / 2; y = (imgHeight - qrCodeImgHeight) / 2 + gap * 7 / 2;
                        break;
                    // "3" and unknown names both give the bottom-right corner with a 40 px margin.
                    case "3":
                        x = imgWidth - qrCodeImgWidth - gap; y = imgHeight - qrCodeImgHeight - gap;
                        break;
                    default:
                        x = imgWidth - qrCodeImgWidth - gap; y = imgHeight - qrCodeImgHeight - gap;
                        break;
                }

                // The canvas matches the source's pixel size and starts transparent. The source is
                // drawn at (0,0) without an explicit size, so a source whose DPI differs from the
                // canvas may be scaled.
                map = new Bitmap(imgWidth, imgHeight);
                g = Graphics.FromImage(map);
                g.Clear(System.Drawing.Color.Transparent);

                g.DrawImage(img, 0, 0);
                // The QR code is drawn at its own pixel size; a code larger than the image gets
                // negative coordinates and is clipped.
                g.DrawImage(qrCodeImg, new Rectangle(x, y, qrCodeImgWidth, qrCodeImgHeight), 0, 0, qrCodeImgWidth, qrCodeImgHeight, GraphicsUnit.Pixel);

                // The output is always PNG, whatever extension newFileName has.
                map.Save(Path.Combine(filePath, newFileName), ImageFormat.Png);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            finally
            {
                if (g != null) g.Dispose();
                if (map != null) map.Dispose();
                if (img != null) img.Dispose();
                if (qrCodeImg != null) qrCodeImg.Dispose();
            }
            return true;
        }

        /// <summary>
        /// 将图片底色转为白色
        /// </summary>
        public static bool TransBgWhite(string sourceFile, string targetFile)
        {
            // Flattens the image onto white, so transparent areas become white, and writes the
            // result as PNG.
            try
            {
                // The using blocks release the source file, the canvas and the Graphics even when
                // saving throws.
                using (Image currentImage = Image.FromFile(sourceFile))
                {
                    int x = currentImage.Width;
                    int y = currentImage.Height;
                    using (Bitmap bm2 = new Bitmap(x, y))
                    {
                        using (Graphics gh = Graphics.FromImage(bm2))
                        {
                            gh.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            gh.Clear(Color.White);
                            // Source and destination rectangles are equal and in pixels, so the
                            // copy is 1:1 with no DPI scaling.
                            gh.DrawImage(currentImage, new RectangleF(0, 0, x, y), new RectangleF(0, 0, x, y), GraphicsUnit.Pixel);
                            gh.Save();
                            // The PNG encoder is used whatever extension targetFile has.
                            bm2.Save(targetFile, ImageFormat.Png);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取图片的格式  暂不支持tiff 和 icon
        /// </summary> 
        /// <param name="_img">待判断格式的图片</param> 
        /// <param name="format">返回的后缀格式</param> 
        /// <returns>图片的格式</returns> 
        public static ImageFormat GetImageFormat(Image _img, out string format)
        {
            // Each known RawFormat maps to an extension with a leading dot. Other formats,
            // including in-memory bitmaps, give an empty string and null.
            if (_img.RawFormat.Equals(ImageFormat.Jpeg))
            {
                format = ".jpg";
                return ImageFormat.Jpeg;
            }
            if (_img.RawFormat.Equals(ImageFormat.Gif))
            {
                format = ".gif";
                return ImageFormat.Gif;
            }
            if (_img.RawFormat.Equals(ImageFormat.Png))
            {
                format = ".png";
                return ImageFormat.Png;
            }
            if (_img.RawFormat.Equals(ImageFormat.Bmp))
            {
                format = ".bmp";
                return ImageFormat.Bmp;
            }
            format = string.Empty;
            return null;

        }

        /// <summary>
        /// 图片截图
        /// </summary>
        public static void CropImage(string imgData, string filePath, string newFileName, ImageSubjectCoord location)
        {
            // Decodes a base64 image and copies the rectangle given by location into a new bitmap
            // of that size, then writes it as PNG. Errors, including invalid base64, go only to
            // the handler, and nothing is returned.
            try
            {
                // The stream must stay open while the decoded image is used, so all drawing and
                // saving happens inside this using block.
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(imgData)))
                {
                    // The cast to Bitmap fails for a decoded metafile; that error is caught below.
                    var srcBitmap = (Bitmap)Image.FromStream(ms);
                    Bitmap bitmap = new Bitmap(location.width, location.height);

                    using (Graphics g1 = Graphics.FromImage(bitmap))
                    {
                        g1.Clear(Color.Transparent);
                        // The region at (left, top) is copied 1:1. Parts that fall outside the
                        // source stay transparent because the canvas was cleared first.
                        g1.DrawImage(srcBitmap, new Rectangle(0, 0, location.width, location.height), location.left, location.top, location.width, location.height, GraphicsUnit.Pixel);
                        ImgFormat imgF = GetImgFormat(newFileName);
                        using (FileStream fs = new FileStream(Path.Combine(filePath, newFileName), FileMode.Create))
                        {
                            // Every case writes PNG, so the file's bytes are PNG whatever
                            // extension newFileName has.
                            switch (imgF)
                            {
                                case ImgFormat.jpg:
                                    bitmap.Save(fs, ImageFormat.Png);
                                    break;
                                case ImgFormat.png:
                                    bitmap.Save(fs, ImageFormat.Png);
                                    break;
                                case ImgFormat.gif:
                                    bitmap.Save(fs, ImageFormat.Png);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Same crop as CropImage, but it reports success as a bool, picks JPEG, PNG or GIF from
        /// newFileName's extension and disposes everything in finally.
        /// </summary>
        public static bool CropImage1(string imgData, string filePath, string newFileName, ImageSubjectCoord location)
        {
            Image img = null;
            Image srcImage = null;
            Bitmap map = null;
            Graphics g = null;
            try
            {
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(imgData)))
                {
                    // The image is decoded and used inside the using, so the stream stays open as
                    // long as GDI+ needs it.
                    srcImage = Image.FromStream(ms);
                    map = new Bitmap(location.width, location.height);
                    g = Graphics.FromImage(map);
                    //高质量插值
                    g.InterpolationMode = InterpolationMode.High;
                    //高质量、低速度呈现
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    #region 质量参数设置
                    EncoderParameters encodeParams = new EncoderParameters(1);
                    EncoderParameter encodeParam = new EncoderParameter(Encoder.Quality, 85L);
                    encodeParams.Param[0] = encodeParam;
                    #endregion
                    // The canvas starts transparent, so regions outside the source stay empty.
                    // Saved as JPEG, those areas lose their transparency.
                    g.Clear(Color.Transparent);
                    // Source rectangle and output size are both location.width by location.height,
                    // so the crop is 1:1.
                    g.DrawImage(srcImage, new Rectangle(0, 0, location.width, location.height), location.left, location.top, location.width, location.height, GraphicsUnit.Pixel);
                    ImgFormat imgF = GetImgFormat(newFileName);
                    using (FileStream fs = new FileStream(Path.Combine(filePath, newFileName), FileMode.Create))
                    {
                        switch (imgF)
                        {
                            case ImgFormat.jpg:
                                map.Save(fs, ImageFormat.Jpeg);
                                break;
                            case ImgFormat.png:
                                map.Save(fs, ImageFormat.Png);
                                break;
                            case ImgFormat.gif:
                                map.Save(fs, ImageFormat.Gif);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            finally
            {
                if (map != null) map.Dispose();
                if (g != null) g.Dispose();
                if (srcImage != null) srcImage.Dispose();
                if (img != null) img.Dispose();
            }
            // True is returned only after the file was written; exceptions return false above.
            return true;
        }

        /// <summary>
        /// 截取并缩放图片
        /// </summary>
        /// <param name="originalImage">原始图片</param>
        /// <param name="maxWidth">缩略图宽</param>
        /// <param name="maxHeight">缩略图高</param>
        /// <param name="cropWidth">截取宽</param>
        /// <param name="cropHeight">截取高</param>
        /// <param name="X">截取起始横坐标</param>
        /// <param name="Y">截取起始纵坐标</param>
        public static Bitmap MakeThumbnailImage(Image originalImage, int maxWidth, int maxHeight, int cropWidth, int cropHeight, int X, int Y)
        {
            // Crops a cropWidth x cropHeight region at (X, Y) and then stretches it to exactly
            // maxWidth x maxHeight without keeping the aspect ratio.
            Bitmap bp = new Bitmap(cropWidth, cropHeight);
            try
            {
                using (Graphics g = Graphics.FromImage(bp))
                {
                    g.Clear(Color.Transparent);
                    // The crop is copied 1:1; parts outside the original stay transparent.
                    g.DrawImage(originalImage, new Rectangle(0, 0, cropWidth, cropHeight), X, Y, cropWidth, cropHeight, GraphicsUnit.Pixel);
                    // Bitmap(Image, int, int) builds an independent resized copy, so disposing bp
                    // in finally does not affect the returned bitmap.
                    return new Bitmap(bp, maxWidth, maxHeight);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // originalImage is disposed on every path, so the caller cannot use it after this
                // call.
                originalImage.Dispose();
                bp.Dispose();
            }
        }



        /// <summary>
        /// Composes a 750x1334 poster: the header image at the top, the title below it, the QR
        /// code, and a start and end time block. It saves the poster as PNG under a name built from
        /// the title and returns savePath plus "/" plus the name, or an empty string on failure.
        /// </summary>
        public static string CreateLiveCodeImg(LiveBroadcast live, string liveImgPath, string qrCodePath, string savePath)
        {
            Image qrCodeImg = null;
            Image headImg = null;
            Bitmap backgroud = null;
            Graphics graphics = null;
            try
            {
                //获取背景图
                headImg = System.Drawing.Image.FromFile(liveImgPath);
                //获取二维码图
                qrCodeImg = System.Drawing.Image.FromFile(qrCodePath);

                //通过比例尺的方式对设计图进行缩放
                //直播海报实际大小(因为给了指定大小，按设计图是750*1334倍数缩放)
                int _Scale = 1;//比例尺，用时为1
                //背景画如大小
                int backgroudWidth = 750 * _Scale;
                int backgroudHeight = 1334 * _Scale;
                int imgWidth = 750 * _Scale;
                int imgHeight = 750 * _Scale;
                int imgX = 0;
                int imgY = 0;

                //小图二维码
                int qrCodeWidth = 350 * _Scale;
                int qrCodeHeight = 350 * _Scale;
                int qrCodeX = 200 * _Scale;
                //直播海报指定大小后像素偏移（不随设计图大小固定）
                int qrCodeY = 750 * _Scale + 80 * _Scale;

                //头部标题
                string title = live.Title;

                //创建Image对象（海报背景图）
                backgroud = new Bitmap(backgroudWidth, backgroudHeight);
                graphics = System.Drawing.Graphics.FromImage(backgroud);
                // The poster starts on a light grey background, which shows wherever nothing is
                // drawn.
                graphics.Clear(Color.FromArgb(246, 246, 246));
                //加载大图
                graphics.DrawImage(headImg, new Rectangle(imgX, imgY, imgWidth, imgHeight), new Rectangle(0, 0, headImg.Width, headImg.Height), GraphicsUnit.Pixel);
                //底部文字
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;//水平居中
                sf.LineAlignment = StringAlignment.Center;//垂直居中
                System.Drawing.Brush b1 = new SolidBrush(Color.Black);
                //头部标题
                if (!string.IsNullOrEmpty(title) && title.Length > 0)
                {
                    float titleSize = 35f * _Scale;//标题字体大小   头部标题
                    Font f1 = new Font("黑体", titleSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    SizeF size1 = graphics.MeasureString(title, f1);//所占的矩形长宽
                    //字体占用矩形宽和高
                    var titleWidth = size1.Width;
                    var titleHeight = 35 * _Scale;
                    // Example: a title measuring 300 px starts at (750 - 300)/2 = 225.
                    var leftX = (backgroudWidth - titleWidth) / 2;
                    //标题区域距离顶部高
                    var topY = 770 * _Scale;
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, titleWidth, titleHeight);
                    graphics.DrawString(title, f1, b1, rectangleF1);
                }

                // The whole QR image is stretched into the 350x350 area whatever its own size.
                graphics.DrawImage(qrCodeImg, new Rectangle(qrCodeX, qrCodeY, qrCodeWidth, qrCodeHeight), new Rectangle(0, 0, qrCodeImg.Width, qrCodeImg.Height), GraphicsUnit.Pixel);
                //直播时间
                string text = "直播时间:";
                if (!string.IsNullOrEmpty(text) && text.Length > 0)
                {
                    float sizeF = 0f;
                    Brush color = new SolidBrush(Color.FromArgb(193, 156, 96));
                    sizeF = 30f * _Scale;
                    Font fText = new Font("黑体", sizeF, FontStyle.Regular, GraphicsUnit.Pixel);
                    var titleSizeF = graphics.MeasureString(text, fText);
                    //字体占用矩形宽和高
                    var width = titleSizeF.Width;
                    // The box width comes from the measured text width (stored in height); the box
                    // is 30 px tall.
                    var height = width;
                    var surplusHeight = 30 * _Scale;
                    // The label is black at x = 100, on the same y = 1210 row as the start time.
                    float rightXText = 100;
                    var topY = 1210 * _Scale;
                    RectangleF rectangleText = new RectangleF(rightXText, topY, height, surplusHeight);
                    graphics.DrawString(text, fText, b1, rectangleText);

                    // The start time is centred horizontally at y = 1210 and drawn in the
                    // gold-brown brush.
                    string beginTime = Transform.TimeToString(live.BeginDate, TimeTransCategory.YMDHMS);
                    sizeF = 30f * _Scale;
                    fText = new Font("黑体", sizeF, FontStyle.Regular, GraphicsUnit.Pixel);
                    titleSizeF = graphics.MeasureString(beginTime, fText);
                    width = titleSizeF.Width;
                    height = width;
                    surplusHeight = 30 * _Scale;
                    rightXText = (backgroudWidth - width) / 2;
                    topY = 1210 * _Scale;
                    rectangleText = new RectangleF(rightXText, topY, height, surplusHeight);
                    graphics.DrawString(beginTime, fText, color, rectangleText);

                    // The end time is centred 35 px lower, at y = 1245, with the same font and
                    // colour.
                    string endTime = Transform.TimeToString(live.EndDate, TimeTransCategory.YMDHMS);
                    sizeF = 30f * _Scale;
                    fText = new Font("黑体", sizeF, FontStyle.Regular, GraphicsUnit.Pixel);
                    titleSizeF = graphics.MeasureString(endTime, fText);
                    width = titleSizeF.Width;
                    height = width;
                    surplusHeight = 30 * _Scale;
                    rightXText = (backgroudWidth - width) / 2;
                    topY = 1245 * _Scale;
                    rectangleText = new RectangleF(rightXText, topY, height, surplusHeight);
                    graphics.DrawString(endTime, fText, color, rectangleText);
                }
                // The name is the title with invalid file-name characters replaced by '_', then a
                // millisecond timestamp. Example: title "a/b" gives "a_b_" plus 17 digits and
                // ".png". A null title gives a name starting with "_".
                var filename = $"{ToFileNamePart(live.Title)}_{DateTime.Now.ToString("yyyyMMddHHmmssfff")}.png";
                // The target directory is created on demand.
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }

                backgroud.Save(Path.Combine(savePath, filename), ImageFormat.Png);

                // The returned path joins with "/" while the file was saved with Path.Combine.
                return savePath + "/" + filename;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            finally
            {

                if (graphics != null) graphics.Dispose();

                if (backgroud != null) backgroud.Dispose();
                if (headImg != null) headImg.Dispose();
                if (qrCodeImg != null) qrCodeImg.Dispose();
            }
            return string.Empty;
        }

        private static string ToFileNamePart(string name)
        {
            // A null or empty name is returned unchanged.
            if (string.IsNullOrEmpty(name)) return name;
            // Each character the platform forbids in file names becomes '_'; valid characters are
            // kept.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>
        /// 二级微页面活动分享图
        /// </summary>
        public static string CreateSecondPageActivityImg(string savePath, string relPath, string bgImgPath, string qrCodePath, string logoImgPath, string shopName, string fileName, BraveRel.Model.SecondPageActivity secondPageAc, string staffName = "")
        {
            // Composes a share poster at four times a 260x470 design (1040x1880 px): stretched
            // background, QR code, title, short title, time range, scan prompt, shop name and
            // optional staff name. It saves the poster as PNG and returns relPath + fileName, or
            // an empty string on failure.
            Image bgImg = null;
            Image qrCodeImg = null;
            Bitmap backgroud = null;
            Graphics graphics = null;

            try
            {
                //获取背景图
                bgImg = System.Drawing.Image.FromFile(bgImgPath);
                //获取二维码图
                qrCodeImg = System.Drawing.Image.FromFile(qrCodePath);
                // Every design coordinate below is multiplied by 4, e.g. the QR code is 416 px
                // square at (312, 1076).
                var multiple = 4; //根据底图放大倍数
                int backgroudWidth = 260 * multiple;
                int backgroudHeight = 470 * multiple;
                int qrCodeWidth = 104 * multiple;
                int qrCodeHeight = 104 * multiple;
                string title = secondPageAc.Title;
                string shortTitle = secondPageAc.ShortTile;
                // Start and end times are joined by a single space and drawn as one string further
                // down.
                string activityTime = $"{Transform.TimeToString(secondPageAc.BeginTime, TimeTransCategory.YMDHMS, ".")} {Transform.TimeToString(secondPageAc.EndTime, TimeTransCategory.YMDHMS, ".")}";
                string createGap = $"微信扫一扫，马上参加活动";
                var qrCodeX = 78 * multiple;
                var qrCodeY = 269 * multiple;

                //创建Image对象（海报背景图）
                backgroud = new Bitmap(backgroudWidth, backgroudHeight);
                graphics = System.Drawing.Graphics.FromImage(backgroud);
                // The canvas starts transparent; the background image then covers it completely
                // because it is stretched to the full poster size.
                graphics.Clear(Color.Transparent);
                //加载大图
                graphics.DrawImage(bgImg, new Rectangle(0, 0, backgroudWidth, backgroudHeight), new Rectangle(0, 0, bgImg.Width, bgImg.Height), GraphicsUnit.Pixel);
                graphics.DrawImage(qrCodeImg, new Rectangle(qrCodeX, qrCodeY, qrCodeWidth, qrCodeHeight), new Rectangle(0, 0, qrCodeImg.Width, qrCodeImg.Height), GraphicsUnit.Pixel);
                //底部文字
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;//水平居中
                sf.LineAlignment = StringAlignment.Center;//垂直居中
                System.Drawing.Brush b1 = new SolidBrush(Color.Black);
                // The title is centred by its measured width at y = 584, in a box 100 px tall.
                if (!string.IsNullOrEmpty(title) && title.Length > 0)
                {
                    float titleSize = 18f * multiple;
                    Font f1 = new Font("PingFang SC", titleSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    SizeF size1 = graphics.MeasureString(title, f1);//所占的矩形长宽
                    //字体占用矩形宽和高
                    var width = size1.Width;
                    var height = 25 * multiple;
                    var leftX = (backgroudWidth - width) / 2;
                    var topY = 146 * multiple; 
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width, height);
                    graphics.DrawString(title, f1, b1, rectangleF1);
                }
                // The short title's box width comes from a fixed sample string, so every short
                // title gets the same centred box at y = 732. Longer text wraps inside the 136 px
                // height, and sf centres each line.
                if (!string.IsNullOrEmpty(shortTitle) && shortTitle.Length > 0)
                {
                    float shortTitleSize = 12f * multiple;
                    Font fs = new Font("PingFang SC", shortTitleSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    SizeF sfs = graphics.MeasureString("示例牌电气家居微商城示例牌电气", fs);
                    SizeF size2 = graphics.MeasureString(shortTitle, fs);
                    var width2 = size2.Width;
                    var width = sfs.Width;
                    var height2 = 34 * multiple;
                    var leftX = (backgroudWidth - width) / 2;
                    var topY = 183 * multiple; 
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width, height2);
                    graphics.DrawString(shortTitle, fs, b1, rectangleF1, sf);
                }
                // The time label is drawn at (264, 908) in a box exactly as wide as the label.
                if (!string.IsNullOrEmpty(activityTime) && activityTime.Length > 0)
                {
                    float shortTitleSize = 10f * multiple;
                    Font fs = new Font("PingFang SC", shortTitleSize, FontStyle.Regular, GraphicsUnit.Pixel);
                    SizeF size1 = graphics.MeasureString("活动时间:", fs);
                    //字体占用矩形宽和高
                    var width = size1.Width;
                    var height = 14 * multiple;
                    var leftX = 66 * multiple;
                    var topY = 227 * multiple;
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width, height);
                    graphics.DrawString("活动时间:", fs, b1, rectangleF1);

                    // The time box is as wide as a fixed sample timestamp and two 14-unit lines
                    // tall, so the space-joined start and end times can wrap onto two lines at x =
                    // 456.
                    SizeF size2 = graphics.MeasureString("2021.09.03 12:00 ", fs);
                    var width2 = size2.Width;
                    var height2 = 28 * multiple;
                    var leftX2 = 114 * multiple;
                    var topY2 = 227 * multiple;
                    RectangleF rectangleF2 = new RectangleF(leftX2, topY2, width2, height2);
                    graphics.DrawString(activityTime, fs, b1, rectangleF2);
                }
                // The scan prompt is centred by its measured width at y = 1524.
                if (!string.IsNullOrEmpty(createGap) && createGap.Length > 0)
                {
                    float titleSize = 10f * multiple;
                    Font f1 = new Font("PingFang SC", titleSize, FontStyle.Regular, GraphicsUnit.Pixel);
                    SizeF size1 = graphics.MeasureString(createGap, f1);//所占的矩形长宽
                    //字体占用矩形宽和高
                    var width = size1.Width;
                    var heightF = 14 * multiple;
                    var leftX = (backgroudWidth - width) / 2;
                    var topY = 381 * multiple;
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width, heightF);
                    graphics.DrawString(createGap, f1, b1, rectangleF1);
                }
                // The shop name uses a fixed-width box from another sample string, centred at y =
                // 1616 with sf alignment.
                if (!string.IsNullOrEmpty(shopName) && shopName.Length > 0)
                {
                    float shortTitleSize = 12f * multiple;
                    Font fs = new Font("PingFang SC", shortTitleSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    SizeF sfs = graphics.MeasureString("示例牌电气家居微商城商城商城城", fs);
                    SizeF size2 = graphics.MeasureString(shopName, fs);
                    var width2 = size2.Width;
                    var width = sfs.Width;
                    var height2 = 34 * multiple;
                    var leftX = (backgroudWidth - width) / 2;
                    var topY = 404 * multiple;
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width, height2);
                    graphics.DrawString(shopName, fs, b1, rectangleF1, sf);
                }
                // The staff name is drawn 80 px below the shop name, at y = 1696, in the same
                // fixed-width, centred box.
                if (!string.IsNullOrEmpty(staffName) && staffName.Length > 0)
                {
                    float shortTitleSize = 12f * multiple;
                    Font fs = new Font("PingFang SC", shortTitleSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    SizeF sfs = graphics.MeasureString("示例牌电气家居微商城商城商城城", fs);
                    SizeF size2 = graphics.MeasureString(shopName, fs);
                    var width2 = size2.Width;
                    var width = sfs.Width;
                    var height2 = 34 * multiple;
                    var leftX = (backgroudWidth - width) / 2;
                    var topY = 424 * multiple;
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width, height2);
                    graphics.DrawString(staffName, fs, b1, rectangleF1, sf);
                }
                // The target directory is created on demand before saving.
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }
                backgroud.Save(Path.Combine(savePath, fileName), ImageFormat.Png);
                // No separator is added here, so relPath must end with one for the returned path
                // to be well formed.
                return relPath + fileName;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                if (graphics != null) graphics.Dispose();
                if (backgroud != null) backgroud.Dispose();
                if (bgImg != null) bgImg.Dispose();
                if (qrCodeImg != null) qrCodeImg.Dispose();
            }
            return string.Empty;
        }
        /// <summary>
        /// Optionally resizes a QR image to QRSize square and adds a white strip below it with
        /// productCode centred, saves the result as PNG under savePath and uploads it. Returns
        /// whether the upload succeeded.
        /// </summary>
        public static bool ComposeProductQRCode(string savePath, string relPath, string qrCodePath, string productCode, string fileName, int QRSize = 0)
        {
            // With no product code and no resize there is nothing to draw, so the original file is
            // uploaded directly to relPath + "/" + fileName.
            if (string.IsNullOrEmpty(productCode) && QRSize == 0)
            {
                return AliyunOSSHelper.PutFile(qrCodePath, relPath + "/" + fileName, "").isSuccess;
            }
            Image qrCodeImg = null;
            Bitmap backgroud = null;
            Graphics graphics = null;

            Bitmap backgroud2 = null;
            Graphics graphics3 = null;

            Bitmap backgroud3 = null;
            Graphics graphics4 = null;

            try
            {
                //获取二维码图
                qrCodeImg = System.Drawing.Image.FromFile(qrCodePath);

                int width = qrCodeImg.Width;
                int height = qrCodeImg.Height;

                // A resize happens only for a positive QRSize that differs from the width; the
                // height is not compared, and a non-square source is stretched to a square.
                if (QRSize > 0 && QRSize != width)
                {
                    backgroud3 = new Bitmap(QRSize, QRSize);
                    graphics4 = System.Drawing.Graphics.FromImage(backgroud3);

                    Rectangle rctOriginal = new Rectangle(0, 0, width, height);
                    Rectangle rctReSize = new Rectangle(0, 0, QRSize, QRSize);

                    graphics4.DrawImage(qrCodeImg, rctReSize, rctOriginal, GraphicsUnit.Pixel);

                    // From here qrCodeImg refers to a copy of the resized bitmap, and width and
                    // height follow it.
                    qrCodeImg = new Bitmap(backgroud3);
                    width = qrCodeImg.Width;
                    height = qrCodeImg.Height;
                }

                int imgWidth = width;
                // The strip height depends on the QR width, e.g. 250 px gives 18. A blank or
                // whitespace productCode adds no strip.
                int textHeight = string.IsNullOrWhiteSpace(productCode) ? 0 : GetProductQRTextFontHeight(imgWidth);
                int imgHeight = height + textHeight;

                //创建Image对象（底部变高的背景图）
                backgroud2 = new Bitmap(imgWidth, imgHeight);
                graphics3 = System.Drawing.Graphics.FromImage(backgroud2);
                graphics3.Clear(Color.White);

                //加载大图
                graphics3.DrawImage(qrCodeImg, 0, 0, qrCodeImg.Width, qrCodeImg.Height);

                if (!string.IsNullOrEmpty(productCode))
                {
                    //底部文字
                    System.Drawing.Brush b1 = new SolidBrush(Color.Black);
                    // The font size comes from the same width table, e.g. 250 px gives 13 px text.
                    float titleSize = GetProductQRTextFontSize(imgWidth);//标题字体大小
                    Font f1 = new Font("PingFang SC", titleSize, FontStyle.Regular, GraphicsUnit.Pixel);
                    SizeF size1 = graphics3.MeasureString(productCode, f1);//所占的矩形长宽

                    //字体占用矩形宽和高
                    var width2 = size1.Width;
                    var height2 = size1.Width;
                    var height3 = textHeight;

                    // The text is centred under the code and pinned at x = 0 when wider than the
                    // image. Example: width 250 and text 120 give 65.
                    var leftX = (imgWidth - width2) / 2;
                    var topY = height;

                    if (leftX < 0)
                    {
                        leftX = 0;
                    }

                    //在预设区域居中文本
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width2, height3);
                    graphics3.DrawString(productCode, f1, b1, rectangleF1);
                }

                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }

                qrCodeImg.Dispose();
                // The file is written locally first because the upload reads it from this same
                // path.
                backgroud2.Save(Path.Combine(savePath, fileName), ImageFormat.Png);

                //返回媒体库地址
                return AliyunOSSHelper.PutFile(Path.Combine(savePath, fileName), relPath + "/" + fileName, "").isSuccess;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            finally
            {
                if (graphics4 != null) graphics4.Dispose();
                if (backgroud3 != null) backgroud3.Dispose();

                if (graphics3 != null) graphics3.Dispose();
                if (backgroud2 != null) backgroud2.Dispose();

                if (graphics != null) graphics.Dispose();
                if (backgroud != null) backgroud.Dispose();
                if (qrCodeImg != null) qrCodeImg.Dispose();
            }
        }
        /// <summary>
        /// Like ComposeProductQRCode, but the canvas grows by the strip height in both directions
        /// and the QR code is centred horizontally, so the output stays square. Example: a 250 px
        /// code gets an 18 px strip, giving a 268x268 canvas with the code at x = 9.
        /// </summary>
        public static bool ComposeProductQRCode2(string savePath, string relPath, string qrCodePath, string productCode, string fileName, int QRSize = 0)
        {
            if (string.IsNullOrEmpty(productCode) && QRSize == 0)
            {
                // With no product code and no resize, the original file is uploaded unchanged.
                return AliyunOSSHelper.PutFile(qrCodePath, relPath + "/" + fileName, "").isSuccess;
            }
            Image qrCodeImg = null;
            Bitmap backgroud = null;
            Graphics graphics = null;

            Bitmap backgroud2 = null;
            Graphics graphics3 = null;

            Bitmap backgroud3 = null;
            Graphics graphics4 = null;

            try
            {
                //获取二维码图
                qrCodeImg = System.Drawing.Image.FromFile(qrCodePath);

                int width = qrCodeImg.Width;
                int height = qrCodeImg.Height;

                // The resize rule is the same as in ComposeProductQRCode: positive QRSize
                // different from the width, stretched to a square.
                if (QRSize > 0 && QRSize != width)
                {
                    backgroud3 = new Bitmap(QRSize, QRSize);
                    graphics4 = System.Drawing.Graphics.FromImage(backgroud3);

                    Rectangle rctOriginal = new Rectangle(0, 0, width, height);
                    Rectangle rctReSize = new Rectangle(0, 0, QRSize, QRSize);

                    graphics4.DrawImage(qrCodeImg, rctReSize, rctOriginal, GraphicsUnit.Pixel);

                    qrCodeImg = new Bitmap(backgroud3);
                    width = qrCodeImg.Width;
                    height = qrCodeImg.Height;
                }

                int imgWidth = width;
                int imgHeight = height;
                int textOffset = string.IsNullOrWhiteSpace(productCode) ? 0 : GetProductQRTextFontHeight(imgWidth);

                // Only a non-zero text strip widens and heightens the canvas; without text the
                // output matches the QR size.
                if (textOffset > 0)
                {
                    imgWidth += textOffset;
                    imgHeight += textOffset;
                }

                //创建Image对象（底部变高的背景图）
                backgroud2 = new Bitmap(imgWidth, imgHeight);
                graphics3 = System.Drawing.Graphics.FromImage(backgroud2);
                graphics3.Clear(Color.White);

                //加载大图
                graphics3.DrawImage(qrCodeImg, textOffset / 2, 0, qrCodeImg.Width, qrCodeImg.Height);

                if (!string.IsNullOrEmpty(productCode))
                {
                    //底部文字
                    System.Drawing.Brush b1 = new SolidBrush(Color.Black);
                    // The font size is taken from the widened width while the strip height came
                    // from the QR width. Example: a 290 px code gets an 18 px strip, the canvas
                    // becomes 308 wide, and the text is 15 px.
                    float titleSize = GetProductQRTextFontSize(imgWidth);//标题字体大小
                    Font f1 = new Font("PingFang SC", titleSize, FontStyle.Regular, GraphicsUnit.Pixel);
                    SizeF size1 = graphics3.MeasureString(productCode, f1);//所占的矩形长宽

                    //字体占用矩形宽和高
                    var width2 = size1.Width;
                    var height2 = size1.Width;
                    var height3 = textOffset;

                    // The text is centred on the widened canvas and pinned at 0 if it is wider.
                    var leftX = (imgWidth - width2) / 2;
                    var topY = height;

                    if (leftX < 0)
                    {
                        leftX = 0;
                    }

                    //在预设区域居中文本
                    RectangleF rectangleF1 = new RectangleF(leftX, topY, width2, height3);
                    // The text box starts at the bottom edge of the QR code and fills the added
                    // strip height.
                    graphics3.DrawString(productCode, f1, b1, rectangleF1);
                }

                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }

                qrCodeImg.Dispose();
                // The file is saved locally and then uploaded from the same path.
                backgroud2.Save(Path.Combine(savePath, fileName), ImageFormat.Png);

                //返回媒体库地址
                return AliyunOSSHelper.PutFile(Path.Combine(savePath, fileName), relPath + "/" + fileName, "").isSuccess;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            finally
            {
                if (graphics4 != null) graphics4.Dispose();
                if (backgroud3 != null) backgroud3.Dispose();

                if (graphics3 != null) graphics3.Dispose();
                if (backgroud2 != null) backgroud2.Dispose();

                if (graphics != null) graphics.Dispose();
                if (backgroud != null) backgroud.Dispose();
                if (qrCodeImg != null) qrCodeImg.Dispose();
            }
        }

        /// <summary>
        /// Font size in pixels by width band: 400 and up gives 18, 300 to 399 gives 15, 200 to 299
        /// gives 13, 100 to 199 gives 11, and anything under 100, zero and negatives included,
        /// gives 10.
        /// </summary>
        public static float GetProductQRTextFontSize(int QRSize)
        {
            float titleSize = 18f;

            if (300 <= QRSize && QRSize < 400)
            {
                titleSize = 15f;
            }
            else if (200 <= QRSize && QRSize < 300)
            {
                titleSize = 13f;
            }
            else if (100 <= QRSize && QRSize < 200)
            {
                titleSize = 11f;
            }
            else if (QRSize < 100)
            {
                titleSize = 10f;
            }

            return titleSize;
        }
        /// <summary>
        /// Strip height in pixels by width band: 400 and up gives 26, 300 to 399 gives 20, 200 to
        /// 299 gives 18, and anything under 200 gives 14.
        /// </summary>
        public static int GetProductQRTextFontHeight(int QRSize)
        {
            int textHeight = 26;

            if (300 <= QRSize && QRSize < 400)
            {
                textHeight = 20;
            }
            else if (200 <= QRSize && QRSize < 300)
            {
                textHeight = 18;
            }
            else if (100 <= QRSize && QRSize < 200)
            {
                textHeight = 14;
            }
            else if (QRSize < 100)
            {
                textHeight = 14;
            }

            return textHeight;
        }
    }
}
