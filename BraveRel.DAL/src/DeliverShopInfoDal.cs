/*
 * Saves delivery-shop records and, in the same transaction, keeps a shared copy
 * (DeliverShopInfoSup) and the supplier row's IsChange flag in step. AuditPass inserts or updates
 * the shop, sets the shared row's AuditState to AuditSuccess and clears IsChange. SaveSupData
 * updates the shop, copies its display fields onto the shared row and clears IsChange. A step that
 * returns false rolls back and returns false; an exception rolls back, is logged and also ends in
 * false. Two view queries read View_DeliverShopList, either whole or paged, and return null on
 * error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:DeliverShopInfo
    /// 配送商家信息表
	/// </summary>
    public class DeliverShopInfoDal : DeliverShopInfo
	{
        /// <summary>
        /// Database key passed to the helper DALs so they work on the same database as this one.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Created afresh by each save method.
        /// </summary>
        private DeliverShopInfoSup shopSupDal;

        public DeliverShopInfoDal()
        {
            _dbName = string.Empty;
        }

        /// <summary>
		/// 构造方法，带数据库
		/// </summary>
		/// <param name="dbkey">数据库关键字</param>
        public DeliverShopInfoDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        #region 配送商家

        /// <summary>
        /// 超级管理员 审核通过
        /// </summary>
        /// <param name="item">配送商家信息</param>
        /// <returns></returns>
        public bool AuditPass(Model.DeliverShopInfo item)
        {
            // The helpers are built from _dbName; their writes take part in the transaction opened
            // below on this object's ConnectionString.
            shopSupDal = new DeliverShopInfoSup(_dbName);
            Supplier supDal = new Supplier(_dbName);
            
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                // The connection exists only for this transaction and is closed when the using
                // block ends.
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Exists is called without the transaction; it only decides between Update
                        // and Add.
                        if (Exists(item.Id))
                        {
                            if (!Update(item,tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            if (!Add(item,tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        //修改审核状态,为审核通过
                        if (!shopSupDal.Update(
                            string.Format("AuditState={0}", (int)ShopAuditState.AuditSuccess),
                            string.Format("Id={0}", item.SupShopId), tran))
                        {
                            // If the shared-row update reports failure, the shop insert or update
                            // above is undone as well.
                            tran.Rollback();
                            return false;
                        }
                        //确认数据修改
                        if (!supDal.Update("IsChange=0"
                            , string.Format("Id='{0}'", item.QuarazoDataId), tran))
                        {
                            // Only the supplier row whose Id equals QuarazoDataId has IsChange
                            // cleared.
                            tran.Rollback();
                            return false;
                        }
                        // Commits only after all three writes have succeeded.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // After the rollback and log, control falls through to the final return
                        // false.
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 保存 同时保存共享表
        /// </summary>
        /// <param name="item">配送商家信息</param>
        /// <returns></returns>
        public bool SaveSupData(Model.DeliverShopInfo item)
        {
            shopSupDal = new DeliverShopInfoSup(_dbName);
            SupplierDal supDal = new SupplierDal(_dbName);

            // The shared row is read before the transaction and outside it; if GetModel yields
            // null, the field copies below throw and end in the catch.
            Model.DeliverShopInfoSup shopSup = shopSupDal.GetModel(item.SupShopId);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        //保存
                        if (!Update(item, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        //修改共享表
                        shopSup.ShopName = item.ShopName;
                        shopSup.ShopLogo = item.ShopLogo;
                        shopSup.Province = item.Province;
                        shopSup.City = item.City;
                        shopSup.Area = item.Area;
                        shopSup.Address = item.Address;
                        shopSup.ShopDescription = item.ShopDescription;
                        shopSup.OtherInfo = item.OtherInfo;
                        // Only the display fields copied above change; other shared-row fields,
                        // AuditState among them, keep the values read before the transaction.
                        if (!shopSupDal.Update(shopSup, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        //修改成功,确认数据修改,
                        if (!supDal.Update("IsChange=0"
                            , string.Format("Id='{0}'", item.QuarazoDataId), tran))
                        {
                            // A failed flag update also undoes both the shop update and the
                            // shared-row update.
                            tran.Rollback();
                            return false;
                        }
                        // Commit is reached only after the shop, the shared row and the supplier
                        // flag have all been written.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rolls back all three writes, then falls through to return false.
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }

            return false;
        }

        #region View
        /// <summary>
        /// 根据条件查询数据,查询View_DeliverShopList
        /// </summary>
        /// <param name="strWhere">查询的条件语句</param>
        /// <param name="strOrder">排序条件</param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string strOrder)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_DeliverShopList ");
                // A null or empty filter returns the whole view.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                if (!string.IsNullOrEmpty(strOrder))
                {
                    strSql.Append(" ORDER BY " + strOrder);
                }

                // First table of the DataSet from the inherited Query.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 根据条件分页查询数据,查询View_DeliverShopList
        /// </summary>
        /// <param name="strWhere">过滤条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="Counts">总记录数</param>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and counting are done by the inherited GetListByPager; Counts holds the
                // total number of matching rows.
                return GetListByPager("[View_DeliverShopList]", "*"
                        , strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter is set on failure as well, so 0 with null marks an error.
                Counts = 0;
                return null;
            }
        }
        #endregion

        
        #endregion
	}
}
