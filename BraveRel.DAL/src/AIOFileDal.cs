/*
 * Reads and updates device authorization rows and per-device file download records, using SQL
 * strings built with string.Format. Lookups by serial number or manufacturer go through GetData,
 * which queries the AIOAuthorizationCode table on the "DraveLor_Sys" key. DataTableToList then
 * builds a model from the first row, or GetAioList builds one per row. File queries and
 * AIOFileRecord writes run on a BaseDal opened with the dbkey the caller passes, so the file data
 * can live in a different database from the authorization rows. Most methods wrap their work in
 * try/catch, report through ExceptionHandler and return a fallback value such as "x001", "0",
 * false, an empty list or null instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{

    public class AIOFileDal : AIOFile
    {
        public AIOFileDal()
        {

        }
        /// <summary>
        /// Passes dbname on to the AIOFile base constructor. The methods below still open their own
        /// BaseDal instances from fixed or passed-in keys.
        /// </summary>
        public AIOFileDal(string dbname) : base(dbname)
        {

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// ab'c becomes ab''c. Null stays null, and string.Format then writes it as nothing.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the device's row as a JSON array with one element, "-1" when no row matches the
        /// serial number, and "x001" when something throws. GetAioMid depends on these exact marker
        /// strings.
        /// </summary>
        public string GetAIOAuthorizationCode(string aioDeviceId)
        {
            string aioData = "";
            try
            {
                string strWhere = string.Format(" AND SerialNumber='{0}'", SqlSafe(aioDeviceId));
                DataTable dt = GetData(strWhere);
                // GetData also yields an empty table after a query error, so a failed query
                // reports "-1" here rather than "x001".
                AIOAuthorizationCodeModel model = DataTableToList(dt);
                List<AIOAuthorizationCodeModel> list = new List<AIOAuthorizationCodeModel>();
                if (model != null)
                {
                    // Drops the time of day so the comparison below works on whole dates. An empty
                    // Validity column left DateTime.MinValue, which comes through this round trip
                    // unchanged and is caught by the next check.
                    model.Validity = DateTime.Parse(model.Validity.ToString("yyyy-MM-dd"));
                    if (model.Validity != DateTime.MinValue)
                    {
                        string endtime = model.Validity.ToString("yyyy-MM-dd");
                        string Currenttime = DateTime.Now.ToString("yyyy-MM-dd");
                        // Overdue only once today's date is past the end date: a validity date
                        // equal to today gives false, and one equal to yesterday gives true.
                        if (DateTime.Parse(Currenttime) > DateTime.Parse(endtime))
                        {
                            model.IsOverdue = true;
                        }
                        else
                        {
                            model.IsOverdue = false;
                        }
                        // Blank or whitespace values become empty strings in the JSON. These
                        // clean-ups run only when a validity date exists.
                        if (string.IsNullOrWhiteSpace(model.ApkPackageName))
                        {
                            model.ApkPackageName = "";
                        }
                        if (string.IsNullOrWhiteSpace(model.ApkFirstActivity))
                        {
                            model.ApkFirstActivity = "";
                        }
                        if (string.IsNullOrWhiteSpace(model.AIOUrl))
                        {
                            model.AIOUrl = "";
                        }
                        if (string.IsNullOrWhiteSpace(model.AuthorizationCode))
                        {
                            model.AuthorizationCode = "";
                        }
                    }
                    // Wrapped in a list so the output is a JSON array, which GetAioMid
                    // deserializes back as List<AIOAuthorizationCodeModel>.
                    list.Add(model);
                    aioData = JsonConvert.SerializeObject(list);
                }
                else
                {
                    aioData = "-1";
                }
            }
            catch (Exception ex)
            {
                aioData = "x001";
                ExceptionHandler.HandleException(string.Format("GetAIOAuthorizationCode方法，参数序列号：{0} 读取注册信息异常{1}", aioDeviceId, ex.ToString()));
            }
            return aioData;
        }
        /// <summary>
        /// Runs the same lookup and date handling as GetAIOAuthorizationCode but reports through
        /// ReturnData. On success Result is true and ReturnObj holds the model. For an unknown
        /// serial number ReturnObj is a placeholder with IsNew set. For a blank serial number or an
        /// exception, Result is never set to true and Message explains why.
        /// </summary>
        public ReturnData GetAIOAuthorizationCodeNew(string aioDeviceId)
        {
            ReturnData retData = new ReturnData() { Message = "调用失败" };
            try
            {
                // The literal text "undefined" is rejected the same way as an empty serial number.
                if (string.IsNullOrEmpty(aioDeviceId) || aioDeviceId == "undefined")
                {
                    retData.Message = "序列号不能为空";
                    return retData;
                }
                string strWhere = string.Format(" AND SerialNumber='{0}'", SqlSafe(aioDeviceId));
                DataTable dt = GetData(strWhere);
                AIOAuthorizationCodeModel model = DataTableToList(dt);
                if (model != null)
                {
                    model.Validity = DateTime.Parse(model.Validity.ToString("yyyy-MM-dd"));
                    if (model.Validity != DateTime.MinValue)
                    {
                        string endtime = model.Validity.ToString("yyyy-MM-dd");
                        string Currenttime = DateTime.Now.ToString("yyyy-MM-dd");
                        if (DateTime.Parse(Currenttime) > DateTime.Parse(endtime))
                        {
                            model.IsOverdue = true;
                        }
                        else
                        {
                            model.IsOverdue = false;
                        }
                        if (string.IsNullOrWhiteSpace(model.ApkPackageName))
                        {
                            model.ApkPackageName = "";
                        }
                        if (string.IsNullOrWhiteSpace(model.ApkFirstActivity))
                        {
                            model.ApkFirstActivity = "";
                        }
                        if (string.IsNullOrWhiteSpace(model.AIOUrl))
                        {
                            model.AIOUrl = "";
                        }
                        if (string.IsNullOrWhiteSpace(model.AuthorizationCode))
                        {
                            model.AuthorizationCode = "";
                        }
                    }
                }
                else
                {
                    model = new AIOAuthorizationCodeModel() { IsNew = true };
                }
                // Reached both for a found row and for the IsNew placeholder, so callers must
                // check IsNew to tell an unregistered device apart.
                retData.Result = true;
                retData.Message = "调用成功";
                retData.ReturnObj = model;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(string.Format("GetAIOAuthorizationCode方法，参数序列号：{0} 读取注册信息异常{1}", aioDeviceId, ex.ToString()));
            }
            return retData;
        }
        /// <summary>
        /// Returns the ManufacturersId of the device's row as text, or an empty string when the
        /// lookup reports no row or an error. It reuses the JSON from GetAIOAuthorizationCode
        /// instead of querying directly, so it relies on that method's "-1" and "x001" markers.
        /// </summary>
        public string GetAioMid(string aioDeviceId)
        {
            string dbKey = "";
            try
            {
                string data = GetAIOAuthorizationCode(aioDeviceId);
                List<AIOAuthorizationCodeModel> list = new List<AIOAuthorizationCodeModel>();
                if (data == "" || data == "-1" || data == "x001")
                {
                    dbKey = "";
                }
                else
                {
                    list = JsonConvert.DeserializeObject<List<AIOAuthorizationCodeModel>>(data);
                    if (list != null && list.Count > 0)
                    {
                        // The list has at least one element here, so FirstOrDefault does not yield
                        // null.
                        dbKey = list.FirstOrDefault().ManufacturersId.ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                dbKey = "";
                ExceptionHandler.HandleException(ex);
            }
            return dbKey;
        }
        /// <summary>
        /// Writes sfupload into the device's IsUpdate column in the system database. When sfupload
        /// is "1", it also records every pending file for that device in AIOFileRecord on the dbkey
        /// database. Returns true if either statement changes a row. An empty ManufacturersId skips
        /// all work and returns false.
        /// </summary>
        public bool UpdateFlag(string ManufacturersId, string affidataId, string aioDeviceId, string ModuleCode, string sfupload, string dbkey)
        {
            bool flag = false;
            if (ManufacturersId != "")
            {
                try
                {
                    // Guid.Parse throws on text that is not a GUID, and the catch turns that into
                    // false before any SQL runs.
                    Guid manufacturersid = Guid.Parse(ManufacturersId);
                    //更新设备是否下载 0-没下载 1-下载
                    string sql = string.Format(" Update AIOAuthorizationCode set IsUpdate='{1}'  where SerialNumber='{0}'  ", SqlSafe(aioDeviceId), SqlSafe(sfupload));
                    BaseDal dal = new BaseDal("DraveLor_Sys");
                    if (dal.ExecuteSql(sql) > 0)
                    {
                        flag = true;
                    }
                    //更新文件表标识
                    if (sfupload != "" && sfupload == "1")
                    {
                        string sqlfile = "";
                        // The pending list must be read before the inserts. GetUpdateAIOFileList
                        // leaves out files that already have an AIOFileRecord row, so once these
                        // rows are written the same files are no longer returned for this device.
                        List<Model.AIOFile> AIOlist = GetUpdateAIOFileList(ManufacturersId, aioDeviceId, dbkey, ModuleCode);
                        if (AIOlist != null && AIOlist.Count > 0)
                        {
                            if (AIOlist != null && AIOlist.Count > 0)
                            {
                                foreach (Model.AIOFile file in AIOlist)
                                {
                                    // All inserts are joined into one batch and sent in a single
                                    // ExecuteSql call. ManufacturersId is inserted unescaped after
                                    // Guid.Parse above has accepted it.
                                    sqlfile += string.Format(" insert into AIOFileRecord(ManufacturersId,SerialNumber,AIOFileId,[FileName],IsUpdate,CreateTime) values('{0}','{1}','{2}','{3}','{4}','{5}') ", ManufacturersId, SqlSafe(aioDeviceId), file.Id, SqlSafe(file.FileName), 1, DateTime.Now);
                                }
                            }
                            if (!string.IsNullOrEmpty(sqlfile))
                            {                          
                                // Runs on the dbkey database, not on the system database that
                                // holds AIOAuthorizationCode.
                                if (new BaseDal(dbkey).ExecuteSql(sqlfile) > 0)
                                {
                                    flag = true;
                                }
                            } 
                        }
                    }
                }
                catch (Exception ex)
                {
                    flag = false;
                    ExceptionHandler.HandleException(ex);
                }
            }
            return flag;
        }

        /// <summary>
        /// 读取更新文件列表
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="aioDeviceId"></param>
        /// <param name="dbkey"></param>
        /// <param name="ModuleCode"></param>
        /// <returns></returns>
        public List<Model.AIOFile> GetUpdateAIOFileList(string ManufacturersId, string aioDeviceId, string dbkey, string ModuleCode)
        {
            // Returns the manufacturer's files that have no AIOFileRecord row for this device yet,
            // narrowed by ModuleCode. An empty ModuleCode applies no module filter, and an error
            // yields an empty list.
            List<Model.AIOFile> list = new List<Model.AIOFile>();
            try
            {
                BaseDal dal = new BaseDal(dbkey);             
                string strWhere = "";
                string insertSql = "";

                // "12345" selects modules 1, 2, 3 and 5, plus the module 4 files flagged
                // IsFirstImgPath=1. "4" selects only the module 4 files without that flag, so the
                // two choices split module 4 between them.
                if (ModuleCode == "12345")
                {
                    strWhere = string.Format(" AND (ModuleCode in ('1','2','3','5') or (ModuleCode='4' and IsFirstImgPath=1)) ", ModuleCode);
                }
                else if(ModuleCode == "4")
                {
                    strWhere = string.Format(" AND ModuleCode=4 and IsFirstImgPath<>1 ", ModuleCode);
                }
                else if (ModuleCode == "100")
                {
                    // "100" first deletes every record for this manufacturer and device and sets
                    // no filter, so the query below returns all of the manufacturer's files again.
                    insertSql = string.Format(" delete from AIOFileRecord where ManufacturersId='{0}' and SerialNumber='{1}' ", SqlSafe(ManufacturersId), SqlSafe(aioDeviceId));
                    dal.ExecuteSql(insertSql);
                }
                else if (ModuleCode != "")
                {
                    // Any other non-empty code is matched as a single ModuleCode value.
                    strWhere = string.Format(" AND ModuleCode='{0}' ", SqlSafe(ModuleCode));
                }
                // Placeholders {0} and {1} both receive the escaped ManufacturersId, so CustomerId
                // is compared with that same value.
                string sqldb = string.Format(" select * from AIOFile where id not in(select AIOFileId from AIOFileRecord where ManufacturersId='{0}' and SerialNumber='{2}') AND ManufacturersId='{0}' AND CustomerId='{1}' {3} ", SqlSafe(ManufacturersId), SqlSafe(ManufacturersId), SqlSafe(aioDeviceId), strWhere);
                DataSet ds = dal.Query(sqldb);
                // When no rows match, the list created at the start is returned empty rather than
                // null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    list = DataTableToAIOList(ds.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }

        /// <summary>
        /// Returns the files flagged IsFirstImgPath=1 for the given manufacturer and CustomerId
        /// from the dbkey database, without checking download records. Returns an empty list when
        /// nothing matches or on error.
        /// </summary>
        public List<Model.AIOFile> GetAIOFirstImgLink(string ManufacturersId, string affidataId, string dbkey)
        {
            List<Model.AIOFile> list = new List<Model.AIOFile>();
            try
            {
                BaseDal dal = new BaseDal(dbkey);
                string sqldb = string.Format(" select * from AIOFile where ManufacturersId='{0}' and CustomerId='{1}' and IsFirstImgPath=1 ", SqlSafe(ManufacturersId), SqlSafe(affidataId));
                DataSet ds = dal.Query(sqldb);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    list = DataTableToAIOList(ds.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }
        /// <summary>
        /// Sets IsUpdate to sfupload for every device row of the manufacturer in one statement.
        /// Returns true when at least one row changes, and false for an empty id, a non-GUID id or
        /// an error.
        /// </summary>
        public bool UpdateMidFlag(string ManufacturersId, int sfupload)
        {
            bool flag = false;
            try
            {
                if (ManufacturersId != "")
                {
                    Guid manufacturersid = Guid.Parse(ManufacturersId);
                    //更新设备是否下载 0-没下载 1-下载
                    string sql = string.Format(" Update AIOAuthorizationCode set IsUpdate='{1}'  where ManufacturersId='{0}' ", ManufacturersId, sfupload);
                    BaseDal dal = new BaseDal("DraveLor_Sys");
                    if (dal.ExecuteSql(sql) > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                flag = false;
                ExceptionHandler.HandleException(ex);
            }
            return flag;
        }
        /// <summary>
        /// 更新设备号 申请原因
        /// </summary>
        /// <param name="aioDeviceId"></param>
        /// <param name="ApplyDesc"></param>
        /// <returns></returns>
        public string UpdateAioSerialNumber(string aioDeviceId, string ApplyDesc)
        {
            // A new code is generated up front but used only when no row exists for the serial
            // number. An existing device keeps its stored code, and only its ApplyDesc changes.
            // This call sits outside the try, so an exception from it reaches the caller.
            string AuthorizationCode = GetRandomId.CreateModelId().ToString();
            try
            {
                // Trim throws on a null serial number or ApplyDesc, and the catch then returns an
                // empty string.
                string strWhere = string.Format(" AND SerialNumber='{0}'", SqlSafe(aioDeviceId.Trim()));
                AIOAuthorizationCodeModel model = DataTableToList(GetData(strWhere));
                string sql = "";
                BaseDal dal = new BaseDal("DraveLor_Sys");
                if (model != null)
                {
                    AuthorizationCode = model.AuthorizationCode;
                    sql = string.Format(" Update AIOAuthorizationCode set ApplyDesc='{1}' where SerialNumber='{0}' ", SqlSafe(aioDeviceId.Trim()), SqlSafe(ApplyDesc.Trim()));
                }
                else
                {
                    // New rows start unchecked and unreleased (0 and 0), with the current time as
                    // CreateTime and a fixed Creater label.
                    sql = string.Format("  insert AIOAuthorizationCode(ApplyDesc,SerialNumber,AuthorizationCode,IsChecked,Release,AIOUrl,CreateTime,Creater) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}') ", SqlSafe(ApplyDesc.Trim()), SqlSafe(aioDeviceId.Trim()), AuthorizationCode, 0, 0, "https://ordering.example", DateTime.Now, "厂商申请");
                }
                // When the statement changes no row, the code is still returned by the final line.
                // Only an exception produces an empty string.
                if (sql.Length > 0 && dal.ExecuteSql(sql) > 0)
                {
                    return AuthorizationCode;
                }
            }
            catch (Exception ex)
            {
                AuthorizationCode = "";
                ExceptionHandler.HandleException(ex);
            }
            return AuthorizationCode;
        }
        /// <summary>
        /// Records a device check-in by setting OnLineState to 1 and TriggerDate to now, and
        /// returns the device's TriggerTime as text, so a stored 300 returns "300". Returns "0" for
        /// a blank or unknown serial number, an update that changes no row, or an error.
        /// </summary>
        public string UpdateOnLineState(string aioDeviceId)
        {
            string result = "0";
            try
            {
                if (!string.IsNullOrWhiteSpace(aioDeviceId))
                {
                    string strWhere = string.Format(" AND SerialNumber='{0}'", SqlSafe(aioDeviceId.Trim()));
                    AIOAuthorizationCodeModel model = DataTableToList(GetData(strWhere));
                    string sql = "";
                    BaseDal dal = new BaseDal("DraveLor_Sys");
                    if (model != null)
                    {
                        // Reads the interval before the update, because the update below does not
                        // change TriggerTime.
                        result = model.TriggerTime.ToString().Trim();
                        sql = string.Format(" Update AIOAuthorizationCode set OnLineState='{1}',TriggerDate='{2}' where SerialNumber='{0}' ", SqlSafe(aioDeviceId.Trim()), 1, DateTime.Now);
                    }
                    // For an unknown device, sql stays empty, so the update is skipped and the
                    // result stays "0".
                    if (sql.Length > 0 && dal.ExecuteSql(sql) == 0)
                    {
                        result = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                result = "0";
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        /// <summary>
        /// Counts a manufacturer's devices and splits them into online and offline. It runs
        /// IsOnLineAIO on each row's TriggerDate and TriggerTime rather than using the stored
        /// OnLineState column. For example, 5 devices of which 3 checked in within their interval
        /// give totals of 5, 3 and 2.
        /// </summary>
        public AIOTotal GetAioTotal(Guid ManufacturersId)
        {
            AIOTotal retmodel = new AIOTotal();
            try
            {
                string strWhere = string.Format(" AND ManufacturersId='{0}'", ManufacturersId);
                //获取AIO列表
                List<AIOAuthorizationCodeModel> list = GetAioList(GetData(strWhere));
                if (list != null && list.Count > 0)
                {
                    retmodel.AioTotal = list.Count;
                    //计算每个AIO在线状态
                    foreach (AIOAuthorizationCodeModel model in list)
                    {
                        model.OnLineState = IsOnLineAIO(model.TriggerDate, model.TriggerTime);
                    }
                    //采集在线离线统计
                    List<AIOAuthorizationCodeModel> OnList = list.Where(p => p.OnLineState == true).ToList();
                    List<AIOAuthorizationCodeModel> OffList = list.Where(p => p.OnLineState == false).ToList();
                    if (OnList != null && OnList.Count > 0)
                    {
                        retmodel.AioOnLintTotal = OnList.Count;
                    }
                    if (OffList != null && OffList.Count > 0)
                    {
                        retmodel.AioOffLintTotal = OffList.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the caller gets null. A manufacturer with no devices instead
                // gets a model with no counts set.
                retmodel = null;
                ExceptionHandler.HandleException(ex);
            }
            return retmodel;
        }

        /// <summary>
        /// 获取授权码信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private DataTable GetData(string strWhere)
        {
            DataTable dt = new DataTable();
            try
            {
                // Callers pass conditions that start with " AND ", and the fixed 1=1 lets them be
                // appended without a separate WHERE. Both no match and an error return an empty
                // DataTable, never null.
                string sql = string.Format("select * from [AIOAuthorizationCode] where 1=1 {0} ", strWhere);
                BaseDal dal = new BaseDal("DraveLor_Sys");
                DataSet ds = dal.Query(sql);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                dt = new DataTable();
                ExceptionHandler.HandleException(ex);
            }
            return dt;
        }
        private AIOAuthorizationCodeModel DataTableToList(DataTable dt)
        {
            // Builds a model from the first row only, and returns null for an empty table. Boolean
            // columns count as true for "1" or "true" in any letter case, and empty columns leave
            // property defaults. A parse error partway through returns the model filled up to that
            // column rather than null.
            AIOAuthorizationCodeModel model = null;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    model = new AIOAuthorizationCodeModel();
                    DataRow dr = dt.Rows[0];
                    if (dr["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dr["Id"].ToString());
                    }
                    if (dr["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dr["ManufacturersId"].ToString());
                    }
                    model.SerialNumber = dr["SerialNumber"].ToString();
                    model.AuthorizationCode = dr["AuthorizationCode"].ToString();
                    if (dr["IsChecked"].ToString() != "")
                    {
                        if ((dr["IsChecked"].ToString() == "1") || (dr["IsChecked"].ToString().ToLower() == "true"))
                        {
                            model.IsChecked = true;
                        }
                        else
                        {
                            model.IsChecked = false;
                        }
                    }
                    if (dr["Validity"].ToString() != "")
                    {
                        model.Validity = DateTime.Parse(dr["Validity"].ToString());
                    }
                    if (dr["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dr["CreateTime"].ToString());
                    }
                    if (dr["LastUpdateTime"].ToString() != "")
                    {
                        model.LastUpdateTime = DateTime.Parse(dr["LastUpdateTime"].ToString());
                    }
                    model.Creater = dr["Creater"].ToString();
                    model.Verifier = dr["Verifier"].ToString();
                    if (dr["Verifytime"].ToString() != "")
                    {
                        model.Verifytime = DateTime.Parse(dr["Verifytime"].ToString());
                    }
                    if (dr["Release"].ToString() != "")
                    {
                        if ((dr["Release"].ToString() == "1") || (dr["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.AIOUrl = dr["AIOUrl"].ToString();
                    if (dr["IsUpdate"].ToString() != "")
                    {
                        if ((dr["IsUpdate"].ToString() == "1") || (dr["IsUpdate"].ToString().ToLower() == "true"))
                        {
                            model.IsUpdate = true;
                        }
                        else
                        {
                            model.IsUpdate = false;
                        }
                    }
                    model.ApplyDesc = dr["ApplyDesc"].ToString();
                    model.Remark = dr["Remark"].ToString();
                    model.ApkPackageName = dr["ApkPackageName"].ToString();
                    model.ApkFirstActivity = dr["ApkFirstActivity"].ToString();
                    if (dr["OnLineState"].ToString() != "")
                    {
                        if ((dr["OnLineState"].ToString() == "1") || (dr["OnLineState"].ToString().ToLower() == "true"))
                        {
                            model.OnLineState = true;
                        }
                        else
                        {
                            model.OnLineState = false;
                        }
                    }
                    if (dr["TriggerDate"].ToString() != "")
                    {
                        model.TriggerDate = DateTime.Parse(dr["TriggerDate"].ToString());
                    }
                    if (dr["TriggerTime"].ToString() != "")
                    {
                        model.TriggerTime = int.Parse(dr["TriggerTime"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return model;
        }

        private List<AIOAuthorizationCodeModel> GetAioList(DataTable dt)
        {
            // Uses the same column mapping as DataTableToList, applied to every row. Unlike it, a
            // parse error in any row discards the whole list and returns null.
            List<AIOAuthorizationCodeModel> aiolist = new List<AIOAuthorizationCodeModel>();
            AIOAuthorizationCodeModel model = null;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        model = new AIOAuthorizationCodeModel();
                        if (dr["Id"].ToString() != "")
                        {
                            model.Id = long.Parse(dr["Id"].ToString());
                        }
                        if (dr["ManufacturersId"].ToString() != "")
                        {
                            model.ManufacturersId = Guid.Parse(dr["ManufacturersId"].ToString());
                        }
                        model.SerialNumber = dr["SerialNumber"].ToString();
                        model.AuthorizationCode = dr["AuthorizationCode"].ToString();
                        if (dr["IsChecked"].ToString() != "")
                        {
                            if ((dr["IsChecked"].ToString() == "1") || (dr["IsChecked"].ToString().ToLower() == "true"))
                            {
                                model.IsChecked = true;
                            }
                            else
                            {
                                model.IsChecked = false;
                            }
                        }
                        if (dr["Validity"].ToString() != "")
                        {
                            model.Validity = DateTime.Parse(dr["Validity"].ToString());
                        }
                        if (dr["CreateTime"].ToString() != "")
                        {
                            model.CreateTime = DateTime.Parse(dr["CreateTime"].ToString());
                        }
                        if (dr["LastUpdateTime"].ToString() != "")
                        {
                            model.LastUpdateTime = DateTime.Parse(dr["LastUpdateTime"].ToString());
                        }
                        model.Creater = dr["Creater"].ToString();
                        model.Verifier = dr["Verifier"].ToString();
                        if (dr["Verifytime"].ToString() != "")
                        {
                            model.Verifytime = DateTime.Parse(dr["Verifytime"].ToString());
                        }
                        if (dr["Release"].ToString() != "")
                        {
                            if ((dr["Release"].ToString() == "1") || (dr["Release"].ToString().ToLower() == "true"))
                            {
                                model.Release = true;
                            }
                            else
                            {
                                model.Release = false;
                            }
                        }
                        model.AIOUrl = dr["AIOUrl"].ToString();
                        if (dr["IsUpdate"].ToString() != "")
                        {
                            if ((dr["IsUpdate"].ToString() == "1") || (dr["IsUpdate"].ToString().ToLower() == "true"))
                            {
                                model.IsUpdate = true;
                            }
                            else
                            {
                                model.IsUpdate = false;
                            }
                        }
                        model.ApplyDesc = dr["ApplyDesc"].ToString();
                        model.Remark = dr["Remark"].ToString();
                        model.ApkPackageName = dr["ApkPackageName"].ToString();
                        model.ApkFirstActivity = dr["ApkFirstActivity"].ToString();
                        if (dr["OnLineState"].ToString() != "")
                        {
                            if ((dr["OnLineState"].ToString() == "1") || (dr["OnLineState"].ToString().ToLower() == "true"))
                            {
                                model.OnLineState = true;
                            }
                            else
                            {
                                model.OnLineState = false;
                            }
                        }
                        if (dr["TriggerDate"].ToString() != "")
                        {
                            model.TriggerDate = DateTime.Parse(dr["TriggerDate"].ToString());
                        }
                        if (dr["TriggerTime"].ToString() != "")
                        {
                            model.TriggerTime = int.Parse(dr["TriggerTime"].ToString());
                        }
                        aiolist.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
            return aiolist;
        }
        /// <summary>
        /// 是否在线判断
        /// </summary>
        /// <param name="TriggerDate"></param>
        /// <param name="TriggerTime"></param>
        /// <returns></returns>
        public static bool IsOnLineAIO(DateTime TriggerDate, int TriggerTime)
        {
            // A device is online when the distance between now and TriggerDate, counted in whole
            // seconds, is at most TriggerTime. A TriggerDate of DateTime.MinValue, or one equal to
            // the sentinel text compared below, gives false. Any exception also gives false,
            // without reporting it.
            bool flag = false;
            try
            {
                DateTime startTime = DateTime.Now;
                string nowTime = TriggerDate.ToString("yyyy-MM-dd HH:mm:ss");
                if (nowTime != "1900-01-01 00:00:00" && DateTime.Parse(nowTime) != DateTime.MinValue)
                {
                    long TotalSeconds = 0;
                    TimeSpan ts1 = new TimeSpan(startTime.Ticks);
                    TimeSpan ts2 = new TimeSpan(TriggerDate.Ticks);
                    // Duration makes the difference positive, so a TriggerDate in the future is
                    // also measured by its distance from now.
                    TimeSpan ts = ts1.Subtract(ts2).Duration();
                    if (ts.Days > 0)
                    {
                        // Only whole units are summed, so milliseconds are dropped. For example, 1
                        // day 2 hours 3 minutes 4.9 seconds gives 86400 + 7200 + 180 + 4 = 93784.
                        TotalSeconds += ts.Days * 24 * 60 * 60;
                    }
                    if (ts.Hours > 0)
                    {
                        TotalSeconds += ts.Hours * 60 * 60;
                    }
                    if (ts.Minutes > 0)
                    {
                        TotalSeconds += ts.Minutes * 60;
                    }
                    if (ts.Seconds > 0)
                    {
                        TotalSeconds += ts.Seconds;
                    }

                    // With TriggerTime 120, a check-in 90 seconds ago gives true, and one 121
                    // seconds ago gives false.
                    if (TotalSeconds <= TriggerTime)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

    }

}
