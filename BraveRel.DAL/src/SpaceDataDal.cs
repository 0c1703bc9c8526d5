/*
 * Reorders SpaceData rows and reads their highest OrderIndex for a filter.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SpaceDataDal : SpaceData
    {
        private string _dbName;
        public SpaceDataDal() : base() { _dbName = ""; }
        public SpaceDataDal(string dbkey) : base(dbkey) { _dbName = dbkey; }

        public bool UpdateSort(long id)
        {
            StringBuilder strSql = new StringBuilder();
            // Moving a row to the front shifts every other row in the whole table down one and
            // gives the target 0; orders 0, 1, 2 with the target at 1 become 1, 0, 3.
            strSql.Append(@"
            UPDATE SpaceData SET orderIndex = orderIndex + 1 where id!=@id
            UPDATE SpaceData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] para = { new SqlParameter("@id", SqlDbType.BigInt) };
            para[0].Value = id;
            return ExecuteSql(strSql.ToString(), para) > 0;
        }

        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("SpaceData", "OrderIndex", wheres);
        }
    }
}
