/*
 * Business logic for supplier records. It routes every read and write through one SupplierDal that
 * is bound to the database name given at construction. After each successful local add, update,
 * delete, password change or ban, it repeats the change through the matching TGR method on the
 * same DAL. Reads come from a paged view or a plain view and are mapped into Supplier models. The
 * class also fills category and label names from lists the caller supplies, checks audit flags
 * through the base-class Exists, and resolves a commission percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Diagnostics;
using System.Transactions;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应商
    /// </summary>
    public class SupplierBll : Supplier
    {
        /// <summary>
        /// Single data-access object used for local queries and for the TGR mirror calls; it is
        /// created once per instance and matches _dbName.
        /// </summary>
        SupplierDal dal;
        string _dbName;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierBll()
        {
            // The parameterless constructor leaves the name empty and builds the DAL without a
            // database name.
            _dbName = "";
            dal = new SupplierDal();
        }

        /// <summary>
        /// The same dbName goes to the base class and to the DAL, so inherited GetModel/Exists and
        /// the DAL calls here work against one database.
        /// </summary>
        public SupplierBll(string dbName) : base(dbName)
        {
            this._dbName = dbName;
            dal = new SupplierDal(this._dbName);
        }

        /// <summary>
        /// 新增资料
        /// </summary>
        /// <param name="supplier">实体</param>
        /// <returns>成功、失败</returns>
        public bool SupplierAdd(BraveRel.Model.Supplier supplier)
        {
            var linsert = dal.Add(supplier);
            // The mirror insert runs only after the local insert succeeds, and its result is
            // discarded, so the return value reflects only the local insert.
            if (linsert)
            {
                TGRSupplierInser(supplier);
            }
            return linsert;
        }

        /// <summary>
        /// 更新资料
        /// </summary>
        /// <param name="supplier">实体</param>
        /// <returns>成功、失败</returns>
        public bool SupplierUpdate(BraveRel.Model.Supplier supplier)
        {
            // A CreateTime below TimeHelper.SqlMinTime, such as an unset default(DateTime), is
            // replaced with the current time before the update is written.
            if (supplier.CreateTime < TimeHelper.SqlMinTime)
            {
                supplier.CreateTime = DateTime.Now;
            }
            var lUpdate = dal.Update(supplier);
            if (lUpdate)
            {
                TGRSupplierUpdate(supplier);
            }
            return lUpdate;
        }

        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public bool SupplierDelete(Guid supplierId)
        {
            // The record is loaded before deletion because it cannot be read afterwards; the
            // mirror delete runs only if the row was deleted and the loaded supplier had a
            // non-empty Account.
            var m = GetModel(supplierId);
            var lDelete = dal.Delete(supplierId);
            if (lDelete && m != null && !String.IsNullOrEmpty(m.Account))
            {
                TGRSupplierDelete(supplierId);
            }
            return lDelete;
        }

        /// <summary>
        /// Logs the change when the password actually differs, then writes the new password locally
        /// and mirrors it on success.
        /// </summary>
        public bool UpdatePassword(Guid id, string password)
        {
            // Any exception while building or saving the log entry is caught and reported, and the
            // password update below still runs.
            try
            {
                BraveRel.Model.Supplier supplier = GetModel(id);
                if (supplier != null && supplier.Id != Guid.Empty &&
                    !supplier.Password.Equals(password))
                {
                    // Frame 1 is the method that called UpdatePassword; its name and declaring
                    // type fill Action, ActionName and Position, e.g. a caller "Reset" on type
                    // "Admin" gives Position "Admin/Reset".
                    StackTrace ss = new StackTrace(true);
                    System.Reflection.MethodBase mb = ss.GetFrame(1).GetMethod();
                    BraveRel.Model.OperationLog opLog = new BraveRel.Model.OperationLog()
                    {
                        Id = Guid.NewGuid(),
                        ManufacturersId = supplier.ManufacturersId,
                        Action = ss.GetFrame(1).GetMethod().Name,
                        ActionName = ss.GetFrame(1).GetMethod().ReflectedType.Name,
                        CreateTime = DateTime.Now,
                        Position = ss.GetFrame(1).GetMethod().ReflectedType.Name + "/" + ss.GetFrame(1).GetMethod().Name,
                        Message = "供应商修改密码",
                        AccountId = id,
                        AccountName = supplier.SupplierName
                    };
                    new OperationLogbll().Add(opLog);
                }
            }
            catch (Exception ex)
            {
                //日志记录失败 不做处理
                ExceptionHandler.HandleException(ex, "供应商修改密码写日志失败！");
            }

            // Null becomes an empty string and each single quote is doubled, because the value is
            // placed inside a quoted SQL literal, e.g. ab'c becomes '[Password]='ab''c''; the
            // mirror call below receives the unescaped password.
            var lUpdate = dal.Update(string.Format("[Password]='{0}'", (password ?? "").Replace("'", "''")), string.Format("[Id]='{0}'", id));
            if (lUpdate)
            {
                TGRSupplierUpdatePassword(id, password);
            }

            return lUpdate;
        }

        /// <summary>
        /// 根据条件，返回供应商列表（分页）
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页行数</param> 
        /// <param name="pageIndex">当前页数</param>
        /// <param name="Counts">返回当前条件的总行数</param>
        /// <returns></returns>
        public List<BraveRel.Model.Supplier> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Starts with an empty list, so callers get an empty list, never null, when the DAL
            // returns no table; Counts is always assigned by the DAL call.
            var lst = new List<BraveRel.Model.Supplier>();
            // Queries View_SupplierList with all columns, applying the raw filter, ordering and
            // page settings as given.
            var ldt = dal.GetListByPager("View_SupplierList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (ldt != null)
            {
                lst = DataTableHelper.DataTableToList<BraveRel.Model.Supplier>(ldt).ToList();
            }
            return lst;
        }

        /// <summary>
        /// 根据条件，返回供应商列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns></returns>
        public List<BraveRel.Model.Supplier> GetListByView(string strWhere, string orderBy)
        {
            var lst = new List<BraveRel.Model.Supplier>();
            // Same mapping as the paged overload, without paging or a total count.
            var ldt = dal.GetListByView(strWhere, orderBy);
            if (ldt != null)
            {
                lst = DataTableHelper.DataTableToList<BraveRel.Model.Supplier>(ldt).ToList();
            }
            return lst;
        }

        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="banState"></param>
        /// <returns></returns>
        public bool UpdateBan(Guid id, bool banState)
        {
            // The flag is stored as 1 or 0; the mirror call runs only after a successful local
            // update.
            var lUpdate = dal.Update(string.Format("[IsBan]={0}", banState ? 1 : 0), string.Format("[Id]='{0}'", id));
            if (lUpdate)
            {
                TGRSupplierUpdateBan(id, banState);
            }
            return lUpdate;
        }

        /// <summary>
        /// 设置商铺分类
        /// </summary>
        /// <param name="supplierList">商铺列表</param>
        /// <param name="categoryList">商铺类目列表</param>
        /// <param name="labelList">商铺标签列表</param>
        public void SetSupplierInfo(List<BraveRel.Model.Supplier> supplierList, List<BraveRel.Model.ShopCategory> categoryList, List<BraveRel.Model.ShopLabel> labelList)
        {
            // A null or empty supplier list does nothing; categoryList and labelList are only read
            // for suppliers whose id string is non-empty.
            if (supplierList != null && supplierList.Count > 0)
            {
                foreach (var sup in supplierList)
                {
                    if (!string.IsNullOrEmpty(sup.ShopCategoryId))
                    {
                        // ShopCategoryId holds comma-separated ids matched against IdStr; names
                        // follow categoryList order and unknown ids are skipped, e.g. "3,1"
                        // against [1:A, 2:B, 3:C] gives "A,C".
                        var categorys = categoryList.Where(t => sup.ShopCategoryId.Split(',').Contains(t.IdStr));
                        sup.ShopCategoryName = string.Join(",", categorys.Select(t => t.Name));
                    }

                    if (!string.IsNullOrEmpty(sup.ShopLabelId))
                    {
                        // Labels are resolved the same way; a non-empty id string with no matches
                        // sets an empty name.
                        var labels = labelList.Where(t => sup.ShopLabelId.Split(',').Contains(t.IdStr));
                        sup.ShopLabelName = string.Join(",", labels.Select(t => t.Name));
                    }
                }
            }
        }

        /// <summary>
        /// 商铺审核开关是否开启
        /// </summary>
        /// <param name="supplierId">供应商编号</param>
        /// <returns></returns>
        public bool IsShopNoAudit(Guid supplierId)
        {
            // True only when a row with this Id also has IsShopNoAudit set to 1.
            return Exists(String.Format("Id='{0}' AND IsShopNoAudit=1", supplierId));
        }

        /// <summary>
        /// 商品审核开关是否开启
        /// </summary>
        /// <param name="supplierId">供应商编号</param>
        /// <returns></returns>
        public bool IsProductNoAudit(Guid supplierId)
        {
            // Same check as IsShopNoAudit, against the IsProductNoAudit column.
            return Exists(String.Format("Id='{0}' AND IsProductNoAudit=1", supplierId));

        }

        /// <summary>
        /// 获取商户商圈宝Sdk的服务费百分比
        /// </summary>
        /// <returns></returns>
        public decimal GetSupplierCommissionPercent(Guid supplierId)
        {
            // An unknown supplier gives 0; a positive per-supplier percent wins; zero or a
            // negative value falls back to the configured default.
            decimal decPercent = 0;

            var supplier = GetModel(supplierId);
            if (supplier != null)
            {
                if (supplier.CommissionPercent > 0)
                {
                    decPercent = supplier.CommissionPercent;
                }
                else
                {
                    decPercent = ConfigHelper.Deliver_Commission();
                }
            }
            return decPercent;
        }

        /// <summary>
        /// 更新远程服务器Supplier表
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public Boolean TGRSupplierInser(BraveRel.Model.Supplier supplier)
        {
            // These TGR methods forward straight to the DAL; the write methods above call them,
            // and they are public so callers can also run a mirror step on its own.
            return dal.TGRSupplierInser(supplier);
        }

        /// <summary>
        /// 更新远程服务器Supplier表
        /// </summary>
        /// <param name="newsupplier"></param>
        /// <returns></returns>
        public Boolean TGRSupplierUpdate(BraveRel.Model.Supplier newsupplier)
        {
            return dal.TGRSupplierUpdate(newsupplier);
        }

        /// <summary>
        /// 更新远程服务器Supplier表
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public Boolean TGRSupplierDelete(Guid supplierId)
        {
            return dal.TGRSupplierDelete(supplierId);
        }

        /// <summary>
        /// 更新远程服务器Supplier表
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public Boolean TGRSupplierUpdatePassword(Guid supplierId, string password)
        {
            return dal.TGRSupplierUpdatePassword(supplierId, password);
        }

        /// <summary>
        /// 更新远程服务器Supplier表
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="isBan"></param>
        /// <returns></returns>
        public Boolean TGRSupplierUpdateBan(Guid supplierId, bool isBan)
        {
            // Receives the same boolean that UpdateBan stored locally as 1 or 0.
            return dal.TGRSupplierUpdateBan(supplierId, isBan);
        }
    }
}
