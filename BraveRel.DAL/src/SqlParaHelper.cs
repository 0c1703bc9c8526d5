using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 收集SQL参数: Add("名称", 值) 加入 @名称, GetParas 取出参数数组
    /// </summary>
    public class SqlParaHelper
    {
        private readonly List<SqlParameter> _paras = new List<SqlParameter>();

        /// <summary>
        /// 加入参数 @name (name 不带 @)
        /// </summary>
        public void Add(string name, object value)
        {
            _paras.Add(new SqlParameter("@" + name, value ?? System.DBNull.Value));
        }

        /// <summary>
        /// 已加入的参数
        /// </summary>
        public SqlParameter[] GetParas
        {
            get { return _paras.ToArray(); }
        }
    }
}
