/*
 * Works on the OrderTemplate table through the AttachmentData base helpers Query, ExecuteSql and
 * GetIntMax. Templates are grouped by Category, ManufacturersId and AffiliationId. UpdateSort and
 * SetDefault each send two UPDATE statements in one batch: the first touches the whole group and
 * the second the chosen id, so for that row the second always overrides the first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:[OrderTemplateDal]
    /// </summary>
    public class OrderTemplateDal : AttachmentData
    {
        public OrderTemplateDal()
        { }

        public OrderTemplateDal(string dbName)
            : base(dbName)
        { }

        /// <summary>
        /// 获取指定模板ID的模板名称
        /// </summary>
        /// <param name="id">模板ID</param>
        /// <returns>模板名称</returns>
        public string GetTemplateName(long id)
        {
            // Stays empty when no template has the id, and also when its TemplateName is NULL,
            // since DBNull converts to an empty string.
            string templateName = string.Empty;
            StringBuilder sql = new StringBuilder();
            sql.Append("select TemplateName from OrderTemplate");
            sql.Append(" where Id = @id");

            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8)
            };
            parameters[0].Value = id;

            DataSet ds = Query(sql.ToString(), parameters);

            if (ds.Tables != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
            {
                templateName = ds.Tables[0].Rows[0][0].ToString();
            }

            return templateName;
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        public bool UpdateSort(long id, int category, Guid mid, Guid affiliationId)
        {
            StringBuilder strSql = new StringBuilder();
            // Bumps every template in the group by one, then gives the chosen one 0. With A=0,
            // B=1, C=2 and C chosen, the first statement gives 1, 2, 3 and the second sets C to 0,
            // leaving C=0, A=1, B=2. Swapping the two statements would leave C at 1.
            strSql.Append(@"
            UPDATE OrderTemplate SET SortNumber = SortNumber + 1 WHERE Category = @category AND ManufacturersId = @mid AND AffiliationId = @affiliationId
            UPDATE OrderTemplate SET SortNumber = 0 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt),
                    new SqlParameter("@category", SqlDbType.Int),
                    new SqlParameter("@mid", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@affiliationId", SqlDbType.UniqueIdentifier)
            };
            parameters[0].Value = id;
            parameters[1].Value = category;
            parameters[2].Value = mid;
            parameters[3].Value = affiliationId;
            // ExecuteSql's count covers both statements, so the result is true whenever the group
            // had rows, even if id matched nothing.
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 置顶设为默认排序
        /// </summary>
        public bool SetDefault(long id, int category, Guid mid, Guid affiliationId)
        {
            StringBuilder strSql = new StringBuilder();
            // Clears IsDefault across the group, then sets it on id alone, so at most one template
            // in the group stays default when id belongs to it. The result follows the same rule
            // as UpdateSort: true if either statement touched a row.
            strSql.Append(@"
            UPDATE OrderTemplate SET IsDefault = 0 WHERE Category = @category AND ManufacturersId = @mid AND AffiliationId = @affiliationId
            UPDATE OrderTemplate SET IsDefault = 1 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt),
                    new SqlParameter("@category", SqlDbType.Int),
                    new SqlParameter("@mid", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@affiliationId", SqlDbType.UniqueIdentifier)
            };
            parameters[0].Value = id;
            parameters[1].Value = category;
            parameters[2].Value = mid;
            parameters[3].Value = affiliationId;
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 获取最大排序号
        /// </summary>
        public int GetSortNumberMax(string wheres)
        {
            // The filter text is passed as given to the inherited GetIntMax over
            // OrderTemplate.SortNumber.
            return GetIntMax("OrderTemplate", "SortNumber", wheres);
        }
    }
}
