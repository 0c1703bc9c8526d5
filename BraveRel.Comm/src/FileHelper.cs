/*
 * Static helpers for files, uploads and images. They delete folders, check paths, write text after
 * creating parent folders, recognise uploads by their first two bytes and name saved files. They
 * also format byte counts, render a workbook as HTML, and convert between Base64, streams, byte
 * arrays and bitmaps. WriteContent and CheckFileType log caught exceptions through
 * ExceptionHandler and return false. ReadFileContent, FileStreamToBase64 and BytesToBitmap turn
 * some failures into an empty string or null.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Web;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.Converter;

namespace BraveRel.Comm
{
    /// <summary>
    /// ******************************************
    /// 类说明：文件操作类
    /// ******************************************
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 删除指定文件夹下所有文件
        /// </summary>
        /// <param name="targetDir"></param>
        public static void DeleteDirectory(string targetDir)
        {
            // Delete(true) removes the folder itself together with all its files and subfolders. A
            // missing folder is a no-op.
            DirectoryInfo di = new DirectoryInfo(targetDir);
            if (di.Exists)
            {
                di.Delete(true);
            }
        }

        /// <summary>
        /// 判断文件夹或者文件是否存在
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="checkDirectory">是否检测文件夹</param>
        /// <returns></returns>
        public static bool Exists(string path, bool checkDirectory)
        {
            // With false only a file counts. With true a folder at path also counts, which is how
            // ExceptionHandler tests whether a requested URL maps to anything on disk.
            if (!checkDirectory)
            {
                return File.Exists(path);
            }
            return File.Exists(path) || Directory.Exists(path);
        }

        /// <summary> 
        /// 讲字符串写入相应路径下指定的文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="content">字符串</param>
        /// <param name="append">是否添加文件，如果文件不存在是否创建文件</param>
        /// <param name="encoding">编码方式</param>
        /// <returns></returns>
        public static bool WriteContent(string path, string content, bool append, Encoding encoding)
        {
            try
            {
                // GetDirectoryName returns "" for a bare name such as "a.txt". No folder is
                // created then, and the file lands in the current directory.
                string dirName = System.IO.Path.GetDirectoryName(path);
                if (dirName != string.Empty && !System.IO.Directory.Exists(dirName))
                {
                    System.IO.Directory.CreateDirectory(dirName);
                }
                // With append true, text is added to an existing file, or the file is created.
                // With false, the file is overwritten.
                using (StreamWriter sw = new StreamWriter(path, append, encoding))
                {
                    sw.Write(content);
                    sw.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The exception goes to ExceptionHandler's log, and the caller only sees false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 检测是否图片
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsImg(HttpPostedFileBase file)
        {
            //检测图片类型
            string[] fileTypeList = { "255216", "7173", "6677", "13780" };
            //检测图片类型
            return CheckFileType(file, fileTypeList);
        }

        /// <summary>
        /// 检测是否附件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsAttachment(HttpPostedFileBase file)
        {
            // A superset of the IsImg list, adding further two-byte signatures.
            string[] fileTypeList = { "255216", "7173", "6677", "13780", "3780", "8075", "208207", "49161", "8297" };
            return CheckFileType(file, fileTypeList);
        }


        /// <summary>
        /// 检测内容
        /// </summary>
        /// <param name="file"></param>
        /// <param name="typeArray"></param>
        /// <returns></returns>
        private static bool CheckFileType(HttpPostedFileBase file, string[] typeArray)
        {
            try
            {
                // Reading starts at the stream's current position, so the upload is expected to be
                // positioned at its start.
                Stream fs = file.InputStream;
                BinaryReader r = new BinaryReader(fs);
                string fileType = "";

                // Each byte is written as its decimal value with no padding or separator, so bytes
                // 1 and 23 give "123".
                fileType = r.ReadByte().ToString();//1
                // A stream shorter than two bytes makes ReadByte throw EndOfStreamException, which
                // is logged and gives false.
                byte data = r.ReadByte();
                fileType += data.ToString();

                // The reader is left open, since closing it would also close the posted file's
                // stream; the stream is moved back so the upload can still be saved or read.
                if (fs.CanSeek)
                {
                    fs.Seek(-2, SeekOrigin.Current);
                }
                // Exact string match against each entry. No match falls through to false.
                for (int i = 0; i < typeArray.Length; i++)//6677
                {
                    if (fileType == typeArray[i])
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null file or a read error ends here and is treated like an unknown signature.
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        /// <summary>
        /// 获取文件随机名和后缀名随机名
        /// </summary>
        /// <param name="fileName">原始文件名称</param>
        /// <returns></returns>
        public static string GetRandomFileName(string fileName)
        {
            string suffix = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                suffix = Path.GetExtension(fileName);
            }

            // Local time to the second, then 8 random upper-case letters or digits, then the
            // original extension with its dot. "report.xlsx" gives 14 digits + 8 characters +
            // ".xlsx", and a name without an extension gets none.
            return string.Format("{0:yyyyMMddHHmmss}{1}{2}", DateTime.Now, GetRandomId.GenerateUniqueNumLetter(8), suffix);
        }

        /// <summary>
        /// 获取文件随机名和后缀名随机名
        /// </summary>
        /// <param name="fileName">原始文件名称</param>
        /// <param name="newName">新文件名称</param>
        /// <returns></returns>
        public static string GetRandomFileName(string fileName, string newName)
        {
            string suffix = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                suffix = Path.GetExtension(fileName);
            }
            // ("photo.png", "logo") gives "logo.png". newName is used unchanged.
            return string.Format("{0}{1}", newName, suffix);
        }


        /// <summary>
        /// 文件大小转换为KB MB
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string TransFileSize(long size)
        {
            string result = string.Empty;
            // 1048576 is 1024 × 1024. Below it the size is shown in kilobytes, otherwise in
            // megabytes, rounded to two decimals. 1536 gives "1.5K" and 3145728 gives "3M", since
            // the rounded double prints without trailing zeros.
            if (size < 1048576)
            {
                result = Math.Round(size / 1024.00, 2) + "K";
            }
            else
            {
                result = Math.Round(size / 1048576.00, 2) + "M";
            }
            return result;
        }

        /// <summary>
        /// 将Excel 2003文件转为HTML
        /// </summary>
        /// <param name="workbook"></param>
        /// <returns></returns>
        public static string ConvertExcelToHtml(IWorkbook workbook)
        {
            // Runs the workbook through NPOI's ExcelToHtmlConverter, leaving out row numbers,
            // column headers and hidden rows and columns, and returns the generated HTML document
            // as markup.
            ExcelToHtmlConverter excelToHtmlConverter = new ExcelToHtmlConverter();
            excelToHtmlConverter.OutputColumnHeaders = false;
            excelToHtmlConverter.OutputHiddenColumns = false;
            excelToHtmlConverter.OutputHiddenRows = false;
            excelToHtmlConverter.OutputLeadingSpacesAsNonBreaking = false;
            excelToHtmlConverter.OutputRowNumbers = false;
            excelToHtmlConverter.UseDivsToSpan = false;
            excelToHtmlConverter.ProcessWorkbook(workbook);
            return excelToHtmlConverter.Document.InnerXml;//可以通过HTTP应答保存为HTML文件
        }

        /// <summary>
        /// 获取文件的MB的大小
        /// </summary>
        /// <param name="FileSize"></param>
        /// <returns></returns>
        public static string GetFileTotalSize(double FileSize)
        {
            string returnValue = "";
            // Units step by 1024. At least 1024³ gives G, or T when the gigabyte value is itself
            // at least 1024. 1572864 gives "1.50 M".
            if (FileSize >= 1024L * 1024L * 1024L)
            {
                if (FileSize / 1024.0 / 1024.0 / 1024.0 >= 1024)
                {
                    returnValue = string.Format("{0:########0.00} T", FileSize / 1024.0 / 1024.0 / 1024.0);
                }
                else
                {
                    returnValue = string.Format("{0:####0.00} G", FileSize / 1024.0 / 1024.0 / 1024.0);
                }
            }
            else if (FileSize >= 1024L * 1024L)
            {
                returnValue = string.Format("{0:####0.00} M", FileSize / 1024.0 / 1024.0);
            }
            else if (FileSize >= 1024L)
            {
                returnValue = string.Format("{0:####0.00} K", FileSize / 1024.0);
            }
            else if (FileSize > 0)
            {
                // Sizes under 1024 bytes are still shown in K, so 512 gives "0.50 K".
                returnValue = string.Format("{0:####0.00} K", (FileSize / 1024.0));
            }
            else
            {
                // Zero and negative sizes both give "0 M".
                returnValue = "0 M";
            }

            return returnValue;
        }

        public static string ReadFileContent(string filePath)
        {
            string content = "";
            try
            {
                // Any failure, including a missing file, yields "", so an empty result does not
                // distinguish an empty file from a failed read.
                content = File.ReadAllText(filePath);
            }
            catch
            {

            }
            return content;
        }

        /// <summary>
        /// 将Base64字符数组转换为文件并保存。
        /// </summary>
        /// <param name="base64Str">base64字符数组</param>
        /// <param name="filename">文件名称</param>
        /// <param name="filepath">存储路径</param>
        /// <returns></returns>
        public static void Base64ToFile(string base64Str, string filename, string filepath)
        {
            try
            {
                // Invalid Base64 throws FormatException, which the catch below rethrows unchanged.
                byte[] bt = Convert.FromBase64String(base64Str);

                // filepath and filename are joined without a separator, so filepath must end with
                // one. An existing file is replaced.
                using (FileStream fs = new FileStream(filepath + filename, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(bt, 0, bt.Length);
                    fs.Flush();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 将 Stream 转换成 Base64 字符串
        /// </summary>
        public static string FileStreamToBase64(Stream stream)
        {
            //精髓使用方式，必须要使用FileStream类型转换。
            string fileBase64 = "";
            // The cast runs before the try, so a stream that is not a FileStream throws
            // InvalidCastException to the caller.
            FileStream fs = (FileStream)stream;
            try
            {
                // Rewinds first, so the whole file is encoded regardless of the caller's position.
                fs.Seek(0, SeekOrigin.Begin);

                byte[] bt = new byte[fs.Length];
                int count = Convert.ToInt32(fs.Length);
                fs.Read(bt, 0, count);
                fileBase64 = Convert.ToBase64String(bt);
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
                Console.ReadLine();
                return fileBase64;
            }
            finally
            {
                // The caller's stream is closed in every case and cannot be used after this call.
                fs.Close();
            }
            return fileBase64;
        }

        #region 图片转换

        /// <summary>
        /// 图片转化为字节数组.
        /// </summary>
        /// <param name="Bitmap"></param>
        /// <returns></returns>
        public static byte[] BitmapToBytes(Bitmap Bitmap)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                // Saving with RawFormat keeps the encoding the image was loaded with; an in-memory
                // bitmap has no such encoding and is saved as PNG.
                Bitmap.Save(ms, Bitmap.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : Bitmap.RawFormat);
                byte[] byteImage = new Byte[ms.Length];
                byteImage = ms.ToArray();
                return byteImage;
            }
            catch (ArgumentNullException ex)
            {
                throw ex;
            }
            finally
            {
                // ToArray has already copied the bytes, so the returned array stays valid after
                // the stream is closed.
                ms.Close();
            }
        }

        /// <summary>
        /// 字节数组转化为图片.
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns></returns>
        public static Bitmap BytesToBitmap(Byte[] Bytes)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(Bytes);
                // On success the stream stays open, because a Bitmap loaded from a stream needs it
                // for the bitmap's lifetime. Invalid image data throws ArgumentException, which
                // closes the stream and returns null.
                return new Bitmap(ms);
            }
            catch (Exception)
            {
                ms.Close();
            }
            return null;
        }

        /// <summary>
        /// 字节数组转换为Stream
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            // The stream wraps the given array without copying it and cannot grow.
            return new MemoryStream(bytes);
        }

        #endregion

        /// <summary>
        /// 验证文件名中是否包含不合法字符
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public static string GetOkFileName(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                StringBuilder str = new StringBuilder(fileName);
                char[] flags = System.IO.Path.GetInvalidFileNameChars();
                foreach (char c in flags)
                {
                    // Every occurrence of each invalid character is removed, then surrounding
                    // whitespace is trimmed. On Windows "a:b?.txt" becomes "ab.txt", and a name
                    // made only of invalid characters becomes "".
                    str.Replace(c.ToString(), String.Empty);
                }
                return str.ToString().Trim();
            }
            // A null or empty name is returned as given.
            return fileName;
        }
    }
}
