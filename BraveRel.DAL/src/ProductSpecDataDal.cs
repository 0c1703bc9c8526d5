/*
 * Reads and writes product specification rows: it inserts spec names and values, reads joined spec
 * rows from the View_ProductSpec views, reorders specs, looks up value ids and checks whether a
 * name/value combination is already used. The view readers build SQL text from caller-supplied
 * clauses and turn the first result table into model objects through GetDataList or
 * DataTableHelper. The write methods open their own connection and transaction and create the
 * ProductSpecName and ProductSpecValue helpers with the same database name, so every insert or
 * update commits or rolls back together. DeleteUselessSpec instead runs inside a transaction the
 * caller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    /// <summary>
	/// 数据访问类:ProductSpecData
	/// </summary>
    public class ProductSpecDataDal : ProductSpecData
    {
        #region constructor
        /// <summary>
        /// Leaves _dbName empty; the helper objects created later in this class are built with this
        /// same empty name.
        /// </summary>
        public ProductSpecDataDal():base()
        {
            _dbName = "";
        }

        /// <summary>
        /// Keeps the database name so the helper objects created in later calls point at the same
        /// database as this instance.
        /// </summary>
        public ProductSpecDataDal(string dbname):base(dbname)
        {
            _dbName = dbname;
        }
        #endregion

        #region fields
        private string _dbName;
        /// <summary>
        /// These helper fields are reassigned at the start of each method that uses them, so no
        /// state carries over between calls.
        /// </summary>
        private ProductDataDal productDal;
        private ProductSpecName specNameDal;
        private ProductSpecValue specValueDal;
        #endregion

        /// <summary>
        /// 添加规格参数和规格参数值
        /// </summary>
        /// <param name="specNameList">规格参数</param>
        /// <param name="specValueList">规格参数值</param>
        /// <returns></returns>
        public bool AddNameAndValue(List<Model.ProductSpecName> specNameList, List<BraveRel.Model.ProductSpecValue> specValueList)
        {
            // Both helpers get this instance's database name; their Add calls then run on the
            // transaction opened below rather than on their own connections.
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            bool ret = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    // All names are inserted before any value, and every row shares one
                    // transaction. Any exception, including a null list, rolls back the rows
                    // already added and the method returns false. Two empty lists commit nothing
                    // and return true.
                    try
                    {
                        //添加规格参数
                        for (int i = 0; i < specNameList.Count(); i++)
                        {
                            specNameDal.Add(specNameList[i], tran);
                        }

                        //添加规格参数值
                        for (int i = 0; i < specValueList.Count(); i++)
                        {
                            specValueDal.Add(specValueList[i], tran);
                        }

                        tran.Commit();
                        ret = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 根据条件和排序用View读取列表
        /// </summary>
        /// <param name="wheres">where子句</param>
        /// <param name="orderBy">orderBy子句</param>
        /// <returns></returns>
        public List<Model.ProductSpecData> GetListFromView(string wheres, string orderBy)
        {
            // The caller supplies wheres and orderBy as raw SQL text. An empty wheres or a blank
            // orderBy leaves out that clause.
            StringBuilder strSql = new StringBuilder("SELECT * FROM [View_ProductSpec]");
            if (!string.IsNullOrEmpty(wheres))
            {
                strSql.AppendFormat(" WHERE {0}", wheres);
            }
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                strSql.AppendFormat(" Order By {0}", orderBy);
            }
            DataSet ds = Query(strSql.ToString());
            // GetDataList needs the view to return every column that it reads without a Contains
            // check.
            return GetDataList(ds);
        }
        /// <summary>
        /// 根据条件和排序用View读取列表
        /// </summary>
        /// <param name="wheres">where子句</param>
        /// <param name="orderBy">orderBy子句</param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductSpecData> GetListFromView(string fields, string wheres, string orderBy)
        {
            IList<Model.ProductSpecData> list = new List<Model.ProductSpecData>();
            // An empty fields value selects all columns. Otherwise the list must name columns that
            // DataTableHelper can map onto ProductSpecData.
            StringBuilder strSql = new StringBuilder("SELECT " + (string.IsNullOrEmpty(fields) ? " * " : fields) + " FROM [View_ProductSpec]");
            if (!string.IsNullOrEmpty(wheres))
            {
                strSql.AppendFormat(" WHERE {0}", wheres);
            }
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                strSql.AppendFormat(" Order By {0}", orderBy);
            }
            DataSet ds = Query(strSql.ToString());
            // Returns an empty list, not null, when the query yields no rows.
            if (ds != null && ds.Tables != null)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    list = DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecData>(dt);
                }
            }
            return list;
        }
        /// <summary>
        /// 根据条件和排序用View读取列表(分多表查询)
        /// </summary>
        /// <param name="wheres">where子句</param>
        /// <param name="orderBy">orderBy子句</param>
        /// <returns></returns>
        public List<Model.ProductSpecData> GetListMultFromView(string wheres, string orderBy)
        {
            // The constant columns, such as '' as CreateTime and 0 as OrderIndex, give this view
            // the same shape that GetDataList expects. An empty CreateTime is then skipped by its
            // empty-string check, so the default value stays.
            StringBuilder strSql = new StringBuilder("SELECT [ProductId] ,[Release] ,[AffiliationId] ,[SpecName]  ,[specNameId] ,[NameOrderIndex],[SpecValue] ,[specValueId] ,[ValueOrderIndex] ,[IsPutaway] , '' as [ProductCode] , '' as [Barcode] , 0 as [OrderIndex] , '' as [CreateTime] , '' as [ImgName]  , '' as [ModelNum] FROM [View_ProductSpec_MultiLevel]");
            if (!string.IsNullOrEmpty(wheres))
            {
                strSql.AppendFormat(" WHERE {0}", wheres);
            }
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                strSql.AppendFormat(" Order By {0}", orderBy);
            }
            DataSet ds = Query(strSql.ToString());
            return GetDataList(ds);
        }
        /// <summary>
        /// 将DataSet转换为List
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<Model.ProductSpecData> GetDataList(DataSet ds)
        {
            List<Model.ProductSpecData> list = new List<Model.ProductSpecData>();
            // Reads only the first table. Columns read without a Contains check (ProductId,
            // AffiliationId, SpecName, SpecNameId, NameOrderIndex, SpecValue, SpecValueId,
            // ValueOrderIndex, IsPutaway, CreateTime) must exist, or the row indexer throws.
            // DataTable name lookup falls back to a case-insensitive match, so a column named
            // specNameId in the view still resolves for SpecNameId.
            if (ds.Tables != null)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Model.ProductSpecData psdData = new Model.ProductSpecData();
                        // A DBNull cell gives an empty string from ToString, so numeric properties
                        // keep their defaults for null database values.
                        if (!string.IsNullOrEmpty(dt.Rows[i]["ProductId"].ToString()))
                        {
                            psdData.ProductId = long.Parse(dt.Rows[i]["ProductId"].ToString());
                        }
                        if (dt.Columns.Contains("Release") && dt.Rows[i]["Release"].ToString() != "")
                        {
                            // Either "1" or "true" in any letter case sets Release to true, and
                            // any other non-empty text sets it to false. For example, a bit column
                            // read as "True" becomes true.
                            if ((dt.Rows[i]["Release"].ToString() == "1") || (dt.Rows[i]["Release"].ToString().ToLower() == "true"))
                            {
                                psdData.Release = true;
                            }
                            else
                            {
                                psdData.Release = false;
                            }
                        }
                        psdData.AffiliationId = dt.Rows[i]["AffiliationId"].ToString();
                        psdData.SpecName = dt.Rows[i]["SpecName"].ToString();

                        if (!string.IsNullOrEmpty(dt.Rows[i]["SpecNameId"].ToString()))
                        {
                            psdData.SpecNameId = long.Parse(dt.Rows[i]["SpecNameId"].ToString());
                        }
                        if (!string.IsNullOrEmpty(dt.Rows[i]["NameOrderIndex"].ToString()))
                        {
                            psdData.NameOrderIndex = int.Parse(dt.Rows[i]["NameOrderIndex"].ToString());
                        }
                        psdData.SpecValue = dt.Rows[i]["SpecValue"].ToString();
                        if (!string.IsNullOrEmpty(dt.Rows[i]["SpecValueId"].ToString()))
                        {
                            psdData.SpecValueId = long.Parse(dt.Rows[i]["SpecValueId"].ToString());
                        }
                        if (!string.IsNullOrEmpty(dt.Rows[i]["ValueOrderIndex"].ToString()))
                        {
                            psdData.ValueOrderIndex = int.Parse(dt.Rows[i]["ValueOrderIndex"].ToString());
                        }
                        if (!string.IsNullOrEmpty(dt.Rows[i]["IsPutaway"].ToString()))
                        {
                            // bool.Parse accepts only true/false text, which is what a bit
                            // column's ToString yields.
                            psdData.IsPutaway = bool.Parse(dt.Rows[i]["IsPutaway"].ToString());
                        }
                        if (!string.IsNullOrEmpty(dt.Rows[i]["CreateTime"].ToString()))
                        {
                            psdData.CreateTime = DateTime.Parse(dt.Rows[i]["CreateTime"].ToString());
                        }
                        // The optional columns below are copied only when the result set carries
                        // them, so the same mapper serves views with different column sets.
                        if (dt.Columns.Contains("ProductCode"))
                        {
                            psdData.ProductCode = dt.Rows[i]["ProductCode"].ToString();
                        }
                        if (dt.Columns.Contains("ModelNum"))
                        {
                            psdData.ModelNum = dt.Rows[i]["ModelNum"].ToString();
                        }
                        if (dt.Columns.Contains("Barcode"))
                        {
                            psdData.Barcode = dt.Rows[i]["Barcode"].ToString();
                        }
                        if (dt.Columns.Contains("IsAllowCustom"))
                        {
                            psdData.IsAllowCustom = BraveRel.Comm.Transform.TransBool(dt.Rows[i]["IsAllowCustom"].ToString());
                        }
                        if (dt.Columns.Contains("CustomSpecId"))
                        {
                            psdData.CustomSpecId = dt.Rows[i]["CustomSpecId"].ToString();
                        }
                        if (dt.Columns.Contains("MinCustomPrice"))
                        {
                            psdData.MinCustomPrice = BraveRel.Comm.Transform.TransDecimal(dt.Rows[i]["MinCustomPrice"].ToString());
                        }
                        if (dt.Columns.Contains("MaxCustomPrice"))
                        {
                            psdData.MaxCustomPrice = BraveRel.Comm.Transform.TransDecimal(dt.Rows[i]["MaxCustomPrice"].ToString());
                        }
                        if (dt.Columns.Contains("IsCustom"))
                        {
                            psdData.IsCustom = BraveRel.Comm.Transform.TransBool(dt.Rows[i]["IsCustom"].ToString());
                        }
                        list.Add(psdData);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 更新规格排序
        /// </summary>
        /// <param name="arrNameId">规格参数ID数组</param>
        /// <param name="arrNameIndex">规格参数排序数组</param>
        /// <param name="arrValueId">规格参数值ID数组</param>
        /// <param name="arrValueIndex">规格参数值排序数组</param>
        /// <returns></returns>
        public bool UpdateSpecSort(string[] arrNameId, string[] arrNameIndex, string[] arrValueId, string[] arrValueIndex)
        {
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            bool ret = false;
            // A newly constructed connection is always Closed, so this check always opens it.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    // The arrays are paired by position, so each index array must be at least as
                    // long as its id array. A shorter array or a non-numeric entry throws here,
                    // and the whole reorder is rolled back and false returned.
                    try
                    {
                        for (int i = 0; i < arrNameId.Count(); i++)
                        {
                            long nameId = long.Parse(arrNameId[i]);
                            int nameIndex = int.Parse(arrNameIndex[i]);
                            // Each order is written twice: to the spec name's own OrderIndex and
                            // to the copied NameOrderIndex in this class's table, so both stay in
                            // step. For example, arrNameId ["5"] with arrNameIndex ["2"] sets
                            // OrderIndex=2 where Id=5 and NameOrderIndex=2 where SpecNameId=5.
                            // Parsing to long and int first means only numeric text is
                            // concatenated into the SQL.
                            specNameDal.Update("OrderIndex=" + nameIndex, "Id=" + nameId, tran);
                            Update("NameOrderIndex=" + nameIndex, "SpecNameId=" + nameId, tran);
                        }
                        for (int i = 0; i < arrValueId.Count(); i++)
                        {
                            long valueId = long.Parse(arrValueId[i]);
                            int valueIndex = int.Parse(arrValueIndex[i]);
                            // Same two-table update for value orders, keyed by SpecValueId.
                            specValueDal.Update("OrderIndex=" + valueIndex, "Id=" + valueId, tran);
                            Update("ValueOrderIndex=" + valueIndex, "SpecValueId=" + valueId, tran);
                        }
                        tran.Commit();
                        ret = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 得到最大值valueOrderIndex
        /// </summary>
        /// <returns></returns>
        public Int32 GetValueOrderIndexMax(string where)
        {
            // The where text is passed through unchanged to GetIntMax over the valueOrderIndex
            // column of View_ProductSpec.
            return GetIntMax("View_ProductSpec", "valueOrderIndex", where);
        }

        /// <summary>
        /// 根据specNameId和specValue得到valueId,用于添加产品页
        /// </summary>
        /// <param name="specNameId"></param>
        /// <param name="specValue"></param>
        /// <returns></returns>
        public Int64 GetValueIdForAddSpec(string specNameId, string specValue)
        {
            // Single quotes in specValue are doubled, so O'Neil becomes O''Neil, and the N prefix
            // keeps the literal Unicode. A null specValue is treated as an empty string.
            string strSql = string.Format("SELECT [specValueId] FROM View_ProductSpec WHERE [specNameId]={0} AND [specValue]=N'{1}'", Transform.TransInt64(specNameId), (specValue ?? "").Replace("'", "''"));
            DataSet ds = Query(strSql);
            // Only the first matching row is used. A return of 0 means no value with that name id
            // and text exists.
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                return Transform.TransInt64(ds.Tables[0].Rows[0]["specValueId"].ToString());
            }
            return 0;
        }
        /// <summary>
        /// 检查组合是否已存在组合的语句
        /// </summary>
        /// <param name="groupList"></param>
        /// <param name="affiliationId"></param>
        /// <returns></returns>
        public bool CheckSpecForAddSpec(List<NameValueGroup> groupList, string affiliationId)
        {
            productDal = new ProductDataDal(_dbName);
            StringBuilder strSpecWhere = new StringBuilder();
            // Builds a filter of the form [AffiliationId]='A1' AND( ([specNameId]=3 AND
            // [specValue]='Red') OR ([specNameId]=4 AND [specValue]='L') ), with OR only between
            // groups. An empty groupList leaves just the affiliation filter.
            strSpecWhere.AppendFormat("[AffiliationId]='{0}'", (affiliationId ?? "").Replace("'", "''"));
            if (groupList.Count() > 0)
            {
                strSpecWhere.Append(" AND( ");
            }
            for (int i = 0; i < groupList.Count(); i++)
            {
                strSpecWhere.AppendFormat("([specNameId]={0} AND [specValue]='{1}')", Transform.TransInt64(Convert.ToString(groupList[i].Name)), Convert.ToString(groupList[i].Value).Replace("'", "''"));
                if (i < groupList.Count() - 1)
                {
                    strSpecWhere.Append(" OR ");
                }
            }
            if (groupList.Count() > 0)
            {
                strSpecWhere.Append(" )");
            }
            // The group count goes to GetSpecProductId together with the OR filter built above.
            DataTable dt = productDal.GetSpecProductId(strSpecWhere.ToString(), groupList.Count(), false);
            // Returns true only when a table comes back with no rows. A null table gives false.
            if (dt != null && dt.Rows.Count == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除没有使用的规格参数和规格参数值
        /// </summary>
        /// <param name="affiliationid">机构id</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public bool DeleteUselessSpec(string affiliationid, SqlTransaction tran)
        {
            // Runs on the caller's transaction and never commits or rolls back itself. On failure
            // it logs the error and returns false, and the caller decides what to do with tran.
            try
            {
                SqlParameter[] prams = {
                                    new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50) 
                                };
                prams[0].Value = affiliationid;
                RunProcedureOutDataSet(tran, "Proc_ProductSpecData_DeleteUselessSpec", prams);
                return true;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

    }
}
