/*
 * Data access for Yilianyun print settings, built on BaseDal. Its one operation makes a single
 * setting the default within its QuarazoDataId group by running two UPDATE statements in one
 * parameterised batch.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL.OpenDAL
{
    public class YilianyunDal:BaseDal
    {
        /// <summary>
        /// Holds the key passed to the keyed constructor, or an empty string when the parameterless
        /// constructor is used.
        /// </summary>
        private string _dbName ;

        public YilianyunDal() : base() 
        {
            _dbName = "";
        }
        public YilianyunDal(String dbkey) : base(dbkey) 
        {
            _dbName = dbkey;
        }
        protected BaseDal NewBaseDal
        {
            // Each read builds a new BaseDal bound to the fixed "WelleLixDB_Sys" key, not to this
            // instance's key.
            get { return new BaseDal("WelleLixDB_Sys"); }
        }

        public bool SetDefault(long id, Guid affidataId) 
        {
            StringBuilder sql = new StringBuilder();
            // The order matters: clearing the whole group first and then setting the one row
            // leaves exactly that row as default, even when it belongs to the same group.
            sql.Append(@"
            UPDATE YilianyunPrintSetting SET IsDefault = 0 WHERE QuarazoDataId = @QuarazoDataId
            UPDATE YilianyunPrintSetting SET IsDefault = 1 WHERE id = @id");


            var parms = new []{
            new System.Data.SqlClient.SqlParameter("@id",SqlDbType.BigInt),
            new System.Data.SqlClient.SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier)
            };
            parms[0].Value = id;
            parms[1].Value = affidataId;
            // Succeeds when the count returned by ExecuteSql for the batch is above zero.
            return ExecuteSql(sql.ToString(), parms) > 0;
        }
    }
}
