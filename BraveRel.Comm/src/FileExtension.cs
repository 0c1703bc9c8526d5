/*
 * Turns streams into byte arrays, in-memory copies and hash strings. DownloadStream and
 * InternetStreamToBytes read a source chunk by chunk until Read returns 0. StreamToBytes instead
 * needs a seekable stream with a known Length and rewinds it afterwards. CopyStream and
 * CopyInternetStream read the source once and wrap the same byte array in as many MemoryStreams as
 * requested. The MD5 helper hashes such a copy, so it leaves the caller's stream rewound to its
 * start.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Net.Http;

namespace BraveRel.Comm
{
    public class FileExtension
    {

        /// <summary>  
        ///  图片存到流文件
        /// </summary>  
        public static  MemoryStream DownloadStream(string url)
        {
            // Reads the response body in 256-byte chunks until Read returns 0.
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            // The response and its stream are disposed on return. The returned MemoryStream is
            // not, so the caller owns it.
            using (WebResponse response = webRequest.GetResponse())
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    MemoryStream stream = new MemoryStream();
                    try
                    {
                        stream.SetLength(0);
                        byte[] buffer = new byte[256];
                        int imgByte = responseStream.Read(buffer, 0, 256);
                        while (imgByte > 0)
                        {
                            stream.Write(buffer, 0, imgByte);
                            imgByte = responseStream.Read(buffer, 0, 256);
                        }
                        // Rewinds so the caller reads from the first byte.
                        stream.Position = 0;
                        return stream;
                    }
                    catch (Exception e)
                    {
                        // On a read failure, the partly filled buffer is released before the
                        // exception reaches the caller.
                        stream.Dispose();
                        throw e;
                    }

                }
            }
        }



        /// <summary>
        /// 获取文件的MD5码
        /// </summary>
        /// <param name="file">文件流</param>
        /// <returns></returns>
        public static string GetMD5HashFromFile(Stream file)
        {
            try
            {
                var fileStream = file;
                // Goes through CopyStream so the hash reads an in-memory copy. FirstOrDefault
                // takes the single stream made for the default count of 1.
                Stream fileSt = CopyStream(fileStream).FirstOrDefault();
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fileSt);
                fileSt.Close();

                StringBuilder sb = new StringBuilder();
                // Each of the 16 digest bytes becomes two lowercase hex digits, giving 32
                // characters; for example, byte 0x0A becomes "0a".
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any failure, such as a non-seekable stream whose Length throws
                // NotSupportedException, returns an empty string instead of an exception.
                return "";
            }

        }


        /// <summary>
        /// 获取文件的MD5码
        /// </summary>
        /// <param name="fileName">文件名</param>      
        /// <returns></returns>
        public static string GetMD5HashFromFile(string fileName)
        {
            // FileMode.Open throws if the file is missing. That exception is raised here, outside
            // the other overload's try, so it reaches the caller.
            using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open))
            {
                return GetMD5HashFromFile(file);
            }
        }


        /// <summary>
        /// 获取文件的Hash码
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static string GetFileHash(string filePath)
        {
            using (HashAlgorithm hashAlg = HashAlgorithm.Create())
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    var hashBytes = hashAlg.ComputeHash(fs);
                    // BitConverter gives uppercase hex pairs joined by hyphens, so bytes 0x0A,
                    // 0xFF become "0A-FF". This differs from the MD5 method's lowercase,
                    // unseparated form.
                    return BitConverter.ToString(hashBytes);
                }
        }


        /// <summary>
        /// 流的复制
        /// </summary>
        /// <param name="fileStream">流</param>
        /// <param name="num">数量</param>
        public static List<Stream> CopyStream(Stream fileStream, int num = 1)
        {
            byte[] bytes = StreamToBytes(fileStream);  //得到流中字节流
            List<Stream> streamTemp = new List<Stream>();  //初始化输出流集

            // A count of 1 gives one stream and a count above 1 gives that many. Zero or a
            // negative count gives an empty list. All copies wrap the same array, so a write
            // through one changes what the others read.
            if (num == 1) //返回默认一个复制流
            {
                streamTemp.Add(BytesToStream(bytes));
            }
            else if (num>1)
            {
                
                for (int i = 0; i < num; i++)
                {
                    streamTemp.Add(BytesToStream(bytes));
                }                    
            }
            return streamTemp;

        }

        /// <summary>
        /// 流的复制
        /// </summary>
        /// <param name="fileStream">流</param>
        /// <param name="num">数量</param>
        public static List<Stream> CopyInternetStream(Stream fileStream, int num = 1)
        {
            // Same as CopyStream, but it reads to the end instead of using Length, so a
            // non-seekable source works. The source is not rewound.
            byte[] bytes = InternetStreamToBytes(fileStream);  //得到流中字节流
            List<Stream> streamTemp = new List<Stream>();  //初始化输出流集

            if (num == 1) //返回默认一个复制流
            {
                streamTemp.Add(BytesToStream(bytes));
            }
            else if (num > 1)
            {

                for (int i = 0; i < num; i++)
                {
                    streamTemp.Add(BytesToStream(bytes));
                }
            }
            return streamTemp;

        }


        /// <summary>
        ///字节流转为可读流
        /// </summary>
        /// <param name="bytes">字节流</param>
        public static Stream BytesToStream(byte[] bytes)
        {
            // The stream is fixed to the array's size: it is writable in place but cannot grow.
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// 可读流转化为字节流
        /// </summary>
        /// <param name="stream">可读流</param>
        public static byte[] StreamToBytes(Stream stream)
        {
            // Sizes the array from Length, so the stream must be seekable. Reading starts at the
            // current position.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始 
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }


        /// <summary>
        /// Collects everything into a temporary MemoryStream in 1024-byte reads. For example, a
        /// 2500-byte body is read as 1024, 1024 and 452 bytes, then a 0 ends the loop.
        /// </summary>
        public static byte[] InternetStreamToBytes(Stream stream)
        {
            var ms = new MemoryStream();

            byte[] buffer = new byte[1024];
            int len = stream.Read(buffer, 0, 1024);
            while (len > 0)
            {
                ms.Write(buffer, 0, len);
                len = stream.Read(buffer, 0, 1024);
            }
            // Rewinds the buffer so the whole content can be read back into an array of exactly
            // its length.
            ms.Position = 0;
            byte[] bytes = new byte[ms.Length];
            ms.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始 
            ms.Seek(0, SeekOrigin.Begin);
            ms.Close();
            return bytes;
        }


        /// <summary>
        /// Buffers the whole source, so the result is seekable with a known Length and can be
        /// passed to StreamToBytes or CopyStream.
        /// </summary>
        public static Stream InternetStreamToStream(Stream stream)
        {
            return BytesToStream(InternetStreamToBytes(stream));
        }

    }


}
