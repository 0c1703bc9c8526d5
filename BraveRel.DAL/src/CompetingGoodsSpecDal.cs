/*
 * Data access for competing-goods specifications and their custom data rows. Reads go through a
 * view, or through a paged derived table that joins each spec to its category, with
 * caller-supplied filter and order text appended to the SQL. Two write paths open their own
 * connection and transaction. One swaps the OrderIndex of two rows of the same kind; the other
 * saves a spec and copies its CategoryId onto rows whose Parent is that spec. Errors are passed to
 * ExceptionHandler and reported as false or null.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class CompetingGoodsSpecDal : CompetingGoodsSpec
    {
        #region 数据库对象+构造函数
        /// <summary>
        /// 字段、属性对象
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Created inside ModifiySort only when sorting custom data rows, using the stored database
        /// name.
        /// </summary>
        CompetingGoodsSpecData specCustomDataDal;
        public CompetingGoodsSpecDal()
        {
        }
        /// <summary>
        /// Keeps dbkey in _dbName so that helpers created later, such as CompetingGoodsSpecData,
        /// point at the same database.
        /// </summary>
        public CompetingGoodsSpecDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }
        #endregion

        /// <summary>
        /// Delegates to GetIntMax over CompetingGoodsSpec.OrderIndex; wheres is the filter text
        /// that limits which rows are considered.
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("CompetingGoodsSpec", "OrderIndex", wheres);
        }

        /// <summary>
        /// 从试图中获得竞品规格列表
        /// </summary>
        /// <param name="strWhere"> 查询范围 </param>
        /// <param name="strOrder"> 排序 </param>
        /// <returns></returns>
        public DataTable GetListFromView(string strWhere, string strOrder)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM View_CompetingGoodsSpecData");
                // Null or empty filter and order text are skipped, so GetListFromView("", "")
                // returns every view row in no specified order.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                if (!string.IsNullOrEmpty(strOrder))
                {
                    strSql.Append(" Order By " + strOrder);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Swaps the OrderIndex of two rows. datatype "1" selects CompetingGoodsSpec rows and "2"
        /// selects CompetingGoodsSpecData rows; any other value changes nothing and returns false.
        /// Both rows are read with GetModel outside the transaction, and a missing row also yields
        /// false.
        /// </summary>
        public bool ModifiySort(long id, long otherId, string datatype, bool isAsc)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();

                // Leaving this block without Commit, as with an unknown datatype or a missing row,
                // disposes the transaction and nothing is written.
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        int temp = 0;
                        if (datatype == "1")
                        {
                            //竞品规格
                            BraveRel.Model.CompetingGoodsSpec model = GetModel(id);
                            BraveRel.Model.CompetingGoodsSpec otherModel = GetModel(otherId);
                            if (model != null && otherModel != null)
                            {
                                temp = model.OrderIndex;
                                model.OrderIndex = otherModel.OrderIndex;
                                otherModel.OrderIndex = temp;
                                // If both rows held the same index, the swap changes nothing, so
                                // the moved row is nudged. With both at 5 and isAsc true, model
                                // becomes 4 and otherModel stays 5; with isAsc false, model
                                // becomes 6.
                                if (model.OrderIndex == otherModel.OrderIndex)
                                {
                                    if (isAsc)
                                    {
                                        model.OrderIndex = model.OrderIndex - 1;
                                    }
                                    else
                                    {
                                        model.OrderIndex = model.OrderIndex + 1;
                                    }
                                }

                                #region 更新
                                // Both updates share the transaction, so a failure on the second
                                // rolls back the first and the pair is never left half swapped.
                                if (!Update(model, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }

                                if (!Update(otherModel, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                                #endregion

                                tran.Commit();
                                result = true;
                            }
                        }
                        else if (datatype == "2")
                        {
                            //规格属性
                            specCustomDataDal = new CompetingGoodsSpecData(_dbName);
                            // Same swap-and-nudge rules as the spec branch, applied to custom data
                            // rows through specCustomDataDal with the same transaction.
                            BraveRel.Model.CompetingGoodsSpecData model = specCustomDataDal.GetModel(id);
                            BraveRel.Model.CompetingGoodsSpecData otherModel = specCustomDataDal.GetModel(otherId);
                            if (model != null && otherModel != null)
                            {
                                temp = model.OrderIndex;
                                model.OrderIndex = otherModel.OrderIndex;
                                otherModel.OrderIndex = temp;
                                if (model.OrderIndex == otherModel.OrderIndex)
                                {
                                    if (isAsc)
                                    {
                                        model.OrderIndex = model.OrderIndex - 1;
                                    }
                                    else
                                    {
                                        model.OrderIndex = model.OrderIndex + 1;
                                    }
                                }

                                #region 更新
                                if (!specCustomDataDal.Update(model, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }

                                if (!specCustomDataDal.Update(otherModel, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                                #endregion

                                tran.Commit();
                                result = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Saves a spec and, in the same transaction, sets CategoryId on every CompetingGoodsSpec
        /// row whose Parent is this spec's Id. For example, saving spec 10 with CategoryId 3 sets
        /// CategoryId 3 on all rows with Parent 10.
        /// </summary>
        public bool SaveSpecAndUpdateValue(BraveRel.Model.CompetingGoodsSpec model)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        if (!Update(model, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        // The values are formatted straight into the statement text. Only a
                        // negative count is a failure, so a spec with no children still commits.
                        if (ExecuteSqlTran(tran, string.Format("update CompetingGoodsSpec set CategoryId={0} where Parent={1} ", model.CategoryId, model.Id), new SqlParameter[0]) < 0)
                        {
                            tran.Rollback();
                            return false;
                        }
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Wraps the join in parentheses with alias t so GetListByPager can treat it as a table.
        /// strWhere and orderBy therefore refer to t's columns, including CategoryName,
        /// CategoryOrderIndex and CategoryLevelNum.
        /// </summary>
        public DataTable GetPageList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            StringBuilder strTab = new StringBuilder();
            strTab.Append("(");
            // The left join keeps specs without a matching category; their Category columns come
            // back as null.
            strTab.Append("select cg.*,cate.Name as [CategoryName],cate.OrderIndex as [CategoryOrderIndex],cate.LevelNum as [CategoryLevelNum] from CompetingGoodsSpec cg left join CompetingGoodsCategoryData cate on cg.CategoryId = cate.Id");
            strTab.Append(")t");
            return GetListByPager(strTab.ToString(), "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
    }
}
