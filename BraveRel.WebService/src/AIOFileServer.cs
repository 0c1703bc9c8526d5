/*
 * Serves AIO device and manufacturer requests by querying the BLL classes and returning JSON text
 * or plain status strings. Several methods resolve a manufacturer id first, either given directly
 * or found from the device id by GetAioMid. They then map that id to a database name with
 * AccountBll.GetDbName and return an empty list or "-1" when either step yields nothing. Methods
 * that return files rewrite each item's ImgPath into a location under the shared ImgServerPath
 * prefix. The guarded methods log exceptions through WriteTxt into a daily text file and return a
 * sentinel or error text instead. The authorization-code-new, page, floor, app-info and QR code
 * methods have no catch, so their exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using BraveRel.Comm;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using Newtonsoft.Json;
using AIOFile = BraveRel.Model.AIOFile;

namespace BraveRel.WebService
{
    public class AIOFileServer : IAIOFile
    {
        /// <summary>
        /// Read from configuration once, when the type is first used, and shared by every instance.
        /// Every ImgPath built below is combined onto this base.
        /// </summary>
        private static string ImgServerPath = ConfigHelper.GetConfig("utility", "AIOFileAshx", "AIOFileUploadServer");

        //获取一体机授权码
        public string GetAIOAuthorizationCode(string aioDeviceId)
        {
            // Starts as empty text. It becomes "-1" for an empty id or any exception; otherwise it
            // carries whatever the BLL returns.
            string Val = "";
            try
            {
                // A null id throws here and lands in the catch, so null also yields "-1" and a log
                // entry.
                if (aioDeviceId.Length > 0)
                {
                    AIOFileBll fileBll = new AIOFileBll();
                    Val = fileBll.GetAIOAuthorizationCode(aioDeviceId);
                }
                else
                {
                    Val = "-1";
                }
            }
            catch (Exception ex)
            {
                Val = "-1";
                //记录写入log
                WriteTxt(ex.ToString());
            }
            return Val;
        }

        //获取一体机授权码
        public string GetAIOAuthorizationCodeNew(string aioDeviceId)
        {
            // Unlike the method above, there is no catch here: exceptions from the BLL or the
            // serializer reach the caller. The BLL result is returned as JSON, not plain text.
            AIOFileBll aioFile = new AIOFileBll();
            return JsonConvert.SerializeObject(aioFile.GetAIOAuthorizationCodeNew(aioDeviceId));
        }

        //获取文件列表
        public string GetAIOFileList(string mid, string affidataId)
        {
            try
            {

                // Selector 2 makes CheckData require both ids to parse as GUIDs. A failure skips
                // to the fixed error text at the end, which is not JSON.
                if (CheckData(mid, affidataId, 2))
                {
                    string dbName = new AccountBll().GetDbName(mid.TransGuid());
                    // A manufacturer with no database gives "[]", so to the caller it looks the
                    // same as one with no released files.
                    if (string.IsNullOrEmpty(dbName))
                    {
                        return JsonConvert.SerializeObject(new List<AIOFile>());
                    }
                    BraveRel.BLL.AIOFile aiofile = new BraveRel.BLL.AIOFile(dbName);

                    List<AIOFile> aioList = new List<AIOFile>();
                    System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
                    // Selects only released rows (Release=1) for this manufacturer and customer.
                    // The values are the raw strings passed in, after the GUID check.
                    strWhere.AppendFormat(" ManufacturersId='{0}' AND CustomerId='{1}' AND Release=1 ", mid, affidataId);
                    aioList = aiofile.GetModelList(strWhere.ToString());
                    if (aioList != null)
                    {
                        int total = aioList.Count;
                        if (total > 0)
                        {
                            foreach (var item in aioList)
                            {
                                // Example: base B, mid M, affidataId C and ImgPath a.jpg give
                                // B\M\C\AIOFile\a.jpg on Windows. Unlike the device methods below,
                                // backslashes are not turned into forward slashes here.
                                item.ImgPath = Path.Combine(ImgServerPath, mid, affidataId, AttachmentCategory.AIOFile.ToString(), item.ImgPath);
                            }
                        }
                    }

                    return JsonConvert.SerializeObject(aioList);
                }
                // Reached only when CheckData fails.
                return "接口参数错误";
            }
            catch (Exception ex)
            {
                WriteTxt(ex.ToString());
                // Any exception is logged and replaced with a fixed error text, so the caller
                // never sees the exception itself.
                return "接口调用异常";
            }
        }

        //获取一体机下载文件列表
        public string GetAIOFileJsonList(string aioDeviceId, string ModuleCode)
        {
            // Every failure path returns this "-1": an unknown device, no database, an empty list
            // or an exception. Only a non-empty list is returned as JSON.
            string Val = "-1";
            try
            {
                List<AIOFile> aioFile = new List<AIOFile>();
                AIOFileBll aioBll = new AIOFileBll();
                // An empty string means the device id maps to no manufacturer.
                string MID = aioBll.GetAioMid(aioDeviceId);
                if (MID != "")
                {
                    string dbName = new AccountBll().GetDbName(MID.TransGuid());
                    if (string.IsNullOrEmpty(dbName))
                    {
                        return Val;
                    }
                    // ModuleCode is passed to the BLL query unchanged, together with the device id
                    // and the resolved database.
                    aioFile = aioBll.GetUpdateAIOFileList(MID, aioDeviceId, dbName, ModuleCode);
                    if (aioFile != null && aioFile.Count > 0)
                    {
                        foreach (var item in aioFile)
                        {
                            // The manufacturer id fills both the manufacturer and the customer
                            // folder levels. Example: base B, MID M and ImgPath a.jpg give
                            // B\M\M\AIOFile\a.jpg, which the next line turns into
                            // B/M/M/AIOFile/a.jpg.
                            string filepath = Path.Combine(ImgServerPath, MID, MID, AttachmentCategory.AIOFile.ToString(), item.ImgPath);

                            item.ImgPath = filepath.Replace("\\", "/").Trim();
                        }
                        return JsonConvert.SerializeObject(aioFile);
                    }
                    else
                    {
                        return Val;
                    }
                }
                else
                {
                    return Val;
                }
            }
            catch (Exception ex)
            {
                WriteTxt(ex.ToString());
                return Val;
            }
        }


        //获取一体机封面图片链接
        public string GetAIOFirstImgLink(string aioDeviceId)
        {
            try
            {
                AIOFileBll aioBll = new AIOFileBll();
                // Uses the same device-to-manufacturer-to-database chain as GetAIOFileJsonList,
                // with the same "-1" for each failure.
                string MID = aioBll.GetAioMid(aioDeviceId);
                if (MID != "")
                {
                    string dbName = new AccountBll().GetDbName(MID.TransGuid());
                    if (string.IsNullOrEmpty(dbName))
                    {
                        return "-1";
                    }
                    List<AIOFile> aioFile = new List<AIOFile>();
                    // MID is passed twice to the BLL, matching the doubled folder level in the
                    // path built below.
                    aioFile = aioBll.GetAIOFirstImgLink(MID, MID, dbName);
                    if (aioFile != null && aioFile.Count > 0)
                    {
                        foreach (var item in aioFile)
                        {
                            string filepath = Path.Combine(ImgServerPath, MID, MID, AttachmentCategory.AIOFile.ToString(), item.ImgPath);

                            item.ImgPath = filepath.Replace("\\", "/").Trim();
                        }
                        return JsonConvert.SerializeObject(aioFile);
                    }
                    else
                    {
                        return "-1";
                    }
                }
                else
                {
                    return "-1";
                }
            }
            catch (Exception ex)
            {
                WriteTxt(ex.ToString());
                return "-1";
            }
        }

        //一体机下载状态回馈
        public string UpdateAIOUploadFlag(string aioDeviceId, string ModuleCode, string flag)
        {
            try
            {
                AIOFileBll aioBll = new AIOFileBll();
                // The device is resolved before the flag is checked. An unknown device therefore
                // reports the manufacturer error even when the flag is also invalid.
                string MID = aioBll.GetAioMid(aioDeviceId);
                if (MID != "")
                {
                    // Only the exact strings "1" and "0" pass; values such as " 1" or "true" get
                    // the parameter error text.
                    if (flag != "1" && flag != "0")
                    {
                        return "接口参数错误,下载状态flag为0或者1；";
                    }

                    string dbName = new AccountBll().GetDbName(MID.TransGuid());
                    if (string.IsNullOrEmpty(dbName))
                    {
                        return "获取数据库key错误";
                    }

                    // Returns "1" when the BLL reports success and "0" otherwise. Every other
                    // reply from this method is descriptive error text.
                    if (aioBll.UpdateFlag(MID, MID, aioDeviceId, ModuleCode, flag, dbName))
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    return "获取厂商ID错误";
                }
            }
            catch (Exception ex)
            {
                WriteTxt(ex.ToString());
                return "接口调用异常";
            }
        }

        //申请注册一体机序列号
        public string UpdateAioSerialNumber(string aioDeviceId, string ApplyDesc)
        {
            try
            {
                // Both arguments must be non-empty. A null for either one throws here, and the
                // catch turns it into the exception text.
                if (aioDeviceId.Length > 0 && ApplyDesc.Length > 0)
                {
                    AIOFileBll aioBll = new AIOFileBll();
                    string str = aioBll.UpdateAioSerialNumber(aioDeviceId, ApplyDesc);

                    // A non-empty BLL result triggers the SMS notice. The notice runs inside the
                    // try, so if sending throws, the caller gets the exception text even though
                    // the registration call above already ran.
                    if (str != "")
                    {
                        // The first entry of this list is the AioUrl config value, not a phone
                        // number; GetPhoneTemp builds it that way.
                        List<string> LsitPhone = this.GetPhoneTemp();

                        if (LsitPhone != null && LsitPhone.Count > 0)
                        {
                            //发送手机注册信息
                            aioBll.SendAIOSMS(LsitPhone, ApplyDesc, aioDeviceId, false);

                        }
                    }
                    // The BLL result is returned whether or not any SMS was sent.
                    return str;
                }
                return "接口参数错误";
            }
            catch (Exception ex)
            {
                WriteTxt(ex.ToString());
                return "接口调用异常";
            }
        }


        //获取手机短信号码
        public List<string> GetPhoneTemp()
        {
            List<string> data = new List<string>();
            try
            {
                // Starts with the AioUrl config value and a comma, so when that value is non-empty
                // it is the first entry of the result.
                string html = GetConfigValue.GetValue("AioUrl") + ",";
                List<string> listStr = GetConfigValue.GetListValue("Phone");
                if (listStr != null && listStr.Count > 0)
                {
                    foreach (var item in listStr)
                    {
                        html += item.ToString().Trim() + ",";
                    }
                }
                // This test always passes, because at least one comma was appended; the Substring
                // drops the trailing comma. Example: AioUrl U and phones " p1", "p2" build
                // "U,p1,p2,", then "U,p1,p2", which splits into [U, p1, p2]. Empty entries are
                // dropped by RemoveEmptyEntries.
                if (html.Length > 0)
                {
                    html = html.Substring(0, html.Length - 1);
                    data = new List<string>(html.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            catch (Exception ex)
            {
                // Any failure discards partial results, so the caller gets an empty list rather
                // than null.
                data = new List<string>();
                //记录写入log
                WriteTxt(ex.ToString());
            }
            return data;
        }

        //获取手机短信号码
        public List<string> GetPhoneList()
        {
            List<string> data = new List<string>();
            try
            {
                // The target URL comes from configuration. The POST body is empty, and the reply
                // is split as comma-separated text.
                string newUrl = ConfigHelper.GetConfig("utility", "AIOVerifyAshx", "AIOVerifyServer");
                string param = "";
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // The WebClient is disposed by the using block after its single POST.
                    client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    byte[] postArray = System.Text.Encoding.UTF8.GetBytes(param);
                    byte[] responseArray = client.UploadData(newUrl, "POST", postArray);
                    string html = System.Text.Encoding.UTF8.GetString(responseArray);
                    if (html.Length > 0)
                    {
                        // An empty reply leaves the empty list in place.
                        data = new List<string>(html.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
            }
            catch (Exception ex)
            {
                data = new List<string>();
                //记录写入log
                WriteTxt(ex.ToString());
            }
            return data;
        }

        #region  更新AIO在线状态
        /// <summary>
        /// 更新AIO在线状态
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <returns>0:为异常，大于0为触发接口间隔时间</returns>
        public string UpdateOnLineState(string aioDeviceId)
        {
            // A null or whitespace id skips the BLL and returns "0", the same value an exception
            // produces.
            string Val = "0";
            try
            {
                AIOFileBll file = new AIOFileBll();
                if (!string.IsNullOrWhiteSpace(aioDeviceId))
                {
                    Val = file.UpdateOnLineState(aioDeviceId);
                }
            }
            catch (Exception ex)
            {
                Val = "0";
                WriteTxt(ex.ToString());
            }
            return Val;
        }
        #endregion

        #region     验证数据是否是 Guid 格式
        /// <summary>
        /// 验证数据是否是 Guid 格式
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        private bool CheckData(string mid, string affidataId, int selectflag)
        {
            // Selector 2 also validates affidataId; any other value checks mid only. The result is
            // true only when every required id parsed.
            bool check = false;
            try
            {
                if (mid == "")
                {
                    return false;
                }
                else
                {
                    // Guid.Parse throws on a null or malformed value, and the catch turns that
                    // into false. A null mid passes the empty-string test and fails here.
                    Guid.Parse(mid);
                    check = true;
                }
                if (selectflag == 2)
                {
                    if (affidataId == "")
                    {
                        return false;
                    }
                    else
                    {
                        // Example: a valid mid with affidataId "abc" passes the first parse,
                        // throws here and returns false.
                        Guid.Parse(affidataId);
                        check = true;
                    }
                }
            }
            catch (Exception)
            {
                check = false;
            }
            return check;
        }
        #endregion

        #region  写log记录
        /// <summary>
        /// Appends one entry per call to a file named by the current date (yyyy-MM-dd.txt) under
        /// the site's /LogFiles/Exceptions/ folder. FileMode.Append creates the file on the day's
        /// first write.
        /// </summary>
        public static bool WriteTxt(string str)
        {
            try
            {
                // Server.MapPath needs HttpContext.Current, so logging works only while a request
                // is being served.
                string parent = HttpContext.Current.Server.MapPath("/LogFiles/Exceptions/");
                if (!Directory.Exists(parent))
                {
                    //生成目录
                    Directory.CreateDirectory(parent);
                }
                FileStream fileStream = new FileStream(HttpContext.Current.Server.MapPath("/LogFiles/Exceptions/" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"), FileMode.Append);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.WriteLine(str);
                streamWriter.Flush();
                streamWriter.Close();
                fileStream.Close();
            }
            catch (Exception)
            {
                // Any failure, such as no current HTTP context or the file being held open, is
                // swallowed and reported as false. The callers in this class ignore the return
                // value.
                return false;
            }
            return true;
        }
        #endregion



        #region     一体机首屏背景图片
        /// <summary>
        /// 一体机首屏图片
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetAIOPageBackGroundList(string mid, string quarazoDataId)
        {
            // There is no catch here, so lookup or query exceptions reach the web method. A
            // missing database returns "[]"; the list type differs from the query result, but both
            // serialize to the same empty array.
            string dbName = new AccountBll().GetDbName(mid.TransGuid());
            if (string.IsNullOrEmpty(dbName))
            {
                return JsonConvert.SerializeObject(new List<Model.AIOFloor>());
            }

            AIOFloorBll stat = new AIOFloorBll(dbName);
            // Rows are sorted by Type in ascending order before they are serialized.
            List<Model.AIOPageBackGround> statList = stat.GetAIOPageBG(mid.TransGuid()).OrderBy(t => t.Type).ToList();

            return JsonConvert.SerializeObject(statList);
        }
        #endregion

        #region     返回一体机模版主表信息
        public string GetAIOFloorList(string mid, string quarazoDataId)
        {
            // Same pattern as the page-background method: database chosen by mid, "[]" when none
            // is found, no catch.
            string dbName = new AccountBll().GetDbName(mid.TransGuid());
            if (string.IsNullOrEmpty(dbName))
            {
                return JsonConvert.SerializeObject(new List<Model.AIOFloor>());
            }
            AIOFloorBll stat = new AIOFloorBll(dbName);

            List<Model.AIOFloor> statList = stat.GetAIOFloorList(mid.TransGuid()).ToList();
            return JsonConvert.SerializeObject(statList);
        }
        #endregion

        #region     一体机模版明细表
        /// <summary>
        /// 一体机模版明细表
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="aiofloorId"></param>
        /// <returns></returns>
        public string GetAIOFloorDetailList(string mid, string aiofloorId)
        {
            string dbName = new AccountBll().GetDbName(mid.TransGuid());
            if (string.IsNullOrEmpty(dbName))
            {
                return JsonConvert.SerializeObject(new List<Model.AIOFloorDetail>());
            }
            AIOFloorBll stat = new AIOFloorBll(dbName);
            // aiofloorId is converted with TransInt64 and looked up in the database chosen by mid.
            var statList = stat.GetAIOFloorDetailList(aiofloorId.TransInt64());
            return JsonConvert.SerializeObject(statList);
        }
        #endregion

        #region     获取APP升级信息
        public string GetAIOAPPInfo(string mid, int type)
        {
            AIOAppUpdateConfig app = new AIOAppUpdateConfig();
            // func records the source of the reply. 1 means config defaults, used when mid is
            // blank. 2 means a per-manufacturer record was found. 3 means mid was given but no
            // record matched.
            int func = 1;//1默认app程序
            if (!String.IsNullOrWhiteSpace(mid))
            {
                app = new AccountBll().GetAIOAppUpdateConfig(mid.TransGuid(), type);
                func = app != null ? 2 : 3;//指定app程序
            }
            if (func == 1)
            {
                // Type 1 reads the TV key set. Any other type goes to the else branch, where the
                // type == 1 ternaries therefore pick the non-TV keys.
                if (type ==1)
                {
                    app = new AIOAppUpdateConfig()
                    {
                        HtmlUrl = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadUrl"),
                        AniordUrl = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkAPKUrl"),
                        VersionAniord = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkAPKVersion"),
                        UpdateAniord = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkAPKUpdateAniord").TransBool(),
                        WGTUrl = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkIOSUrl"),
                        VersionIOS = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkIOSVersion"),
                        Updateios = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkIOSUpdateIOS").TransBool(),
                        IsForcedUpdate = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkIOSIsForcedUpdate").TransBool(),
                        IsShowPay = ConfigHelper.GetConfig("utility", "AIOApp", "TVAIOAppSdkIOSIsShowPay").TransBool()

                    };
                }
                else
                {
                    app = new AIOAppUpdateConfig()
                    {
                        HtmlUrl = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadUrl"),
                        AniordUrl = ConfigHelper.GetConfig("utility", "AIOApp", type == 1 ? "AIOAppSdkAPKTVUrl" : "AIOAppSdkAPKUrl"),
                        VersionAniord = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkAPKVersion"),
                        UpdateAniord = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkAPKUpdateAniord").TransBool(),
                        WGTUrl = ConfigHelper.GetConfig("utility", "AIOApp", type == 1 ? "AIOAppSdkIOSTVUrl" : "AIOAppSdkIOSUrl"),
                        VersionIOS = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkIOSVersion"),
                        Updateios = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkIOSUpdateIOS").TransBool(),
                        IsForcedUpdate = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkIOSIsForcedUpdate").TransBool(),
                        IsShowPay = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkIOSIsShowPay").TransBool()
                    };
                }
            }
            else if (func == 2)
            {
                // Stored paths are relative and are made absolute as server/folder/path, with
                // backslashes changed to '/'. Example: server S, folder P and AniordUrl a\b.apk
                // give S/P/a/b.apk.
                app.AniordUrl = string.Format("{0}/{1}/{2}", ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadServerHttp"), ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppUploadApkFilePath"), app.AniordUrl.Replace('\\', '/'));
                app.WGTUrl = string.Format("{0}/{1}/{2}", ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadServerHttp"), ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppUploadApkFilePath"), app.WGTUrl.Replace('\\', '/'));
                // The page URL is built from HtmlName plus an .html suffix under a separate folder
                // setting, for example S/H/name.html.
                app.HtmlUrl = string.Format("{0}/{1}/{2}.html", ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadServerHttp"), ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppHtmlSaveFilePath"), app.HtmlName);
                app.DownAniordUrl = "";
                // The record's Version is copied into VersionAniord; the other branches fill that
                // field from config or fixed text.
                app.VersionAniord = app.Version;
            }
            else
            {
                // When mid was given but matched nothing, the reply is a minimal object with
                // version 1.0.0 and empty download URLs, not the config defaults.
                app = new AIOAppUpdateConfig
                {
                    VersionAniord = "1.0.0",
                    WGTUrl = "",
                    AniordUrl = ""
                };
            }
            return JsonConvert.SerializeObject(app);
        }
        #endregion
        #region     获取APP下载二维码
        /// <summary>
        /// 获取APP下载二维码
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public byte[] GetAIOAPPUpDownQRCode(string mid)
        {
            AIOAppUpdateConfig app = new AIOAppUpdateConfig();
            if (!String.IsNullOrWhiteSpace(mid))
            {
                // The lookup always uses type 0. A missing record (null or an empty Id) falls back
                // to the default page URL from configuration.
                app = new AccountBll().GetAIOAppUpdateConfig(mid.TransGuid(), 0);
            }
            if (app == null || app.Id == Guid.Empty)
            {
                app = new AIOAppUpdateConfig()
                {
                    HtmlUrl = ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadUrl")
                };
            }
            else
            {
                app.HtmlUrl = string.Format("{0}/{1}/{2}.html", ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppSdkUploadServerHttp"), ConfigHelper.GetConfig("utility", "AIOApp", "AIOAppHtmlSaveFilePath"), app.HtmlName);
            }

            // A vs query value from GetRandomId.CreateModelId is appended to the page URL before
            // it is encoded.
            var htmlUrl = string.Format("{0}?vs={1}", app.HtmlUrl, GetRandomId.CreateModelId());
            //编码内容
            ThoughtWorks.QRCode.Codec.QRCodeEncoder encoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            //byte转码模式
            encoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            // Error-correction level M lets a reader recover from about 15% damaged codewords;
            // scale 4 sets the pixels per module.
            encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            encoder.QRCodeVersion = 0;
            encoder.QRCodeScale = 4;
            // Encoding.Default is the system's default code page and is used to turn the URL text
            // into bytes.
            System.Drawing.Bitmap image = encoder.Encode(htmlUrl, System.Text.Encoding.Default);
            MemoryStream stream = new MemoryStream();
            // The bitmap is saved as JPEG into memory, and the web method writes the returned
            // bytes straight to the response.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] img = stream.GetBuffer();
            stream.Close();
            return img;
        }
        #endregion
    }
}
