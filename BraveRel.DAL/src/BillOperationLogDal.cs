/*
 * Gives access to the bill operation log table through its base class, adding only the two
 * constructors.
 */
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 单据操作日志表
    /// </summary>
    public class BillOperationLogDal : BillOperationLog
    {	
        public BillOperationLogDal() { }
        public BillOperationLogDal(string dbname)
            : base(dbname)
        { 
        }
       
    }
}
