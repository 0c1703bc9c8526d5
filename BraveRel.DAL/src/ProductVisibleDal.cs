/*
 * Manages product visibility rows, which tie a manufacturer's item to levels, areas or customers,
 * each with a visibility type. Reads go to the View_ProductVisible view, the ProductVisible table,
 * and the SQL functions fun_getVisibleData and fun_isProductVisible. The public Insert compares
 * the requested rows (visibleList) with the rows already stored for each item, according to
 * operatorType. It collects rows to delete wholesale, rows to delete by key, and rows to add. The
 * private Insert then applies these lists inside either the caller's transaction or one it opens,
 * commits and rolls back itself. Read methods report exceptions and return null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    public class ProductVisibleDal : ProductVisible
    {

        /// <summary>
        /// The database key, handed on to LevelDataDal so that level lookups use the same database.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Recreated on every call to the public Insert; nothing else in this class uses it.
        /// </summary>
        private LevelDataDal levelDal;

        public ProductVisibleDal()
        {
            _dbName = "";
        }
        public ProductVisibleDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 实体类对应视图
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy">为空为默认按Id升序排序</param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_ProductVisible ");
                // A null strWhere or orderBy throws inside the try, so the method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + orderBy);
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
        /// 获取分页数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy">为空为默认按Id升序排序</param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, the total count and the handling of an empty orderBy are all left to the
                // inherited GetListByPager, which queries the view.
                return GetListByPager("View_ProductVisible", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned even when the query fails.
                Counts = 0;
                return null;
            }
        }

        #region 修改或保存
        /// <summary>
        /// 保存，修改
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="visibleList">已存在的权限列表</param>
        /// <param name="operatorType">1：修改权限；2：修改权限和产品;3：产品变更可见</param>
        /// <returns></returns>
        public ReturnData Insert(IList<Model.ProductVisible> itemList, IList<Model.ProductVisible> visibleList, int operatorType, SqlTransaction transparam)
        {
            // Starts as a failure; only Result is changed on success, so the failure message stays
            // set either way.
            ReturnData result = new ReturnData { Result = false, Message = "保存经营可见失败" };
            levelDal = new LevelDataDal(_dbName);
            // A null or empty itemList returns the failure result before any database access.
            if (itemList == null || itemList.Count <= 0)
            {
                return result;
            }
            IList<Model.ProductVisible> selList = null; //已存在的某项的权限
            IList<Model.ProductVisible> newsList = null;//新状态的某项权限
            IList<Model.ProductVisible> addList = new List<Model.ProductVisible>();
            IList<Model.ProductVisible> delList = new List<Model.ProductVisible>();
            IList<Model.ProductVisible> delAllList = new List<Model.ProductVisible>();
            //总店级别
            IList<Model.LevelData> levelList = DataTableHelper.DataTableToList<Model.LevelData>(levelDal.GetList(string.Format("ManufacturersId='{0}' AND Release=1", itemList[0].ManufacturersId)));
            //遍历传入的状态
            foreach (var item in itemList)
            {
                newsList = new List<Model.ProductVisible>();
                if (visibleList != null && visibleList.Count > 0)
                {
                    // Picks the requested rows for this manufacturer and item across all
                    // VisibleType values.
                    newsList = visibleList.Where(p => p.ManufacturersId == item.ManufacturersId
                    && p.ItemId == item.ItemId).ToList();
                }
                newsList = newsList ?? new List<Model.ProductVisible>();
                //查询数据库中原先的权限
                selList = new List<Model.ProductVisible>();
                // Stored rows are loaded only for OnlyEdit, EditVi_EditPro, or
                // VisibleChange_NewPro when the first requested row is region type. In every other
                // case selList stays empty.
                if (operatorType == (int)OperatorVisibleType.ViOp_OnlyEdit ||
                    operatorType == (int)OperatorVisibleType.ViOp_EditVi_EditPro ||
                    (operatorType == (int)OperatorVisibleType.ViOp_VisibleChange_NewPro
                    && newsList.Count > 0 && newsList[0].Type == (int)OperatorType.产品变更_区域))
                {
                    // Reading through the caller's transaction lets the query see changes already
                    // made inside that transaction.
                    if (transparam != null)
                    {
                        selList = DataTableHelper.DataTableToList<Model.ProductVisible>(
                                  GetList(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' AND VisibleType={2}",
                                  item.ManufacturersId, item.ItemId, item.VisibleType), transparam));
                    }
                    else
                    {
                        selList = DataTableHelper.DataTableToList<Model.ProductVisible>(
                        GetList(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' AND VisibleType={2}",
                          item.ManufacturersId, item.ItemId, item.VisibleType)));
                    }
                }
                selList = selList ?? new List<Model.ProductVisible>();
                // For EditVi_EditPro the entire item/VisibleType is queued for deletion through
                // delAllList. The stored rows also go into delList, but the private Insert uses
                // delList only for VisibleChange_NewPro.
                if (operatorType == (int)OperatorVisibleType.ViOp_EditVi_EditPro)
                {
                    //删除之前权限
                    delAllList.Add(new Model.ProductVisible { ManufacturersId = item.ManufacturersId, ItemId = item.ItemId, VisibleType = item.VisibleType });
                    //编辑 查询经营可见的某项权限
                    foreach (var modelVisible in selList)
                    {
                        delList.Add(modelVisible);
                    }
                }
                else if (operatorType == (int)OperatorVisibleType.ViOp_VisibleChange_NewPro)
                {
                    //先设置全部可见，再修改产品可见
                    if (newsList.Count > 0 && newsList[0].Type == (int)OperatorType.产品变更_区域
                        && newsList[0].LevelId == (int)LevelDataProperty.总店)
                    {
                        foreach (var modelVisible in selList)
                        {
                            delList.Add(modelVisible);
                        }
                    }
                    // When the stored first row is region type at head-store level, the stored
                    // rows are queued for deletion. This can duplicate rows queued just above, and
                    // deleting the same row twice is harmless.
                    if (selList.Count > 0 && selList[0].Type == (int)OperatorType.产品变更_区域
                        && selList[0].LevelId == (int)LevelDataProperty.总店)
                    {
                        foreach (var modelVisible in selList)
                        {
                            delList.Add(modelVisible);
                        }

                        // Moving from head-store visibility to specific levels adds a nationwide
                        // region row for each level that is not among the requested rows. Example:
                        // levels A, B and C with a request naming B add rows for A and C.
                        if (newsList.Count > 0 && newsList[0].LevelId != (int)LevelDataProperty.总店)
                        {
                            foreach (var level in levelList)
                            {
                                if (newsList.Count(t => t.LevelId == level.Id) == 0)
                                {
                                    addList.Add(new Model.ProductVisible
                                    {
                                        ManufacturersId = item.ManufacturersId,
                                        ItemId = item.ItemId,
                                        CustomerId = newsList[0].CustomerId,
                                        AreaId = (int)AreaDataProperty.全国,
                                        LevelId = level.Id,
                                        Type = (int)OperatorType.产品变更_区域,
                                        VisibleType = item.VisibleType
                                    });
                                }
                            }
                        }
                    }
                    else
                    {

                        // In every other case each requested row is copied into delList, so the
                        // private Insert deletes it by its level, area or customer key.
                        foreach (var modelVisible in newsList)
                        {
                            delList.Add(
                                new Model.ProductVisible
                                {
                                    ManufacturersId = item.ManufacturersId,
                                    ItemId = item.ItemId,
                                    CustomerId = modelVisible.CustomerId,
                                    AreaId = modelVisible.AreaId,
                                    LevelId = modelVisible.LevelId,
                                    Type = modelVisible.Type,
                                    VisibleType = modelVisible.VisibleType
                                });
                        }
                    }

                }
                //修改权限
                if (operatorType == (int)OperatorVisibleType.ViOp_EditVi_EditPro)
                {
                    //修改权限
                    if (visibleList != null && visibleList.Count > 0)
                    {
                        // Re-adds every requested row matching this item and VisibleType. Because
                        // delAllList wipes these first, the net effect is a full replacement.
                        foreach (var modelVisible in visibleList.Where(p => p.ManufacturersId == item.ManufacturersId && p.ItemId == item.ItemId && p.VisibleType == item.VisibleType))
                        {
                            addList.Add(new Model.ProductVisible
                            {
                                ManufacturersId = item.ManufacturersId,
                                ItemId = item.ItemId,
                                CustomerId = modelVisible.CustomerId,
                                AreaId = modelVisible.AreaId,
                                LevelId = modelVisible.LevelId,
                                Type = modelVisible.Type,
                                VisibleType = modelVisible.VisibleType
                            });
                        }
                    }
                }
                else if (operatorType == (int)OperatorVisibleType.ViOp_OnlyEdit)
                {
                    //新增的权限
                    bool isNew = true;
                    // Both lists are non-null at this point. OnlyEdit only adds rows and never
                    // deletes.
                    if (newsList != null && selList != null)
                    {
                        foreach (Model.ProductVisible modelNew in newsList)
                        {
                            isNew = true;
                            foreach (Model.ProductVisible modelOld in selList)
                            {
                                // A requested row counts as existing if any stored row is
                                // head-store level, or shares its type, VisibleType and key
                                // (LevelId for region, AreaId for area, CustomerId for terminal).
                                // Example: stored region level 2 plus requested region levels 2
                                // and 3 adds only level 3.
                                if (modelOld.LevelId == (int)LevelDataProperty.总店 ||
                               (modelNew.Type == (int)OperatorType.产品变更_区域 && modelOld.Type == (int)OperatorType.产品变更_区域 && modelNew.LevelId == modelOld.LevelId
                                && modelNew.VisibleType == modelOld.VisibleType) ||
                                (modelNew.Type == (int)OperatorType.产品变更_片区 && modelOld.Type == (int)OperatorType.产品变更_片区 && modelNew.AreaId == modelOld.AreaId
                                 && modelNew.VisibleType == modelOld.VisibleType) ||
                                (modelNew.Type == (int)OperatorType.产品变更_终端 && modelOld.Type == (int)OperatorType.产品变更_终端 && modelNew.CustomerId == modelOld.CustomerId
                                && modelNew.VisibleType == modelOld.VisibleType))
                                {
                                    isNew = false;
                                }
                            }

                            if (isNew)
                            {
                                addList.Add(
                                        new Model.ProductVisible
                                        {
                                            ManufacturersId = item.ManufacturersId,
                                            ItemId = item.ItemId,
                                            CustomerId = modelNew.CustomerId,
                                            AreaId = modelNew.AreaId,
                                            LevelId = modelNew.LevelId,
                                            Type = modelNew.Type,
                                            VisibleType = modelNew.VisibleType
                                        });
                            }
                        }
                    }
                }
            }
            // Without a caller transaction, a new connection and transaction are opened and
            // committed only on success. With one, this method neither commits nor rolls back, and
            // that is left to the caller.
            if (transparam == null)
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        if (Insert(delAllList, delList, addList, operatorType, trans))
                        {
                            trans.Commit();
                            result.Result = true;
                        }
                        else
                        {
                            trans.Rollback();
                            result.Result = false;
                            return result;
                        }
                    }
                }
            }
            else
            {
                if (Insert(delAllList, delList, addList, operatorType, transparam))
                {
                    result.Result = true;
                }
                else
                {
                    result.Result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// 新增权限
        /// </summary>
        /// <param name="delAllList"></param>
        /// <param name="delList"></param>
        /// <param name="addList"></param>
        /// <param name="operatorType"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private bool Insert(IList<Model.ProductVisible> delAllList, IList<Model.ProductVisible> delList, IList<Model.ProductVisible> addList, int operatorType, SqlTransaction trans)
        {
            // Applies the queued changes: deletions first, then one batch insert, all on the given
            // transaction. Any exception is reported and turned into false so that the caller
            // rolls back.
            try
            {
                // EditVi_EditPro deletes only through delAllList and VisibleChange_NewPro only
                // through delList; other operator types delete nothing.
                if (operatorType == (int)OperatorVisibleType.ViOp_EditVi_EditPro)
                {
                    if (delAllList != null)
                    {
                        foreach (var item in delAllList)
                        {
                            DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' AND VisibleType={2}",
                             item.ManufacturersId, item.ItemId, item.VisibleType), trans);
                        }
                    }
                }
                else if (operatorType == (int)OperatorVisibleType.ViOp_VisibleChange_NewPro)
                {
                    if (delList != null)
                    {
                        foreach (var item in delList)
                        {
                            // The delete key depends on the row type: LevelId for region, AreaId
                            // for area and CustomerId for terminal. The filter does not include
                            // the Type column, and rows of any other type are skipped.
                            if (item.Type == (int)OperatorType.产品变更_区域)
                            {
                                DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' and [LevelId]='{2}' AND VisibleType={3}",
                                    item.ManufacturersId, item.ItemId, item.LevelId, item.VisibleType), trans);
                            }
                            else if (item.Type == (int)OperatorType.产品变更_片区)
                            {
                                DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' and [AreaId]='{2}' AND VisibleType={3}",
                                    item.ManufacturersId, item.ItemId, item.AreaId, item.VisibleType), trans);
                            }
                            else if (item.Type == (int)OperatorType.产品变更_终端)
                            {
                                DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' and [CustomerId]='{2}' AND VisibleType={3}",
                                    item.ManufacturersId, item.ItemId, item.CustomerId, item.VisibleType), trans);
                            }
                        }
                    }
                }
                //新增
                if (addList != null && addList.Count > 0)
                {
                    foreach (var item in addList)
                    {
                        // Every added row receives a new Id and Release=true before it is
                        // converted to a DataTable and bulk-written to ProductVisible within the
                        // same transaction.
                        item.Id = GetRandomId.CreateModelId();
                        item.Release = true;
                    }
                    DataTable dt = DataTableHelper.ListToDataTable<Model.ProductVisible>(addList);
                    ExecuteSqlBatchTran(dt, "ProductVisible", trans);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取列表（事务）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductVisible ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Runs through QueryTran, so the read takes part in the caller's transaction; a
                // null strWhere or any failure returns null.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 根据基本信息获取可见
        /// </summary>
        /// <param name="quarazoDataId">Guid.Empty</param>
        /// <param name="customerId">Guid.Empty</param>
        /// <returns></returns>
        public DataTable GetVisibleData(Guid quarazoDataId, Guid customerId)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select * ");
                // Both Guids are written into the SQL text as quoted literal arguments of the
                // table-valued function.
                strSql.AppendFormat(" FROM dbo.fun_getVisibleData('{0}','{1}') ", quarazoDataId, customerId);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 检验产品是否对终端可见
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool CheckProductVisible(Guid manuId, Guid customerId, long productId)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.AppendFormat("select dbo.fun_isProductVisible('{0}','{1}',{2}) ", manuId, customerId, productId);
                // Reads the first column of the first row and converts it with
                // Transform.TransBool. A missing row throws and is reported as false.
                return Transform.TransBool(Query(strSql.ToString()).Tables[0].Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
    }
}
