/*
 * Keeps a remote image search library keyed by product. Images are stored with a JSON brief of
 * product id, name and customer id, and searches return the briefs of similar stored images. The
 * public By-Img, By-Url and By-Sign methods build a SearchProductInfo, pick one image source and
 * delegate to the private AddProduct, SearchProduct, UpdateProduct or DeleteProduct. Each of these
 * fetches a fresh token, builds a form body, sends it through PostForm and turns the JSON reply
 * into a ReturnData; callers inspect its Message, Result and ReturnObj. Error codes become
 * messages through ProcessError for library calls and through ExceptionHandle for subject
 * detection. Each instance reads two credential pairs from configuration: one for the library and
 * one for ImageSubjectDetect.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using BraveRel.Model;

namespace BraveRel.Comm
{
    /*网络图片相似性搜索，把商品信息录入百度搜图库，查询相似图片并返回商品信息*/
    public class ImageSearch
    {
        ///相似度百分比，少于此值的图片不接受.百度只是会推荐相似度最大的图片，无论这个相似度是多少，所以需要加入相似度的筛选
        float minScore = Transform.TransFloat(ConfigHelper.GetConfig("utility", "SearchImageBaidu", "MinSimilar"), 0) / 100;
        //百度云中开通对应服务应用的 API Key 建议开通应用的时候多选服务
        private  string clientId = ConfigHelper.GetConfig("utility", "SearchImageBaidu", "APIKey");
        //百度云中开通对应服务应用的 Secret Key
        private string clientSecret = ConfigHelper.GetConfig("utility", "SearchImageBaidu", "SecretKey");


        //百度云中开通对应服务应用的 API Key 建议开通应用的时候多选服务
        private string cognitionClientId = ConfigHelper.GetConfig("utility", "ImagereCognitionBaidu", "APIKey");
        //百度云中开通对应服务应用的 Secret Key
        private string cognitionClientSecret = ConfigHelper.GetConfig("utility", "ImagereCognitionBaidu", "SecretKey");

        #region 价格搜图

        /// <summary>
        /// 获取token值
        /// </summary>
        /// <returns></returns>
        public string getAccessToken(bool isSearvh = true)
        {
            // isSearvh picks the credential pair. True, the default, sends the search-library key
            // and secret used by the add, search, update and delete calls; false sends the second
            // pair, which only ImageSubjectDetect asks for. The token JSON is returned unparsed,
            // and each caller deserializes it into AccessToken and treats an empty access_token as
            // a failed login.
            string authHost = "https://aip.baidubce.com/oauth/2.0/token";
            HttpClient client = new HttpClient();
            List<KeyValuePair<string, string>> paraList = new List<KeyValuePair<string, string>>();
            paraList.Add(new KeyValuePair<string, string>("grant_type", "client_credentials"));
            if (isSearvh)
            {
                paraList.Add(new KeyValuePair<string, string>("client_id", this.clientId));
                paraList.Add(new KeyValuePair<string, string>("client_secret", this.clientSecret));
            }
            else
            {
                paraList.Add(new KeyValuePair<string, string>("client_id", this.cognitionClientId));
                paraList.Add(new KeyValuePair<string, string>("client_secret", this.cognitionClientSecret));
            }
            // Both tasks are blocked on with .Result, so the calling thread waits for the login
            // round trip; a new HttpClient is created on every call.
            HttpResponseMessage response = client.PostAsync(authHost, new FormUrlEncodedContent(paraList)).Result;
            string result = response.Content.ReadAsStringAsync().Result;
            return result;
        }

        /// <summary>
        /// 图片入库
        /// </summary>
        /// <param name="filePath">图片存放路径</param>
        /// <param name="product">商品信息</param>
        /// <param name="category1">商品类目一级</param>
        /// <param name="category2">商品类目二级</param>
        /// <returns></returns>
        public ReturnData AddProductByImg(string filePath, ProductData product, int category1 = 0, int category2 = 0)
        {
            // Id, Name and CustomerId (as text) go into the brief, so these are the product
            // details a later search can recover.
            SearchProductInfo productInfo = new SearchProductInfo() { Id = product.Id, Name = product.Name, AffId = product.CustomerId.ToString() };
            // The image goes through ImageHelper.AddWaterImageText with the product id as text.
            // The string that call returns is what AddProduct receives as its image argument, and
            // the empty url makes AddProduct take that branch.
            string fileName = ImageHelper.AddWaterImageText(filePath, product.Id.ToString(), 1, 10, "Arial", 1);

            return AddProduct(fileName, "", productInfo, category1, category2);
        }

        /// <summary>
        /// 图片入库
        /// </summary>
        /// <param name="imageUrl">图片url</param>
        /// <param name="product">商品信息</param>
        /// <param name="category1">商品类目一级</param>
        /// <param name="category2">商品类目二级</param>
        /// <returns></returns>
        private ReturnData AddProductByUrl(string imageUrl, ProductData product, int category1 = 0, int category2 = 0)
        {
            // The URL is handed to the service unchanged, so no watermark is applied on this path.
            SearchProductInfo productInfo = new SearchProductInfo() { Id = product.Id, Name = product.Name, AffId = product.CustomerId.ToString() };

            return AddProduct("", imageUrl, productInfo, category1, category2);
        }

        /// <summary>
        /// 从图片库搜索产品
        /// 目标检测优先级 含人脸图像检测 > 菜品检测 > logo检测 > 含文字图像检测 > 植物检测 > 场景检测
        /// </summary>
        /// <param name="filePath">图片路径</param>
        /// <param name="tag">常前景物体检测方法，可选值包括：0-使用入库图库检索图能力；1-目标检测能力</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        public ReturnData SearchProductByImg(string filePath, int category1 = 0, int category2 = 0, int tag = -1)
        {
            string base64Str = ImageHelper.ImageToBase64(filePath);

            // A tag of -1 means SearchProduct sends no tag_logic field; the file is Base64-encoded
            // locally by ImageHelper first.
            return SearchProduct(base64Str, "", category1, category2, tag);
        }

        /// <summary>
        /// 从图片库搜索产品
        /// 目标检测优先级 含人脸图像检测 > 菜品检测 > logo检测 > 含文字图像检测 > 植物检测 > 场景检测
        /// </summary>
        /// <param name="imageUrl">图片路径</param>
        /// <param name="tag">常前景物体检测方法，可选值包括：0-使用入库图库检索图能力；1-目标检测能力</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        public ReturnData SearchProductByUrl(string imageUrl, int category1 = 0, int category2 = 0, int tag = -1)
        {
            // The image is sent by URL; the category and tag rules are the same as for
            // SearchProductByImg.
            return SearchProduct("", imageUrl, category1, category2, tag);
        }

        /// <summary>
        /// 更新图像库
        /// </summary>
        /// <param name="filePath">图片路径</param>
        /// <param name="product">产品信息</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        public ReturnData UpdateProductByImg(string filePath, ProductData product, int category1 = 0, int category2 = 0)
        {
            SearchProductInfo productInfo = new SearchProductInfo() { Id = product.Id, Name = product.Name, AffId = product.CustomerId.ToString() };
            // This path uses product.IdStr as the watermark text, while AddProductByImg uses
            // product.Id.ToString().
            string fileName = ImageHelper.AddWaterImageText(filePath, product.IdStr, 1, 10, "Arial", 1);

            // Empty url and sign make UpdateProduct take its image branch.
            return UpdateProduct(fileName, "", "", productInfo, category1, category2);
        }

        /// <summary>
        /// 更新图像库
        /// </summary>
        /// <param name="imageUrl">图片Url</param>
        /// <param name="product">产品信息</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        private ReturnData UpdateProductByUrl(string imageUrl, ProductData product, int category1 = 0, int category2 = 0)
        {
            SearchProductInfo productInfo = new SearchProductInfo() { Id = product.Id, Name = product.Name, AffId = product.CustomerId.ToString() };

            // The image is sent by URL, and no watermark is applied.
            return UpdateProduct("", imageUrl, "", productInfo, category1, category2);
        }

        /// <summary>
        /// 更新图像库
        /// </summary>
        /// <param name="imageSign">图片标识</param>
        /// <param name="product">产品信息</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        public ReturnData UpdateProductBySign(string imageSign, ProductData product, int category1 = 0, int category2 = 0)
        {
            SearchProductInfo productInfo = new SearchProductInfo() { Id = product.Id, Name = product.Name, AffId = product.CustomerId.ToString() };

            // Only the stored image's sign identifies the target, such as the cont_sign that
            // AddProduct puts in ReturnObj.
            return UpdateProduct("", "", imageSign, productInfo, category1, category2);
        }

        /// <summary>
        /// 删除图像库图片
        /// </summary>
        /// <param name="filePath">图片路径</param>
        /// <param name="productId">产品Id</param>
        /// <returns></returns>
        public ReturnData DeleteProductByImg(string filePath, string productId)
        {
            // The same watermark step as on adding is applied, with productId as text, before the
            // result is passed as the image argument.
            string fileName = ImageHelper.AddWaterImageText(filePath, productId, 1, 10, "Arial", 1);
            return DeleteProduct(fileName, "", "");
        }

        /// <summary>
        /// 删除图像库图片
        /// </summary>
        /// <param name="imageUrl">图片URL</param>
        /// <returns></returns>
        public ReturnData DeleteProductByUrl(string imageUrl)
        {
            return DeleteProduct("", imageUrl, "");
        }

        /// <summary>
        /// 删除图像库图片
        /// </summary>
        /// <param name="imageSign">图片标识</param>
        /// <returns></returns>
        public ReturnData DeleteProductBySign(string imageSign)
        {
            // cont_sign is the only identifier sent, so no image data is read or uploaded.
            return DeleteProduct("", "", imageSign);
        }

        /// <summary>
        /// Writes the form body and reads the reply; request stream and response are closed so the connection is released.
        /// </summary>
        private static string PostForm(HttpWebRequest request, byte[] buffer, Encoding replyEncoding)
        {
            // The body must be written and its stream closed before GetResponse, which completes
            // the request, and the caller must already have set ContentLength to buffer.Length.
            // The reply is decoded with replyEncoding: AddProduct and SearchProduct pass UTF-8,
            // while the update, delete and detection calls pass Encoding.Default.
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(buffer, 0, buffer.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), replyEncoding))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 商品入库
        /// </summary>
        /// <param name="imagebase64">base64编码</param>
        /// <param name="url">url</param>
        /// <param name="productInfo">商品信息</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        private ReturnData AddProduct(string imagebase64, string url, SearchProductInfo productInfo, int category1, int category2)
        {
            // The failure message is set up front, so every early return and every caught
            // exception yields Result false with this text, sometimes with a reason appended.
            ReturnData ret = new ReturnData() { Message = "商品入库失败" };

            try
            {
                string param = "";

                // A token reply without access_token deserializes to null, which the next check
                // treats as a failed login.
                string TOKEN = JsonConvert.DeserializeObject<AccessToken>(this.getAccessToken()).access_token;
                if (string.IsNullOrEmpty(TOKEN))
                {
                    ret.Message += "，获取token失败";
                    return ret;
                }

                // The token travels in the query string, while the image and product fields go in
                // the form body.
                string host = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/product/add?access_token=" + TOKEN;

                Encoding encoding = Encoding.Default;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                request.Method = "post";
                request.KeepAlive = true;
                request.ContentType = @"application/x-www-form-urlencoded";

                // Base64 data wins over the URL when both are given; with neither, nothing is
                // sent.
                if (!string.IsNullOrEmpty(imagebase64))
                {
                    param = "image=" + HttpUtility.UrlEncode(imagebase64);
                }
                else if (!string.IsNullOrEmpty(url))
                {
                    param = "url=" + HttpUtility.UrlEncode(url);
                }
                else
                {
                    ret.Message += "，图片不存在";
                    return ret;
                }
                // The brief is the SearchProductInfo serialized to JSON and URL-encoded;
                // SearchProduct URL-decodes and deserializes the briefs it gets back.
                param += "&brief=" + HttpUtility.UrlEncode(JsonConvert.SerializeObject(productInfo));
                // Category ids of 0 or below are left out, so the default arguments send no
                // class_id fields.
                if (category1 > 0)
                {
                    param += "&class_id1=" + category1;
                }
                if (category2 > 0)
                {
                    param += "&class_id2=" + category2;
                }

                // After URL-encoding, every character in param is ASCII, so Encoding.Default
                // yields one byte per character on ASCII-compatible code pages.
                byte[] buffer = encoding.GetBytes(param);
                request.ContentLength = buffer.Length;

                JObject resultObj = (JObject)JsonConvert.DeserializeObject(PostForm(request, buffer, Encoding.UTF8)); //结果必须转换为utf-8编码才能显示汉字
                if (resultObj["error_code"] != null)
                {
                    // Error code 216681 is handled as a success. The reply's cont_sign is returned
                    // in ReturnObj just as on a fresh add, so callers still get a usable sign.
                    if (resultObj["error_code"].ToString() == "216681")//图片已存在，更新
                    {
                        ret.Message = "图片已存在";
                        ret.ReturnObj = resultObj["cont_sign"].ToString();
                        ret.Result = true;
                    }
                    else
                    {
                        // Other error codes become a readable message through ProcessError, and
                        // Result stays false.
                        ret.Message = ProcessError(resultObj);
                    }
                }
                else//成功
                {
                    ret.Message = "商品入库成功";
                    ret.ReturnObj = resultObj["cont_sign"].ToString();
                    ret.Result = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including HTTP errors thrown by GetResponse and JSON parse errors,
                // are logged, and the failure ReturnData is returned.
                ExceptionHandler.HandleException(ex);
            }

            return ret;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="imagebase64">base64编码</param>
        /// <param name="url">图片url</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        private ReturnData SearchProduct(string imagebase64, string url, int category1, int category2, int tag = -1, int pageStart = 0, int pageCount = 300)
        {
            ReturnData ret = new ReturnData() { Message = "查询商品失败" };

            try
            {
                string param = "";

                string TOKEN = JsonConvert.DeserializeObject<AccessToken>(this.getAccessToken(true)).access_token;
                if (string.IsNullOrEmpty(TOKEN))
                {
                    ret.Message += "，获取token失败";
                    return ret;
                }

                string host = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/product/search?access_token=" + TOKEN;

                Encoding encoding = Encoding.Default;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                request.Method = "post";
                request.KeepAlive = true;
                request.ContentType = @"application/x-www-form-urlencoded";

                if (!string.IsNullOrEmpty(imagebase64))
                {
                    param = "image=" + HttpUtility.UrlEncode(imagebase64);
                }
                else if (!string.IsNullOrEmpty(url))
                {
                    param = "url=" + HttpUtility.UrlEncode(url);
                }
                else
                {
                    ret.Message += ",图片不存在";
                    return ret;
                }
                // -1 marks "no tag_logic"; any other value, such as 0 or 1, is sent unchanged.
                if (tag != -1)
                {
                    param += "&tag_logic=" + tag;
                }
                if (category1 > 0)
                {
                    param += "&class_id1=" + category1;
                }
                if (category2 > 0)
                {
                    param += "&class_id2=" + category2;
                }
                // The public search methods never pass pageStart or pageCount, so 0 and 300 are
                // used. Values outside 0 to 1000 are reset to those defaults; for example, a
                // pageCount of 1500 is sent as rn=300.
                if (pageStart < 0 || pageStart > 1000)
                {
                    pageStart = 0;
                }
                if (pageCount < 0 || pageCount > 1000)
                {
                    pageCount = 300;
                }
                param += "&pn=" + pageStart + "&rn=" + pageCount;



                byte[] buffer = encoding.GetBytes(param);
                request.ContentLength = buffer.Length;

                // The reply text is kept because it is parsed twice: once as a JObject to look for
                // error_code, then as SearchProductResult for the hits.
                string result = PostForm(request, buffer, Encoding.UTF8);  //结果必须转换为utf-8编码才能显示汉字
                JObject resultObj = (JObject)JsonConvert.DeserializeObject(result);
                if (resultObj["error_code"] != null)
                {
                    ret.Message = ProcessError(resultObj);
                }
                else
                {
                    SearchProductResult searchResult = JsonConvert.DeserializeObject<SearchProductResult>(result);
                    List<SearchProductInfo> searchProductInfo = new List<SearchProductInfo>();

                    foreach (var item in searchResult.result)
                    {
                        // minScore is the configured MinSimilar percentage divided by 100, and a
                        // hit must score strictly above it: with MinSimilar 75, a score of 0.80 is
                        // kept and 0.75 is dropped. Each kept brief is URL-decoded and read back
                        // into SearchProductInfo.
                        if (item.score > minScore)
                        {
                            searchProductInfo.Add(JsonConvert.DeserializeObject<SearchProductInfo>(HttpUtility.UrlDecode(item.brief)));
                        }
                    }
                    // Result is true even when no hit passes the filter; ReturnObj is then an
                    // empty list.
                    ret.Message = "查询商品成功";
                    ret.ReturnObj = searchProductInfo;
                    ret.Result = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return ret;
        }

        /// <summary>
        /// 商品信息更新
        /// </summary>
        /// <param name="imagebase64">base64编码</param>
        /// <param name="url">url</param>
        /// <param name="imgSign">图片标识</param>
        /// <param name="productInfo">商品信息</param>
        /// <param name="category1">类目一</param>
        /// <param name="category2">类目二</param>
        /// <returns></returns>
        private ReturnData UpdateProduct(string imagebase64, string url, string imgSign, SearchProductInfo productInfo, int category1, int category2)
        {
            // The target image is chosen in the order Base64 data, URL, then cont_sign, and only
            // the first non-empty one is sent.
            ReturnData ret = new ReturnData() { Message = "更新商品失败" };
            try
            {
                string param = "";

                string TOKEN = JsonConvert.DeserializeObject<AccessToken>(this.getAccessToken(true)).access_token;
                if (string.IsNullOrEmpty(TOKEN))
                {
                    ret.Message += "，获取token失败";
                    return ret;
                }

                string host = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/product/update?access_token=" + TOKEN;

                Encoding encoding = Encoding.Default;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                request.Method = "post";
                request.KeepAlive = true;
                request.ContentType = @"application/x-www-form-urlencoded";

                if (!string.IsNullOrEmpty(imagebase64))
                {
                    param = "image=" + HttpUtility.UrlEncode(imagebase64);
                }
                else if (!string.IsNullOrEmpty(url))
                {
                    param = "url=" + HttpUtility.UrlEncode(url);
                }
                else if (!string.IsNullOrEmpty(imgSign))
                {
                    // cont_sign identifies an image already in the library without sending its
                    // data again.
                    param = "cont_sign=" + HttpUtility.UrlEncode(imgSign);
                }
                else
                {
                    ret.Message += ",图片不存在";
                    return ret;
                }

                // Brief and each positive category id are sent independently of one another.
                if (productInfo != null)
                {
                    param += "&brief=" + HttpUtility.UrlEncode(JsonConvert.SerializeObject(productInfo));
                }
                if (category1 > 0)
                {
                    param += "&class_id1=" + category1;
                }
                if (category2 > 0)
                {
                    param += "&class_id2=" + category2;
                }
                // This check runs after the body is built and stops a request that names an image
                // but carries nothing to change. Every caller in this class passes a new
                // SearchProductInfo, so it never triggers from them.
                if (productInfo == null && category1 <= 0 && category2 <= 0)
                {
                    ret.Message += ",没有更新信息";
                    return ret;
                }

                byte[] buffer = encoding.GetBytes(param);
                request.ContentLength = buffer.Length;

                JObject resultObj = (JObject)JsonConvert.DeserializeObject(PostForm(request, buffer, Encoding.Default));
                if (resultObj["error_code"] != null)
                {
                    ret.Message = ProcessError(resultObj);
                }
                else
                {
                    ret.Message = "更新商品信息成功";
                    ret.Result = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return ret;
        }

        /// <summary>
        /// 商品删除
        /// </summary>
        /// <param name="imagebase64">图片base64编码</param>
        /// <param name="url">url</param>
        /// <param name="imgSign">图片标识</param>
        /// <returns></returns>
        private ReturnData DeleteProduct(string imagebase64, string url, string imgSign)
        {
            // Uses the same source precedence as UpdateProduct but sends only the image
            // identifier, with no brief or categories.
            ReturnData ret = new ReturnData() { Message = "删除商品失败" };

            try
            {
                string param = "";

                string TOKEN = JsonConvert.DeserializeObject<AccessToken>(this.getAccessToken(true)).access_token;
                if (string.IsNullOrEmpty(TOKEN))
                {
                    ret.Message += "，获取token失败";
                    return ret;
                }

                string host = "https://aip.baidubce.com/rest/2.0/image-classify/v1/realtime_search/product/delete?access_token=" + TOKEN;

                Encoding encoding = Encoding.Default;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                request.Method = "post";
                request.KeepAlive = true;
                request.ContentType = @"application/x-www-form-urlencoded";
                if (!string.IsNullOrEmpty(imagebase64))
                {
                    param = "image=" + HttpUtility.UrlEncode(imagebase64);
                }
                else if (!string.IsNullOrEmpty(url))
                {
                    param = "url=" + HttpUtility.UrlEncode(url);
                }
                else if (!string.IsNullOrEmpty(imgSign))
                {
                    param = "cont_sign=" + HttpUtility.UrlEncode(imgSign);
                }
                else
                {
                    ret.Message += "，图片不存在";
                    return ret;
                }

                byte[] buffer = encoding.GetBytes(param);
                request.ContentLength = buffer.Length;

                JObject resultObj = (JObject)JsonConvert.DeserializeObject(PostForm(request, buffer, Encoding.Default));
                if (resultObj["error_code"] != null)
                {
                    ret.Message = ProcessError(resultObj);
                }
                else
                {
                    ret.Message = "商品删除成功";
                    ret.Result = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return ret;
        }

        /// <summary>
        /// 根据错误代码返回错误信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string ProcessError(JObject obj)
        {
            // Each listed code gets a fixed message; any other code is logged with the whole
            // reply, and the caller gets a generic message. Code 216681 has an entry, but
            // AddProduct answers it before calling here, so it only arrives here from search,
            // update or delete.
            string ret = "";
            switch (obj["error_code"].ToString())
            {
                case "17": ret = "每天请求量超限额"; break;
                case "18": ret = "QPS超限额"; break;
                case "19": ret = "请求总量超限额"; break;
                case "216100": ret = "请求中包含非法参数，请检查后重新尝试"; break;
                case "216103": ret = "请求中某些参数过长，请检查后重新尝试"; break;
                case "216200": ret = "图片为空，请检查后重新尝试"; break;
                case "216201": ret = "上传的图片格式错误,仅支持PNG、JPG、JPEG、BMP"; break;
                case "216202": ret = "上传的图片大小错误"; break;
                case "216203": ret = "上传图片错误"; break;
                case "216680": ret = "item不在库里"; break;
                case "216681": ret = "item已经在库里，不能重复入库"; break;
                case "282114": ret = "图片URL长度超长"; break;
                case "282810": ret = "图像识别错误"; break;
                case "283300": ret = "数据格式有误"; break;
                default: ExceptionHandler.HandleException("搜图失败:" + obj.ToString()); ret = "搜图失败，请联系管理员"; break;
            }
            return ret;
        }

        #endregion 价格搜图

        #region 图像识图

        /// <summary>
        /// 图像主体识别
        /// </summary>
        /// <param name="base64Str">base64编码</param>
        /// <returns></returns>
        public ReturnData ImageSubjectDetect(string base64Str)
        {
            // The input is already Base64. The token comes from the second credential pair via
            // getAccessToken(false), and with_face is sent as 0.
            ReturnData ret = new ReturnData() { Message = "图片主体检测失败" };

            try
            {
                string param = "";

                string TOKEN = JsonConvert.DeserializeObject<AccessToken>(this.getAccessToken(false)).access_token;
                if (string.IsNullOrEmpty(TOKEN))
                {
                    ret.Message += "，获取token失败";
                    return ret;
                }

                string host = "https://aip.baidubce.com/rest/2.0/image-classify/v1/object_detect?access_token=" + TOKEN;

                Encoding encoding = Encoding.Default;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                request.Method = "post";
                request.KeepAlive = true;
                request.ContentType = @"application/x-www-form-urlencoded";

                if (!string.IsNullOrEmpty(base64Str))
                {
                    param = "image=" + HttpUtility.UrlEncode(base64Str);
                }
                else
                {
                    ret.Message += "，未找到图片信息";
                    return ret;
                }
                param += "&with_face=" + 0;

                byte[] buffer = encoding.GetBytes(param);
                request.ContentLength = buffer.Length;

                JObject resultObj = (JObject)JsonConvert.DeserializeObject(PostForm(request, buffer, Encoding.Default));
                // An empty reply body deserializes to null, which is reported as a detection
                // failure instead of reaching the indexers below.
                if (resultObj == null)
                {
                    ret.Message += "，图片主体检测异常";
                    return ret;
                }
                else if (resultObj["error_code"] != null)
                {
                    // The raw code is logged, and ExceptionHandle turns it into the text appended
                    // to the message; codes it does not list get its generic unknown-error text.
                    string code = resultObj["error_code"].ToString();
                    ExceptionHandler.HandleException(code);
                    ret.Message += "，" + ExceptionHandle(code);
                    return ret;
                }
                else
                {
                    // On success, ReturnObj holds the detected box as an ImageSubjectCoord read
                    // from the reply's result object.
                    ret.ReturnObj = resultObj["result"].ToObject<ImageSubjectCoord>();
                    ret.Result = true;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                // Unlike the library calls, this catch returns directly; the message is still the
                // initial failure text.
                ExceptionHandler.HandleException(ex);
                return ret;
            }
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string ExceptionHandle(string code)
        {
            // Starts from the unknown-error text so that unlisted codes fall through to it. It
            // does no logging, since ImageSubjectDetect logs the code first.
            string ret = "未知错误";
            switch (code)
            {
                case "1": ret = "服务器内部错误，请再次请求"; break;
                case "2": ret = "服务暂不可用，请再次请求"; break;
                case "3": ret = "调用的API不存在，请检查后重新尝试"; break;
                case "4": ret = "集群超限额"; break;
                case "6": ret = "无权限访问该用户数据"; break;
                case "14": ret = "IAM鉴权失败"; break;
                case "15": ret = "应用不存在或者创建失败"; break;
                case "17": ret = "每天请求量超限额"; break;
                case "18": ret = "QPS超限额"; break;
                case "19": ret = "请求总量超限额"; break;
                case "415": ret = "请求格式错误，请检查请求参数代码"; break;
                case "216101": ret = "参数不足"; break;
                case "216102": ret = "输入了不支持的底层服务类型"; break;
                case "216500": ret = "未知错误"; break;
                case "282801": ret = "image和imgUrl均为空"; break;
                case "282802": ret = "image和imgUrl只能有一个有值"; break;
                case "282804": ret = "图片下载失败"; break;
                case "282000": ret = "业务逻辑层错误"; break;
            }

            return ret;
        }

        #endregion 图像识图
    }

    /// <summary>
    /// Holds one detected box in pixels; the lower-case property names match the reply keys that
    /// ToObject maps. With left 10, top 20, width 100 and height 50, the box covers x 10 to 109 and
    /// y 20 to 69.
    /// </summary>
    public class ImageSubjectCoord
    {
        /// <summary>
        /// 图像检测结果宽度，整型，单位为像素
        /// </summary>
        public int width { get; set; }

        /// <summary>
        /// 图像检测结果上边界纵坐标，整型，单位为像素
        /// </summary>
        public int top { get; set; }

        /// <summary>
        /// 图像检测结果高度，整型，单位为像素
        /// </summary>
        public int height { get; set; }

        /// <summary>
        /// 图像检测结果左边界横坐标，整型，单位为像素
        /// </summary>
        public int left { get; set; }

    }

    /// <summary>
    /// Holds one search hit with score, brief and cont_sign all as strings, named after the reply's
    /// keys.
    /// </summary>
    public class ImageSearchResult
    {
        public string score { get; set; }
        public string brief { get; set; }
        public string cont_sign { get; set; }
    }
}
