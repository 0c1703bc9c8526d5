/*
 * Maintains ProductPermissionOther rows, each tied to a manufacturer and item and scoped by Type:
 * 1 by LevelId, 2 by AreaId, 3 by CustomerId. For each selected product, the public single Insert
 * builds three work lists according to operatorType: products to clear, targeted deletes, and new
 * rows. The private Insert then applies them inside one transaction, either its own or the
 * caller's. The batch Insert opens one transaction and runs the single Insert twice: first as
 * operatorType 3 for removed entries, then as operatorType 1 for appended ones, rolling back if
 * either step fails. GetList with a transaction lets the lookup of existing rows read inside the
 * same transaction that writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ProductPermissionOtherDal : ProductPermissionOther
    {
        /// <summary>
        /// Keeps the key passed to the base constructor; the parameterless constructor sets it to
        /// an empty string.
        /// </summary>
        private string _dbName;
        public ProductPermissionOtherDal()
        { _dbName = ""; }
        public ProductPermissionOtherDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        #region  扩展方法

        /// <summary>
        /// 总表视图查询
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages over the View_ProductPermissionOther view with all columns, using the
                // inherited pager. Failures return null with Counts 0.
                return this.GetListByPager("View_ProductPermissionOther", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion

        #region  事物

        /// <summary>
        /// 保存单个 
        /// </summary>
        /// <param name="manufproList">选中的商品</param>
        /// <param name="propermList">经营范围</param>
        /// <param name="permissionType">经营范围的权限类型</param>
        /// <param name="operatorType">操作类型（1：新增，2：覆盖, 3:新增权限）</param>
        public ReturnData Insert(IList<Model.ProductPermissionOther> manufproList, IList<Model.ProductPermissionOther> propermList
            , int permissionType, int operatorType, SqlTransaction transparam)
        {
            // Only Result is changed later and Message keeps this failure text, so callers should
            // check Result.
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败" };


            // A null or empty selection returns the failure result at once, without touching the
            // database.
            if (manufproList == null || manufproList.Count <= 0)
            {
                return result;
            }

            // Reset for each product: olpermList holds rows already stored for the product, and
            // existednewpermList holds the incoming entries that target it.
            IList<Model.ProductPermissionOther> olpermList = null;
            IList<Model.ProductPermissionOther> existednewpermList = null;

            // These lists collect work across all products: delpermList holds targeted deletes,
            // addnewpermList holds rows to insert, and delpropermList holds products whose rows
            // are all cleared.
            IList<Model.ProductPermissionOther> delpermList = new List<Model.ProductPermissionOther>();
            IList<Model.ProductPermissionOther> addnewpermList = new List<Model.ProductPermissionOther>();//经营屏蔽数据集


            IList<Model.ProductPermissionOther> delpropermList = new List<Model.ProductPermissionOther>();

            foreach (Model.ProductPermissionOther properm in manufproList)
            {
                existednewpermList = new List<Model.ProductPermissionOther>();
                if (propermList != null && propermList.Count > 0)
                {
                    // Incoming entries are matched by manufacturer and item only. PermissionType
                    // is not filtered here, but the operatorType 1 comparison below does compare
                    // it.
                    existednewpermList = propermList.Where(p=>p.ManufacturersId == properm.ManufacturersId && p.ItemId==properm.ItemId).ToList();
                }
                existednewpermList = existednewpermList ?? new List<Model.ProductPermissionOther>();

                olpermList = new List<Model.ProductPermissionOther>();

                // Only operatorType 1 and 2 read stored rows. operatorType 3 works purely from the
                // incoming entries.
                if (operatorType == 1 || operatorType == 2)
                {
                    //获取物理表存在的数据
                    if (transparam != null)
                    {
                        // Reading through the passed transaction means the batch Insert's
                        // operatorType 1 pass sees the rows its earlier operatorType 3 pass
                        // deleted.
                        olpermList = DataTableHelper.DataTableToList<Model.ProductPermissionOther>(
                this.GetList(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' AND PermissionType={2}", properm.ManufacturersId, properm.ItemId, permissionType), transparam));
                    }
                    else
                    {
                        olpermList = DataTableHelper.DataTableToList<Model.ProductPermissionOther>(
               this.GetList(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' AND PermissionType={2}", properm.ManufacturersId, properm.ItemId, permissionType)));
                    }
                }
                // GetList returns null on failure, so this keeps the loops below working on an
                // empty list.
                olpermList = olpermList ?? new List<Model.ProductPermissionOther>();

                // For operatorType 2, the product is queued so that all its rows of this
                // permissionType are deleted before new rows go in.
                if (operatorType == 2)
                {

                    //保存正在操作的主体
                    delpropermList.Add(
                        new Model.ProductPermissionOther()
                        {
                            ManufacturersId = properm.ManufacturersId,
                            ItemId = properm.ItemId
                        });
                    //保存已存在的新增主体
                    foreach (Model.ProductPermissionOther perm in olpermList)
                    {
                        delpermList.Add(perm);
                    }
                }
                //如果是新增经营范围
                else if (operatorType == 3)
                {
                    // For operatorType 3, each incoming entry becomes a targeted delete. The scope
                    // fields are copied from the entry, while ManufacturersId and ItemId come from
                    // the selected product.
                    if (existednewpermList != null && existednewpermList.Count > 0)
                    {
                        foreach (Model.ProductPermissionOther perm in existednewpermList)
                        {
                            delpermList.Add(
                           new Model.ProductPermissionOther()
                               {
                                   ManufacturersId = properm.ManufacturersId,
                                   ItemId = properm.ItemId,
                                   CustomerId = perm.CustomerId,
                                   AreaId = perm.AreaId,
                                   LevelId = perm.LevelId,
                                   Type = perm.Type,
                                   PermissionType = perm.PermissionType
                               });
                        }
                    }
                }

                if (operatorType == 2)
                {
                    //新增经营范围
                    if (propermList != null && propermList.Count > 0)
                    {
                        // Under operatorType 2, only incoming entries whose PermissionType equals
                        // permissionType are inserted, and they replace what the whole-product
                        // delete removed.
                        foreach (Model.ProductPermissionOther perm in propermList.Where(p => p.ManufacturersId == properm.ManufacturersId && p.ItemId == properm.ItemId && p.PermissionType == permissionType))
                        {
                            addnewpermList.Add(
                                new Model.ProductPermissionOther()
                                {
                                    ManufacturersId = properm.ManufacturersId,
                                    ItemId = properm.ItemId,
                                    CustomerId = perm.CustomerId,
                                    AreaId = perm.AreaId,
                                    LevelId = perm.LevelId,
                                    Type = perm.Type,
                                    PermissionType = perm.PermissionType
                                });
                        }
                    }
                }
                else if (operatorType == 1)
                {
                    // isExisted stays true only when no stored row shares the entry's Type, scope
                    // id and PermissionType, and only then is the entry added. For example, with a
                    // stored Type 1 row for level 5, incoming entries for Type 1 level 5 and Type
                    // 2 area 7 produce a single new row, for area 7.
                    bool isExisted = true;
                    if (existednewpermList != null && olpermList != null)
                    {
                        foreach (Model.ProductPermissionOther perm in existednewpermList)
                        {
                            isExisted = true;
                            foreach (Model.ProductPermissionOther oldperm in olpermList)
                            {
                                // The scope id compared depends on Type. An entry whose Type is
                                // not 1, 2 or 3 never matches a stored row, so it is always added.
                                if ((perm.Type == 1 && oldperm.Type == 1 && perm.LevelId == oldperm.LevelId && perm.PermissionType == oldperm.PermissionType)
                                    || (perm.Type == 2 && oldperm.Type == 2 && perm.AreaId == oldperm.AreaId && perm.PermissionType == oldperm.PermissionType)
                                    || (perm.Type == 3 && oldperm.Type == 3 && perm.CustomerId == oldperm.CustomerId && perm.PermissionType == oldperm.PermissionType))
                                {
                                    isExisted = false;
                                }
                            }
                            if (isExisted)
                            {
                                addnewpermList.Add(
                             new Model.ProductPermissionOther()
                             {
                                 ManufacturersId = properm.ManufacturersId,
                                 ItemId = properm.ItemId,
                                 CustomerId = perm.CustomerId,
                                 AreaId = perm.AreaId,
                                 LevelId = perm.LevelId,
                                 Type = perm.Type,
                                 PermissionType = perm.PermissionType
                             });
                            }
                        }
                    }
                }

            }

            //不使用传递的事物记录,还是自己开启事物
            if (transparam == null)
            {
                // Without a caller transaction, the method owns one: it commits when every delete
                // and add succeeds, and otherwise rolls back.
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        if (Insert(delpropermList, delpermList, addnewpermList, permissionType, operatorType, trans))
                        {
                            trans.Commit();
                            result.Result = true;
                        }
                        else
                        {
                            trans.Rollback();
                            result.Result = false;
                        }
                    }
                    conn.Close();
                }
            }
            else
            {
                //使用传递的事物记录
                if (Insert(delpropermList, delpermList, addnewpermList, permissionType, operatorType, transparam))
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
        /// 批量OEM经营屏蔽--（包含高级经营范围保存）
        /// </summary>
        /// <param name="appendmanufproList">经营屏蔽(被选中的商品)</param>
        /// <param name="appendpropermList">新增经营范围</param>
        /// <param name="permissionType">经营范围的权限类型</param>
        /// <param name="delmanufproList">经营屏蔽(被删除的商品)</param>
        /// <param name="delpropermList">经营范围</param>
        public ReturnData Insert(
            IList<Model.ProductPermissionOther> appendmanufproList, IList<Model.ProductPermissionOther> appendpropermList,
            IList<Model.ProductPermissionOther> delmanufproList, IList<Model.ProductPermissionOther> delpropermList, int permissionType)
        {
            // Both steps share one transaction, so a failure in either undoes both. If both pairs
            // of lists are empty, an empty transaction is committed and Result is true.
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败" };

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //经营隔离操作
                        if (delmanufproList != null && delmanufproList.Count > 0
                            && delpropermList != null && delpropermList.Count > 0)
                        {
                            if (!Insert(delmanufproList, delpropermList, permissionType, 3, trans).Result)
                            {
                                trans.Rollback();
                                result.Result = false;
                                // The early return leaves through the using blocks, which dispose
                                // the transaction and the connection.
                                return result;
                            }
                        }

                        //经营屏蔽操作
                        if (appendmanufproList != null && appendmanufproList.Count > 0
                            && appendpropermList != null && appendpropermList.Count > 0)
                        {
                            // operatorType 1 adds only those appended entries that are not already
                            // stored for their product.
                            if (!Insert(appendmanufproList, appendpropermList, permissionType, 1, trans).Result)
                            {
                                trans.Rollback();
                                result.Result = false;
                                return result;
                            }
                        }
                        trans.Commit();
                        result.Result = true;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions thrown by the nested calls land here and roll back everything
                        // done in this transaction.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result.Result = false;
                    }
                }
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 经营屏蔽（高级经营范围）
        /// </summary>
        private bool Insert(IList<Model.ProductPermissionOther> delAllPermList,
            IList<Model.ProductPermissionOther> delPermList, IList<Model.ProductPermissionOther> addPermList, int permissionType, int operatorType, SqlTransaction trans)
        {
            // Deletes run before inserts, so a whole-product clear under operatorType 2 cannot
            // remove the rows added in the same call. Each delete filters on the permissionType
            // argument, not on the entry's own PermissionType.
            try
            {
                if (operatorType == 2)
                {
                    //删除全部
                    if (delAllPermList != null)
                    {
                        foreach (Model.ProductPermissionOther perm in delAllPermList)
                        {
                            this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' AND PermissionType={2}", perm.ManufacturersId, perm.ItemId, permissionType), trans);
                        }
                    }
                }
                //经营隔离操作
                else if (operatorType == 3)
                {
                    if (delPermList != null)
                    {
                        foreach (Model.ProductPermissionOther perm in delPermList)
                        {
                            // Each targeted delete matches manufacturer, item and permissionType,
                            // plus the one scope column given by Type. Entries with any other Type
                            // are skipped.
                            if (perm.Type == 1)
                            {
                                this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' and [LevelId]='{2}' AND PermissionType={3}",
                             perm.ManufacturersId, perm.ItemId, perm.LevelId, permissionType), trans);
                            }
                            else if (perm.Type == 2)
                            {
                                this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' and [AreaId]='{2}' AND PermissionType={3}",
                              perm.ManufacturersId, perm.ItemId, perm.AreaId, permissionType), trans);
                            }
                            else if (perm.Type == 3)
                            {
                                this.DeleteByWhere(string.Format("[ManufacturersId]='{0}' and [ItemId] = '{1}' and [CustomerId]='{2}' AND PermissionType={3}",
                              perm.ManufacturersId, perm.ItemId, perm.CustomerId, permissionType), trans);
                            }
                        }
                    }
                }
                //插入语句
                if (addPermList != null)
                {
                    foreach (Model.ProductPermissionOther perm in addPermList)
                    {
                        // Every inserted row gets a fresh Guid, overwriting whatever Id the object
                        // held. The objects in addPermList are changed in place.
                        perm.Id = Guid.NewGuid();
                        if (!Add(perm, trans))
                        {
                            // Stops at the first failed Add without undoing earlier work. Rolling
                            // back is left to whoever owns the transaction.
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any delete or add becomes a false return, which makes the
                // transaction owner roll back.
                ExceptionHandler.HandleException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 老数据获取经营隔离数据
        /// </summary>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            // Reads through QueryTran so the query runs on the transaction's connection. A
            // non-blank strWhere is appended as a raw predicate, and any failure returns null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductPermissionOther ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion
    }
}
