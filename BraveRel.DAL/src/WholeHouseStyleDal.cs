/*
 * Keeps the display order of whole-house styles: it pins a style to the front and reads the
 * current highest order index.
 */
using System.Text;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class WholeHouseStyleDal : WholeHouseStyle
    {
        private string _dbName;

        public WholeHouseStyleDal() : base()
        {
            _dbName = "";
        }

        public WholeHouseStyleDal(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 置顶设置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            StringBuilder sqltxt = new StringBuilder();
            // Both statements run as one batch: every other style moves back by one and the chosen
            // one takes 0. For example, orders A0, B1, C2 with C pinned become A1, B2, C0.
            sqltxt.Append(@"
            UPDATE WholeHouseStyle SET orderIndex = orderIndex + 1 where id!=@id
            UPDATE WholeHouseStyle SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parms ={
                new SqlParameter("@id", SqlDbType.BigInt)
            };
            parms[0].Value = id;
            return (this.ExecuteSql(sqltxt.ToString(), parms) > 0);
        }

        /// <summary>
        /// 得到当前最大
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // wheres limits which rows the maximum is taken over.
            return GetIntMax("WholeHouseStyle", "OrderIndex", wheres);
        }
    }
}
