/*
 * Moves one SysNoticeType row to the front of the ordering by shifting all others back.
 */
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class SysNoticeTypeDal : SysNoticeType
    {
        public SysNoticeTypeDal()
        { }
        public SysNoticeTypeDal(string dbname)
            : base(dbname)
        { }

        public bool UpdateSort(long id)
        {
            StringBuilder sb = new StringBuilder();
            // Both statements run as one batch: every row's orderIndex goes up by one, then the
            // given id is set to 0. The result is true when the batch reports affected rows.
            sb.Append(@"
            UPDATE SysNoticeType SET orderIndex = orderIndex + 1  
            UPDATE SysNoticeType SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters ={
									new SqlParameter("@id",System.Data.SqlDbType.BigInt)};
            parameters[0].Value = id;

            return this.ExecuteSql(sb.ToString(), parameters) > 0;
        }
    }
}
