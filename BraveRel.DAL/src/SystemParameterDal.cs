/*
 * Maintains the order and the default flag of SystemParameter rows within a group defined by Code,
 * ManufacturersId and CustomerId. Each change runs as a parameterized two-statement batch, and the
 * highest SortNumber is read through GetIntMax. Both update methods return true when ExecuteSql
 * reports a positive affected count.
 */
using System;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using  System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class SystemParameterDal : SystemParameter
    {
        string _dbName;
        public SystemParameterDal()
        { }
        public SystemParameterDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }

        public bool UpdateSort(Guid id, string code, Guid mid, Guid affiliationId)
        {
            StringBuilder sb = new StringBuilder();
            // Shifts every row of the group back by one, then puts the chosen row at 0 so it sorts
            // first. Example: rows at 0, 1 and 2, with the chosen row at 2, end up at 1, 2 and 0.
            // The second UPDATE matches by id alone, so the row need not be in the group.
            sb.Append(@"
            UPDATE SystemParameter SET SortNumber = SortNumber + 1 WHERE Code = @code AND ManufacturersId = @mid AND CustomerId = @affiliationId
            UPDATE SystemParameter SET SortNumber = 0 WHERE id = @id");
            SqlParameter[] parameters ={
									new SqlParameter("@id",System.Data.SqlDbType.UniqueIdentifier),
                                    new SqlParameter("@code",System.Data.SqlDbType.VarChar),
                                    new SqlParameter("@mid",System.Data.SqlDbType.UniqueIdentifier),
                                    new SqlParameter("@affiliationId",System.Data.SqlDbType.UniqueIdentifier)};
            parameters[0].Value = id;
            parameters[1].Value = code;
            parameters[2].Value = mid;
            parameters[3].Value = affiliationId;
            return ExecuteSql(sb.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 设置"默认"
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SetDefault(Guid id, string code, Guid mid, Guid affiliationId)
        {
            StringBuilder sb = new StringBuilder();
            // Clears IsDefault across the group, then sets it on id, so at most one row of the
            // group is default when id belongs to it.
            sb.Append(@"
            UPDATE SystemParameter SET IsDefault = 0 WHERE Code = @code AND ManufacturersId = @mid AND CustomerId = @affiliationId
            UPDATE SystemParameter SET IsDefault = 1 WHERE id = @id");
            SqlParameter[] parameters ={
									new SqlParameter("@id",System.Data.SqlDbType.UniqueIdentifier),
                                    new SqlParameter("@code",System.Data.SqlDbType.VarChar),
                                    new SqlParameter("@mid",System.Data.SqlDbType.UniqueIdentifier),
                                    new SqlParameter("@affiliationId",System.Data.SqlDbType.UniqueIdentifier)};
            parameters[0].Value = id;
            parameters[1].Value = code;
            parameters[2].Value = mid;
            parameters[3].Value = affiliationId;
            return ExecuteSql(sb.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 获取最大排序号
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Returns the largest SortNumber among rows that match wheres.
            return GetIntMax("SystemParameter", "SortNumber", wheres);
        }

    }
}
