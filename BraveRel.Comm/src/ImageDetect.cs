/*
 * Finds the main subject in a local image through a remote object-detection service and crops the
 * image down to that subject. GetMainImage drives the flow: Detect gets a fresh token from
 * getAccessToken, posts the file as URL-encoded Base64 and returns the raw JSON. That JSON is read
 * into ImageDetectModel, and its result box is handed to Cut, which copies the box pixel for pixel
 * into a new bitmap saved beside the original. Any failure goes to ExceptionHandler, and the
 * caller then gets the original path back. The key and secret are read once from configuration
 * into static fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Net;
using System.Text;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.Comm
{
    public class ImageDetect
    {
        //调用getAccessToken()获取的 access_token建议根据expires_in 时间 设置缓存
        //返回token示例
        public static String TOKEN = "YOUR_ACCESS_TOKEN";

        //百度云中开通对应服务应用的 API Key 建议开通应用的时候多选服务
        private static String clientId = ConfigHelper.GetConfig("utility", "SearchImage", "APIKey");
        //百度云中开通对应服务应用的 Secret Key
        private static String clientSecret = ConfigHelper.GetConfig("utility", "SearchImage", "SecretKey");

        /// <summary>
        /// 获取token值
        /// </summary>
        /// <returns></returns>
        public static string getAccessToken()
        {
            // Uses the client-credentials grant with the configured key and secret as a form body.
            // It blocks on each task with .Result and returns the body unparsed; Detect reads
            // access_token from it.
            string authHost = "https://aip.baidubce.com/oauth/2.0/token";
            HttpClient client = new HttpClient();
            List<KeyValuePair<string, string>> paraList = new List<KeyValuePair<string, string>>();
            paraList.Add(new KeyValuePair<string, string>("grant_type", "client_credentials"));
            paraList.Add(new KeyValuePair<string, string>("client_id", clientId));
            paraList.Add(new KeyValuePair<string, string>("client_secret", clientSecret));

            HttpResponseMessage response = client.PostAsync(authHost, new FormUrlEncodedContent(paraList)).Result;
            string result = response.Content.ReadAsStringAsync().Result;

            return result;
        }


        /// <summary>
        /// 图片转换为Base64
        /// </summary>
        /// <param name="fileName">图片地址</param>
        /// <returns></returns>
        private static string ImageToBase64(string fileName)
        {
            // The whole file is held in memory, and Base64 grows it by a third, so a 3 MB image
            // becomes a 4 MB string.
            byte[] arr = File.ReadAllBytes(fileName);
            return Convert.ToBase64String(arr);
        }

        /// <summary>
        /// 图像主体检测
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string Detect(string fileName)
        {
            // A new token is requested on every detection; none is kept between calls.
            AccessToken access = JsonConvert.DeserializeObject<AccessToken>(ImageDetect.getAccessToken());
            string host = "https://aip.baidubce.com/rest/2.0/image-classify/v1/object_detect?access_token=" + access.access_token;
            Encoding encoding = Encoding.Default;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
            request.Method = "post";
            request.KeepAlive = true;
            String str = ImageToBase64(fileName);
            // URL-encoding the Base64 text keeps its '+', '/' and '=' characters from being read
            // as form syntax.
            String parameters = "image=" + HttpUtility.UrlEncode(str) + "&with_face=" + 1;
            byte[] buffer = encoding.GetBytes(parameters);
            // ContentLength is the byte count of the encoded body and must be set before the
            // request stream is opened.
            request.ContentLength = buffer.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(buffer, 0, buffer.Length);
            }
            string result;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default))
            {
                result = reader.ReadToEnd();
            }
            Console.WriteLine("图像主体检测:");
            Console.WriteLine(result);
            return result;
        }

        /// <summary>
        /// 图片裁剪
        /// </summary>
        /// <param name="file1"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private static string Cut(string file1, ImagePosition size)
        {
            string extend = Path.GetExtension(file1);
            Image SourceImg = Image.FromFile(file1);
            // 生成图片实例  
            Image Result = new Bitmap(size.width, size.height);
            // 建立Graphics对象  
            Graphics g = Graphics.FromImage(Result);
            g.InterpolationMode = InterpolationMode.Default;
            g.SmoothingMode = SmoothingMode.Default;

            // The source rectangle inside the original image, taken from the detected subject's
            // left, top, width and height.
            Rectangle srcRect = new Rectangle(size.left, size.top, size.width, size.height);
            // Source and destination rectangles have the same size, so nothing is scaled. A box at
            // left 50, top 20, width 200, height 100 copies pixels 50–249 across and 20–119 down
            // to 0–199 and 0–99.
            Rectangle desRect = new Rectangle(0, 0, size.width, size.height);

            // Comparing the lower-cased extension lets ".PNG" match as well. For PNG files the new
            // bitmap is painted white first, so transparent source pixels end up white.
            if (extend.ToLower() == ".png")
            {
                //处理背景
                g.FillRectangle(new SolidBrush(Color.White), desRect);
                g.Clear(Color.White);
            }

            g.DrawImage(SourceImg, desRect, srcRect, GraphicsUnit.Pixel); //public void DrawImage (  Image image,  Rectangle destRect,  Rectangle srcRect,  GraphicsUnit srcUnit);   图片参数为：目标图片，目标矩形区域，原图中选区，选区单位


            string fileName = Path.GetFileName(file1);
            //取得原始文件名
            //文件储存路径 裁剪后的放在原图旁，文件名前加_
            string newFileName = Path.Combine(Path.GetDirectoryName(file1), "_" + fileName);
            Result.Save(newFileName);
            // Image.FromFile keeps the source file locked until the image is disposed.
            SourceImg.Dispose();
            Result.Dispose();
            g.Dispose();
            return newFileName;
        }

        /// <summary>
        /// 处理图片
        /// </summary>
        /// <param name="filePath">图片</param>
        /// <param name="position">图片主体坐标</param>
        /// <returns></returns>
        public static string GetMainImage(string filePath, out ImagePosition position)
        {
            // The out parameter is set before the try so that the failure path also returns a
            // valid, empty ImagePosition.
            position = new ImagePosition();
            string mainFilePath = filePath;

            try
            {
                ImageDetectModel image = JsonConvert.DeserializeObject<ImageDetectModel>(ImageDetect.Detect(filePath));
                position = image.result;
                // position is assigned before Cut runs, so if cropping throws, the caller still
                // gets the detected box together with the original path.
                mainFilePath = Cut(filePath, image.result);

            }
            catch (Exception ex)
            {
                // mainFilePath is still the original path here, because Cut's result is only
                // stored when it returns.
                ExceptionHandler.HandleException(string.Format("调用百度识图失败：{0},{1}", ex.Message, mainFilePath));
            }

            return mainFilePath;
        }

    }

}
