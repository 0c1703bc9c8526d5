/*
 * Loads an image from an uploaded web file or a file path, scales it down to a maximum width while
 * keeping its aspect ratio, and saves it as JPEG, PNG or GIF. A separate method re-saves an image
 * it is given with a JPEG quality setting. CreateThumbnail hands the loaded image to PercentImage,
 * disposes the source, makes sure the target folder exists and writes the returned bitmap to a new
 * file. FontSizeClass holds settings for one text fragment, with white as the default color.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BraveRel.Comm
{
    /// <summary>
    /// 图片类
    /// </summary>
    public class ImageClass
    {
        /// <summary>
        /// 按百分比生成缩略图
        /// </summary>
        /// <param name="uploadObject">上传文件或文件路径</param>
        /// <param name="filePath">文件路径 必传，如果不存在，则新建一个</param>
        /// <param name="newFileName">The new file name.</param>
        /// <param name="width">宽度 必传</param>
        /// <param name="height">高度 必传</param>
        /// <returns></returns>
        public static bool CreateThumbnail(object uploadObject, string filePath, string newFileName, int width, int height, BraveRel.Model.Enum.ImgFormat imgf)
        {
            try
            {
                Image sourceImage = null;

                // Three input kinds are accepted: the HttpPostedFileBase wrapper, a classic
                // HttpPostedFile, or anything else, which is cast to a file path string.
                if (uploadObject is System.Web.HttpPostedFileBase)
                {
                    sourceImage = Image.FromStream((uploadObject as System.Web.HttpPostedFileBase).InputStream);
                }
                else if (uploadObject is System.Web.HttpPostedFile)
                {
                    sourceImage = Image.FromStream((uploadObject as System.Web.HttpPostedFile).InputStream);
                }
                else
                {
                    sourceImage = Image.FromFile(uploadObject as string);
                }

                Bitmap bmp;
                // The source is disposed as soon as scaling is done. For an image from
                // Image.FromFile this also frees the lock GDI+ keeps on the file until disposal.
                // The scaled bitmap is a separate object and stays usable.
                using (sourceImage)
                {
                    bmp = PercentImage(sourceImage, width, height);
                }

                //路径是否存在，如果不存在，则新建一个
                if (!Directory.Exists(filePath))
                {
                    // CreateDirectory also builds any missing parent folders of filePath.
                    Directory.CreateDirectory(filePath);
                }

                // FileMode.Create overwrites an existing file of the same name. Both the bitmap
                // and the stream are disposed when the block ends, even if Save throws.
                using (bmp)
                using (FileStream fs = new FileStream(Path.Combine(filePath, newFileName), FileMode.Create))
                {
                    // The enum alone picks the encoder; the extension in newFileName is not
                    // consulted.
                    switch (imgf)
                    {
                        case BraveRel.Model.Enum.ImgFormat.Jpg:
                            bmp.Save(fs, ImageFormat.Jpeg);   //生成为JPEG格式
                            break;
                        case BraveRel.Model.Enum.ImgFormat.Png:
                            bmp.Save(fs, ImageFormat.Png);   //生成为PNG格式
                            break;
                        case BraveRel.Model.Enum.ImgFormat.Gif:
                            bmp.Save(fs, ImageFormat.Gif);   //生成为GIF格式
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading, scaling, creating the folder or saving goes to
                // ExceptionHandler and is reported as false instead of propagating.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }

        //长图转换(首页广告轮播图)
        public static Bitmap PercentImage(Image srcImage, int width, int height)
        {
            //计算宽度
            //源图宽度大于指定宽度,宽度比width，否则为原图宽度
            int sw = srcImage.Width < width ? srcImage.Width : width;
            //根据宽度计算高度
            int sh = int.Parse(Math.Round(((double)srcImage.Height * sw) / srcImage.Width).ToString());

            // Output width is the smaller of the source width and the requested width, and height
            // follows the source aspect ratio, rounded by Math.Round (midpoint to even). Example:
            // a 1920x1080 source with width 800 gives 800x450, while a 600x400 source keeps
            // 600x400, so images are never enlarged.
            try
            {
                //开始生成缩略图
                Bitmap outBmp = new Bitmap(sw, sh);
                Graphics g = Graphics.FromImage(outBmp);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                // The whole source rectangle is drawn into the whole target rectangle, so the
                // image is resampled rather than cropped.
                g.DrawImage(srcImage, new Rectangle(0, 0, sw, sh), new Rectangle(0, 0, srcImage.Width, srcImage.Height), GraphicsUnit.Pixel);
                g.Dispose();
                return outBmp;
            }
            catch (Exception)
            {
                // Any failure while creating or drawing the bitmap yields null instead of an
                // exception.
                return null;
            }
        }

        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="iSource">源图片</param>
        /// <param name="outPath">输出路径</param>
        /// <param name="flag">压缩比例(0-100)</param>
        /// <returns></returns>
        public static bool YaSuo(System.Drawing.Image iSource, string outPath, int flag)
        {
            // The source's own format is the fallback used when no JPEG codec is found.
            System.Drawing.Imaging.ImageFormat tFormat = iSource.RawFormat;

            //设置压缩质量
            System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters();
            long[] qy = new long[1];
            // flag becomes the JPEG quality value, from 0 (smallest file) to 100 (best quality).
            qy[0] = flag;//设置压缩的比例1-100
            System.Drawing.Imaging.EncoderParameter eParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
            ep.Param[0] = eParam;

            try
            {
                System.Drawing.Imaging.ImageCodecInfo[] arrayICI = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
                System.Drawing.Imaging.ImageCodecInfo jpegICIinfo = null;

                // This looks for the codec whose FormatDescription is exactly "JPEG"; the
                // comparison is case-sensitive.
                for (int i = 0; i < arrayICI.Length; i++)
                {
                    if (arrayICI[i].FormatDescription.Equals("JPEG"))
                    {
                        jpegICIinfo = arrayICI[i];
                        break;
                    }
                }

                if (jpegICIinfo != null)
                {
                    // With that codec the image is written as JPEG at the chosen quality, whatever
                    // its original format was.
                    iSource.Save(outPath, jpegICIinfo, ep);//outPath是压缩后的新路径
                }
                else
                {
                    // Here the image keeps its original format, and flag has no effect.
                    iSource.Save(outPath, tFormat);
                }
                return true;
            }
            catch
            {
                // Any save error, such as an unwritable path, is reported as false.
                return false;
            }
        }


    }


    /// <summary>
    /// 字体样式
    /// </summary>
    public class FontSizeClass
    {
        /// <summary>
        /// Only color gets a non-default value. size starts at 0, text at null, isNewLine at false
        /// and fontStyle at FontStyle.Regular.
        /// </summary>
        public FontSizeClass()
        {
            color = System.Drawing.Color.White;
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        public int size { get; set; }

        /// <summary>
        /// 文本
        /// </summary>
        public string text { get; set; }

        /// <summary>
        /// 是否新起一行
        /// </summary>
        public bool isNewLine { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public FontStyle fontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public System.Drawing.Color color { get; set; }
    }
}
