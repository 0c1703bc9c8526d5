/*
 * Posts a JSON-serialized object to the agency service and returns its reply parsed as
 * AgencyApiJsonBase<object>. The base URL and the Authorization key are read from configuration on
 * each call.
 */
using System;
using BraveRel.Model;
using Newtonsoft.Json;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class AgencyApiDal 
    {
        private string _dbName;
        public AgencyApiDal()
        {
            _dbName = "";
        }
        public AgencyApiDal(string dbkey)
        {
            _dbName = dbkey;
        }

        public AgencyApiJsonBase<object> AgencyApiPost(string apiMethod, Object dataObj)
        {
            // Default reply returned when configuration or apiMethod is blank or any step throws,
            // so on those paths callers get Result=false rather than an exception.
            AgencyApiJsonBase<object> m = new AgencyApiJsonBase<object>() { Result = false, Message = "操作失败" };
            try
            {
                string BaseUrl = BraveRel.Comm.ConfigHelper.GetConfig("utility", "AgencyApiInfo", "ServiceUrl");
                string TikdesKey = BraveRel.Comm.ConfigHelper.GetConfig("utility", "AgencyApiInfo", "TikdesKey");
                if (string.IsNullOrWhiteSpace(BaseUrl) || string.IsNullOrWhiteSpace(apiMethod) || string.IsNullOrWhiteSpace(TikdesKey))
                {
                    return m;
                }
                System.Collections.Hashtable headerTable = new System.Collections.Hashtable();
                headerTable.Add("Authorization", TikdesKey);

                string postJson = JsonConvert.SerializeObject(dataObj);
                // The URL is a plain concatenation of base and method, so any separator must be in
                // the configured values.
                m = JsonConvert.DeserializeObject<AgencyApiJsonBase<object>>(HttpHelper.ApiPost(BaseUrl + apiMethod, postJson, headerTable));
                return m;

            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return m;
            }
        }

    }
}
