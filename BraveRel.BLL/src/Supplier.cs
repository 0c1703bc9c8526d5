/*
 * Business-layer access to supplier records. Each method forwards to the BraveRel.DAL.Supplier
 * object held in dal. The class adds only a few pieces of its own: the insert-or-update choice in
 * Save, picking the first match in GetModel(string), building pages in GetPageData, and turning
 * DataTable rows into Model.Supplier objects in DataTableToList. Every read that returns models
 * goes through DataTableToList, so a new or renamed column must be mapped there. Most writes and
 * deletes have a SqlTransaction overload, so a caller can group several changes on one transaction
 * it opened.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
namespace BraveRel.BLL
{

    public class Supplier
    {
        /// <summary>
        /// The field initializer builds this object for every instance. The dbName constructor then
        /// assigns it again, which readonly allows inside a constructor, so there the default
        /// object is replaced.
        /// </summary>
        private readonly BraveRel.DAL.Supplier dal = new BraveRel.DAL.Supplier();
        public Supplier(){}
        public Supplier(string dbName)
        {
            // dbName goes to the DAL constructor unchanged; this class does not look at it.
            dal = new BraveRel.DAL.Supplier(dbName);
        }
        public virtual bool Exists(System.Guid Id)
        {
            return dal.Exists(Id);
        }
        /// <summary>
        /// The where text is passed to dal as given; this class neither builds nor checks it.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Supplier model)
        {
            // Passing null as tran sends the overload below down its Exists path, so saving
            // without a transaction costs one lookup plus one write.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Supplier model, SqlTransaction tran)
        {
            // Insert or update is chosen only by whether a row with model.Id already exists.
            // Inside a transaction the update is tried on tran first, so the check sees its rows.
            if (tran != null)
            {
                // Here there is no Exists call. Any false from Update, whatever its cause, is
                // followed by Add on the same transaction. An exception from Update is not caught
                // and reaches the caller that owns tran.
                if (Update(model, tran))
                {
                    return true;
                }
                return Add(model, tran);
            }
            // This branch runs only when tran is null, so the Update or Add below also receives
            // null and uses the non-transaction path in dal.
            if (Exists(model.Id))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Supplier model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Supplier model, SqlTransaction tran)
        {
            // tran is forwarded as given; Save reaches here with null when the caller supplied no
            // transaction.
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Supplier model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Supplier model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }


        /// <summary>
        /// setAttSql and where are forwarded as two separate strings; this class does not combine
        /// or inspect them.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {

            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is handed to dal as one string; its expected format is whatever dal.DeleteList
            // parses.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// Returns dal's int result, unlike the bool returned by Delete and DeleteList.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Supplier GetModel(System.Guid Id)
        {

            // Reads by key straight from dal.GetModel, not through DataTableToList, so the column
            // mapping used here lives in dal.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Supplier GetModel(string strWhere)
        {
            // Loads and converts every row matching strWhere before keeping the first one. Which
            // row comes first depends on the order dal.GetList returns.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
            // No matching row gives null, so a caller must check the result before using it.
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top, fileNames, strWhere and orderBy all go to dal unchanged.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        public virtual List<BraveRel.Model.Supplier> GetModelList()
        {
            // An empty condition string is also what GetAllList uses to read every row.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Supplier> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Supplier> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询的数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Supplier> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // dal fills Counts before the page rows are converted, so Counts is set even when the
            // page converts to an empty list.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 实体转换
        /// </summary>
        public virtual List<BraveRel.Model.Supplier> DataTableToList(DataTable dt)
        {
            // This list is returned even when there are no rows, so an empty table gives an empty
            // list rather than null.
            List<BraveRel.Model.Supplier> modelList = new List<BraveRel.Model.Supplier>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Supplier model;
                for (int i = 0; i < rowsCount; i++)
                {
                    model = new BraveRel.Model.Supplier();
                    // Each typed column is first read as text. A DBNull value becomes "" and the
                    // property keeps its default. Any other value is parsed, and a malformed one
                    // throws FormatException, which stops the whole conversion.
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    if (dt.Rows[i]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[i]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[i]["CustomerId"].ToString());
                    }
                    // Text columns are copied with ToString, so a database NULL becomes an empty
                    // string rather than null.
                    model.SupplierCode = dt.Rows[i]["SupplierCode"].ToString();
                    model.SupplierName = dt.Rows[i]["SupplierName"].ToString();
                    if (dt.Rows[i]["Province"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for a value outside the int range and
                        // FormatException for text that is not a whole number.
                        model.Province = int.Parse(dt.Rows[i]["Province"].ToString());
                    }
                    if (dt.Rows[i]["City"].ToString() != "")
                    {
                        model.City = int.Parse(dt.Rows[i]["City"].ToString());
                    }
                    if (dt.Rows[i]["Area"].ToString() != "")
                    {
                        model.Area = int.Parse(dt.Rows[i]["Area"].ToString());
                    }
                    model.Address = dt.Rows[i]["Address"].ToString();
                    model.Zipcode = dt.Rows[i]["Zipcode"].ToString();
                    if (dt.Rows[i]["Release"].ToString() != "")
                    {
                        // Reads "1", or "true" in any casing, as true; for example "True" lowers
                        // to "true". Every other non-empty text, such as "0" or "False", sets
                        // false.
                        if ((dt.Rows[i]["Release"].ToString() == "1") || (dt.Rows[i]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.LinkmanName = dt.Rows[i]["LinkmanName"].ToString();
                    model.LinkmanPhone = dt.Rows[i]["LinkmanPhone"].ToString();
                    model.Mobile = dt.Rows[i]["Mobile"].ToString();
                    model.Email = dt.Rows[i]["Email"].ToString();
                    model.Remark = dt.Rows[i]["Remark"].ToString();
                    model.Account = dt.Rows[i]["Account"].ToString();
                    model.Password = dt.Rows[i]["Password"].ToString();
                    if (dt.Rows[i]["IsBan"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsBan"].ToString() == "1") || (dt.Rows[i]["IsBan"].ToString().ToLower() == "true"))
                        {
                            model.IsBan = true;
                        }
                        else
                        {
                            model.IsBan = false;
                        }
                    }
                    model.HeadImg = dt.Rows[i]["HeadImg"].ToString();
                    model.CustomerServiceName = dt.Rows[i]["CustomerServiceName"].ToString();
                    if (dt.Rows[i]["IsFromSupply"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsFromSupply"].ToString() == "1") || (dt.Rows[i]["IsFromSupply"].ToString().ToLower() == "true"))
                        {
                            model.IsFromSupply = true;
                        }
                        else
                        {
                            model.IsFromSupply = false;
                        }
                    }
                    model.BanRemark = dt.Rows[i]["BanRemark"].ToString();
                    model.PayMethodName = dt.Rows[i]["PayMethodName"].ToString();
                    if (dt.Rows[i]["IsBanByThird"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsBanByThird"].ToString() == "1") || (dt.Rows[i]["IsBanByThird"].ToString().ToLower() == "true"))
                        {
                            model.IsBanByThird = true;
                        }
                        else
                        {
                            model.IsBanByThird = false;
                        }
                    }
                    if (dt.Rows[i]["CommissionPercent"].ToString() != "")
                    {
                        // The decimal is turned into text and parsed back, both under the current
                        // culture, so a value such as 12.5 keeps its separator between the two
                        // steps.
                        model.CommissionPercent = Decimal.Parse(dt.Rows[i]["CommissionPercent"].ToString());
                    }
                    if (dt.Rows[i]["ConcernQty"].ToString() != "")
                    {
                        model.ConcernQty = int.Parse(dt.Rows[i]["ConcernQty"].ToString());
                    }
                    if (dt.Rows[i]["VirtualQty"].ToString() != "")
                    {
                        model.VirtualQty = int.Parse(dt.Rows[i]["VirtualQty"].ToString());
                    }
                    if (dt.Rows[i]["IsProductNoAudit"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsProductNoAudit"].ToString() == "1") || (dt.Rows[i]["IsProductNoAudit"].ToString().ToLower() == "true"))
                        {
                            model.IsProductNoAudit = true;
                        }
                        else
                        {
                            model.IsProductNoAudit = false;
                        }
                    }
                    if (dt.Rows[i]["IsShopNoAudit"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsShopNoAudit"].ToString() == "1") || (dt.Rows[i]["IsShopNoAudit"].ToString().ToLower() == "true"))
                        {
                            model.IsShopNoAudit = true;
                        }
                        else
                        {
                            model.IsShopNoAudit = false;
                        }
                    }
                    if (dt.Rows[i]["IsChange"].ToString() != "")
                    {
                        if ((dt.Rows[i]["IsChange"].ToString() == "1") || (dt.Rows[i]["IsChange"].ToString().ToLower() == "true"))
                        {
                            model.IsChange = true;
                        }
                        else
                        {
                            model.IsChange = false;
                        }
                    }
                    // Every row adds exactly one model, so the list has the same count and order
                    // as dt.Rows.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Reads every row by passing an empty condition to GetList.
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed to dal along with the paging arguments; choosing the columns is
            // left to dal.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 得到网站和后台使用的实体类
        /// </summary>
        public virtual PageData<BraveRel.Model.Supplier> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Supplier> Result = new PageData<Model.Supplier>();
            int TotalCount = 0;
            // TotalCount receives the count that the paged query reports through Counts.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out TotalCount);
            List<BraveRel.Model.Supplier> ts = DataTableToList(dt);
            foreach (BraveRel.Model.Supplier Item in ts)
            {
                // Copies the converted page into Result.Items one item at a time.
                Result.Items.Add(Item);
            }
            // RecordCount comes from Counts, not from ts.Count, so it reflects what dal reported
            // rather than the rows converted for this page.
            Result.RecordCount = TotalCount;
            return Result;
        }
    }
}
