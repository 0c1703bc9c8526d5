/*
 * Extends MergeOutputOperationLog without adding any queries; the constructors only forward an
 * optional database key to the base class and copy it into _dbName, which the parameterless
 * constructor sets to empty.
 */
using System.Data.SqlClient;
using System.Data.Common;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{   
	/// <summary>
	/// 合并输出历史操作记录表 MergeOutputOperationLogInfo
	/// </summary>
	public class MergeOutputOperationLogDal:MergeOutputOperationLog
	{
        string _dbName;
		
        #region 基础方法扩展
        /// <summary>
        /// 构造函数
        /// </summary>
        public MergeOutputOperationLogDal()
                {
                    _dbName="";
                }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey">数据操作库键名</param>
        public MergeOutputOperationLogDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        #endregion     	
	}
}
