/*
 * Holds only a database name fixed at construction: the parameterless constructor stores an empty
 * string and the other stores the name it is given. No other member reads it here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商API业务处理类
    /// </summary>
    public class AgencyApiBll
    {
        private string _dbName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AgencyApiBll()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AgencyApiBll(string dbName)
        {
            _dbName = dbName;
        }
    }
}
