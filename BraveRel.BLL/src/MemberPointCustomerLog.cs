/*
 * Wraps the data-access object of the same name for point-log rows, each tying a customer GUID and
 * a manufacturers GUID to an item, point amounts, a type, flags, a remark and an order price.
 * Reads come back as DataTables or are converted to models by DataTableToList, which skips empty
 * values and parses the rest as long, int, decimal, GUID, date or flag. Save combines Exists with
 * Update or Add under one optional SqlTransaction. GetPageData returns one converted page together
 * with the total count from the data layer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.BLL
{
    public class MemberPointCustomerLog
    {
        /// <summary>
        /// Every call forwards to this object. Being readonly, it cannot be swapped after the
        /// constructor chooses the default or the named database.
        /// </summary>
        private readonly BraveRel.DAL.MemberPointCustomerLog dal;
        public MemberPointCustomerLog()
        {
            dal = new BraveRel.DAL.MemberPointCustomerLog();
        }

       public MemberPointCustomerLog( string dbName)
        {
            dal = new BraveRel.DAL.MemberPointCustomerLog( dbName);
        }

        #region  BasicMethod
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.MemberPointCustomerLog model)
        {
            return Save(model, null);
        }
        /// <summary>
        /// The Exists check decides between Update and Add. Without a transaction, a row inserted
        /// between the two calls could exist by the time Add runs; passing the caller's tran keeps
        /// both calls in one transaction.
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointCustomerLog model, SqlTransaction tran)
        {
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        public virtual bool Add(BraveRel.Model.MemberPointCustomerLog model)
        {
            return dal.Add(model);
        }

        public virtual bool Add(BraveRel.Model.MemberPointCustomerLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.MemberPointCustomerLog model)
        {
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.MemberPointCustomerLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// The SET text and the filter reach the data layer exactly as given, so the caller
        /// supplies the complete fragments.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }

        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        /// <summary>
        /// The count that the data layer returns is passed back unchanged.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        public virtual BraveRel.Model.MemberPointCustomerLog GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// All matching log rows are converted before the first is returned. null means that no row
        /// matched.
        /// </summary>
        public virtual BraveRel.Model.MemberPointCustomerLog  GetModel(string strWhere)
        {
            List<BraveRel.Model.MemberPointCustomerLog> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            return null;
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top,fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.MemberPointCustomerLog> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MemberPointCustomerLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.MemberPointCustomerLog> GetModelList(int top ,string fileNames,string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.MemberPointCustomerLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// dt must not be null, and it must contain every column named below. Id and ItemId are
        /// parsed as long; Point, Type and CustomerPoint as int; OrderPrice as decimal; and the two
        /// GUID columns with Guid.Parse. Any empty value keeps the model default, and any non-empty
        /// value that fails to parse throws FormatException for the whole list.
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointCustomerLog> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.MemberPointCustomerLog> modelList = new List<BraveRel.Model.MemberPointCustomerLog>();
           int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MemberPointCustomerLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MemberPointCustomerLog();
                     if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                     if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId =   Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                     if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId =   Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                     if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                     if (dt.Rows[n]["Point"].ToString() != "")
                    {
                        // Point and CustomerPoint are kept as separate fields, and DBNull leaves
                        // either one at 0.
                        model.Point = int.Parse(dt.Rows[n]["Point"].ToString());
                    }
                     if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Example: "True" lowercases to "true" and sets IsShow to true. "1" also sets
                    // true, "0" sets false, and DBNull leaves the default.
                    if (dt.Rows[n]["IsShow"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsShow"].ToString() == "1") || (dt.Rows[n]["IsShow"].ToString().ToLower() == "true"))
                        {
                            model.IsShow = true;
                        }
                        else
                        {
                            model.IsShow = false;
                        }
                    }
                     if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Remark is copied as text, so a DBNull remark becomes an empty string.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                     if (dt.Rows[n]["CustomerPoint"].ToString() != "")
                    {
                        model.CustomerPoint = int.Parse(dt.Rows[n]["CustomerPoint"].ToString());
                    }
                     // decimal.Parse reads the text that ToString produced in the current culture,
                     // so both steps use the same decimal separator. Example: 12.50 stored in the
                     // table is parsed back as 12.50.
                     if (dt.Rows[n]["OrderPrice"].ToString() != "")
                    {
                        model.OrderPrice = decimal.Parse(dt.Rows[n]["OrderPrice"].ToString());
                    }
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
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // This method only forwards the call. The paging rules and the meaning of pageIndex
            // and Counts belong to the data layer.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MemberPointCustomerLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The converted rows are copied one by one into Items, and RecordCount receives the
            // total from the data layer, not Items.Count.
            BraveRel.Model.PageData<BraveRel.Model.MemberPointCustomerLog> pageModel = new BraveRel.Model.PageData<BraveRel.Model.MemberPointCustomerLog>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MemberPointCustomerLog> modelList = DataTableToList(dt);
            foreach (var m in modelList)
            {
                pageModel.Items.Add(m);
            }
            pageModel.RecordCount = Counts;
            return pageModel;
        }

        #endregion  BasicMethod
    }
}
