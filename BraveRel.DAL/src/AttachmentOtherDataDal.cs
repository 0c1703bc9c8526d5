/*
 * Reads and updates rows of AttachmentOtherData, the image attachments joined to scenes. Most list
 * methods share one path. GetSortSQL asks a SceneDal, built from the stored database name, for its
 * scene-ordering query and inner-joins the attachments to it. Each caller wraps that text as the
 * derived table tempTable, appends a raw WHERE clause and an ORDER BY that always leads with the
 * scene's rowIndex, and runs it through the inherited Query or ListByPager. SetDefaultScene and
 * GetCount work on the table directly, and GetSceneImageList goes through a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using System.Text;

namespace BraveRel.DAL
{
    /// <summary>
    /// 图片信息表
    /// </summary>
    public class AttachmentOtherDataDal : AttachmentOtherData
    {
        /// <summary>
        /// Set only by the dbName constructor and handed to SceneDal and BaseDal, so those query
        /// the same database as this instance; the parameterless constructor leaves it at its
        /// initial value.
        /// </summary>
        string _dbName = "";
        public AttachmentOtherDataDal()
        {
        }

        public AttachmentOtherDataDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 获取最大的排序字段OrderIndex_处理数据库SQL注入
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Delegates to the inherited GetIntMax with this table and the OrderIndex column; the
            // wheres text is passed through as given.
            return GetIntMax("AttachmentOtherData", "OrderIndex", wheres);
        }

        /// <summary>
        /// 设置为默认场景
        /// </summary>
        /// <param name="id"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool SetDefaultScene(long id, Guid quarazoDataId)
        {
            StringBuilder strSql = new StringBuilder();
            // The batch runs in order. It first clears IsDefault on every category-18 row of the
            // same ManufacturersId whose ItemId is not Guid.Empty, then sets it on the chosen row.
            // The second statement has no category or owner filter, so id alone picks the row.
            // Swapped, the first statement could clear the flag just set whenever that row matches
            // its filter.
            strSql.Append(@"
        UPDATE AttachmentOtherData SET IsDefault = 0 WHERE ManufacturersId = @quarazoDataId AND ItemId !=@itemId AND Category = @category
        UPDATE AttachmentOtherData SET IsDefault = 1 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt),
                    new SqlParameter("@quarazoDataId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@itemId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@category", SqlDbType.Int)};
            parameters[0].Value = id;
            parameters[1].Value = quarazoDataId;
            parameters[2].Value = Guid.Empty;//场景默认图片ItemId为0
            parameters[3].Value = 18;//场景"制造商"没有上传场景图片 而是把"第三方"图片设置为默认图片显示在个性化系统架构页面
            int iResult = ExecuteSql(strSql.ToString(), parameters);
            // Any positive count from ExecuteSql is reported as success.
            return iResult > 0 ? true : false;
        }

        /// <summary>
        /// 获取全场景所有图片列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public System.Data.DataTable GetALLSortList(string strWhere, string orderBy, int pageSize, int pageIndex, out int count)
        {
            // Guid.Empty is forwarded as itemId to GetSortSQL and on to SceneDal.GetSortSQL, which
            // decides how that value scopes the scene query.
            return GetSortList(Guid.Empty, strWhere, orderBy, pageSize, pageIndex, out count);
        }

        /// <summary>
        /// 获取全场景所有图片列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetALLSortList(string strWhere, string orderBy)
        {
            // Same hand-off of Guid.Empty as the paged overload, without paging.
            return GetSortList(Guid.Empty, strWhere, orderBy);
        }

        /// <summary>
        /// 获取指定场景下的所有图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetSortList(Guid itemId, string strWhere, string orderBy)
        {
            StringBuilder strSql = new StringBuilder();
            // The joined attachment-scene query becomes the derived table tempTable, so strWhere
            // and orderBy must name its output columns (Id, SaveName, Category, rowIndex, Name and
            // so on) without the a. or s. prefixes.
            strSql.AppendFormat("SELECT *  FROM  ( {0} ) as tempTable", GetSortSQL(itemId));
            // strWhere and orderBy must not be null, since Trim is called on them; a blank value
            // just drops its clause.
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(orderBy.Trim()))
            {
                // rowIndex always sorts first and the caller's fields only break ties; for example
                // orderBy "OrderIndex desc" gives "ORDER BY rowIndex, OrderIndex desc".
                strSql.Append(" ORDER BY rowIndex, " + orderBy);
            }
            else
            {
                strSql.Append(" ORDER BY rowIndex ");
            }
            return Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取指定场景下的所有图片列表（降序）
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetSortListDescending(Guid itemId, string strWhere, string orderBy)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT *  FROM  ( {0} ) as tempTable", GetSortSQL(itemId));
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(orderBy.Trim()))
            {
                // Only rowIndex is reversed; the caller's fields keep whatever direction they
                // carry, so "OrderIndex" still sorts ascending within each rowIndex.
                strSql.Append(" ORDER BY rowIndex desc, " + orderBy);
            }
            else
            {
                strSql.Append(" ORDER BY rowIndex desc");
            }
            return Query(strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取指定场景下的图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSortList(Guid itemId, string strWhere, string orderBy, int pageSize, int pageIndex, out int count)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("SELECT *  FROM  ( {0} ) as tempTable", GetSortSQL(itemId));
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                if (!string.IsNullOrEmpty(orderBy.Trim()))
                {
                    // The ORDER BY text is handed to ListByPager rather than appended to the
                    // query, with rowIndex leading as in the unpaged overload.
                    orderBy = "rowIndex, " + orderBy;
                }
                else
                {
                    orderBy = "rowIndex";
                }

                return this.ListByPager(strSql.ToString(), pageSize, pageIndex, "*", orderBy, out count);
            }
            catch (Exception ex)
            {
                // Any failure, including a null strWhere or orderBy, goes to ExceptionHandler and
                // ends in a null table with count 0, so callers must check for null.
                ExceptionHandler.HandleException(ex);
                count = 0;
                return null;
            }
        }

        /// <summary>
        /// 图片排序的SQL
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetSortSQL(Guid itemId)
        {
            // A new SceneDal on _dbName is created and stored in the sceneDal field on every call.
            sceneDal = new SceneDal(_dbName);
            string strSceneSortSql = sceneDal.GetSortSQL(itemId);
            StringBuilder strSql = new StringBuilder();
            // The inner join keeps only attachments whose ItemId matches a scene row's Id and
            // whose ManufacturersId matches that row's AffiliationId; s.rowIndex and s.Name come
            // from the scene query and feed the outer sort.
            strSql.AppendFormat(@"select 
a.Id, a.SaveName, a.OldName, a.Size, a.Category, a.ItemId, a.OrderIndex, a.ManufacturersId, a.IsDefault,a.CreateTime, s.rowIndex, s.Name 
from AttachmentOtherData as a inner JOIN ({0}) as s on s.Id = a.ItemId and a.ManufacturersId = s.AffiliationId"
                , strSceneSortSql);
            return strSql.ToString();
        }



        /// <summary>
        ///  场景图片列表获取
        /// </summary>
        /// <param name="strWhere">查看条件</param>
        /// <param name="sysStrWhere">排序条件</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="Counts">返回符合条件总数</param>
        /// <returns></returns>
        public DataTable GetSceneImageList(string strWhere, string sysStrWhere, int pageIndex, int pageSize, string orderBy, out int Counts)
        {
            BaseDal baseDal = new BaseDal(_dbName);
            try
            {
                //过滤掉非法字符
                strWhere = BraveRel.Comm.SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Page, page size, both where texts and orderBy go in as values; @Counts is
                // declared for output so the procedure can report the total match count.
                SqlParameter[] parameters = {
					new SqlParameter("@pageIndex", SqlDbType.Int,4),
                    new SqlParameter("@pageSize",SqlDbType.Int,4),
					new SqlParameter("@strWhere", SqlDbType.VarChar,8000),
                    new SqlParameter("@sysStrWhere", SqlDbType.VarChar,8000),
                    new SqlParameter("@orderBy", SqlDbType.NVarChar),
                    new SqlParameter("@Counts",SqlDbType.Int,4)};
                parameters[0].Value = pageIndex;
                parameters[1].Value = pageSize;
                parameters[2].Value = strWhere;
                parameters[3].Value = sysStrWhere;
                parameters[4].Value = orderBy;
                parameters[5].Direction = ParameterDirection.Output;

                // The entry keyed "@Counts" is read back after the call. Its key must match the
                // output parameter's name, or FirstOrDefault returns null, reading value throws,
                // and the catch turns the call into Counts 0.
                List<ResponseKeyvalue> customMessage = new List<ResponseKeyvalue>() { new ResponseKeyvalue() { key = "@Counts" } };

                // Only the first table of the returned DataSet is used.
                DataTable dt = baseDal.RunProcedureOutDataSet("Proc_GetSceneImageList", parameters, customMessage).Tables[0];
                Counts = customMessage.FirstOrDefault(c => c.key == "@Counts").value.ToInt();
                return dt;
            }
          
            catch (Exception ex)
            {
                // On any failure the error goes to ExceptionHandler and the method returns null
                // with Counts 0.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Replaced with a new SceneDal on each GetSortSQL call.
        /// </summary>
        SceneDal sceneDal = null;
        /// <summary>
        /// 添加关联场景筛选是否添加场景是否可用
        /// </summary>
        /// <returns></returns>
        public int GetCount(string strWhere)
        {
            try
            {
                if (string.IsNullOrEmpty(strWhere))
                {
                    // A null or empty condition becomes " 1=1" so the appended " and exists(...)"
                    // still forms a valid WHERE.
                    strWhere = " 1=1";
                }
                // Only attachments whose ItemId exists in Scene are counted, and conditions in
                // strWhere must use the alias a. Example: strWhere "a.Category=18" yields "select
                // count(0) from AttachmentOtherData a where a.Category=18 and exists(...)".
                strWhere += " and exists(select * from Scene where Scene.Id=a.ItemId)";
                return GetSingle("select count(0) from AttachmentOtherData a where " + strWhere).ToInt();
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Failures go to ExceptionHandler and are counted as 0.
                return 0;
            }
        }
      
        /// <summary>
        /// 获取分页部分
        /// </summary>
        /// <returns></returns>
        public DataTable GetPageList(string strWhere, int startIndex, int endIndex, string orderBy)
        {
            StringBuilder strSql = new StringBuilder();

            // Guid.Empty is passed to GetSortSQL as in GetALLSortList, and the result is wrapped
            // as tempTable.
            strSql.Append("select * from (" + this.GetSortSQL(Guid.Empty) + ") as tempTable where ");
            if (string.IsNullOrEmpty(strWhere))
            {
                // Needed because "where " is already appended; a null or empty strWhere would
                // otherwise leave it dangling.
                strWhere = "1=1 ";
            }
            strSql.Append(strWhere);
            // orderBy must not be null, since Trim is called on it.
            if (!string.IsNullOrEmpty(orderBy.Trim()))
            {
                orderBy = "rowIndex, " + orderBy;
            }
            else
            {
                orderBy = "rowIndex";
            }
            // startIndex is the number of rows skipped and endIndex the number returned, not a
            // last row: startIndex 20 with endIndex 10 returns rows 21 to 30. OFFSET/FETCH
            // requires an ORDER BY, which rowIndex always supplies.
            strSql.Append(string.Format(" order by {0} offset {1} rows fetch next  {2} rows only", orderBy, startIndex, endIndex));
            return Query(strSql.ToString()).Tables[0];
        }
    }
}
