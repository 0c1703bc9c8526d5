/*
 * Business-layer wrapper for stock-in custom-spec records, with the same shape as the other
 * stock-in wrappers. A BraveRel.DAL.StockInCustomSpec object made in the constructor does all
 * database work; this class forwards calls to it, optionally with a SqlTransaction, and Save
 * routes to Update or Add after an Exists check on the model's Id. Read methods that return models
 * send the DataTable from the data layer through DataTableToList, which here also accepts a null
 * table. GetModel(string) and GetPageData reuse the list methods, and all members are virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类:StockInCustomSpec 的摘要说明
    /// </summary>
    public class StockInCustomSpec
    {
        /// <summary>
        /// The single data-access object behind every call; readonly and assigned only in a
        /// constructor.
        /// </summary>
        private readonly BraveRel.DAL.StockInCustomSpec dal = null;
        #region 构造函数
        public StockInCustomSpec()
        {
            this.dal = new BraveRel.DAL.StockInCustomSpec();
        }

        public StockInCustomSpec(string dbName)
        {
            // dbName goes to the data-layer constructor; the other constructor passes no name.
            this.dal = new BraveRel.DAL.StockInCustomSpec(dbName);
        }
        #endregion


        /// <summary>
        /// 是否已存在相同数据
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // Optional tran lets Save run the check inside a caller's transaction while other
            // callers omit it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否已存在相同数据
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockInCustomSpec model)
        {
            // Null transaction: the check and the write run outside any transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockInCustomSpec model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Existing Id goes to Update and a new Id goes to Add; both the check and the chosen
            // write get the same tran, and they are separate calls to the data layer.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInCustomSpec model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInCustomSpec model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The data layer's result is returned without change.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInCustomSpec model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInCustomSpec model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一个或多个字段的内容
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Field assignments and filter are raw text handed to the data layer as they stand.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一个或多个字段的内容
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(System.Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除:根据多个标识编号
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Several identifiers travel in one string, in the form the data layer expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除:根据多个标识编号
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据where条件实施删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Gives back the data layer's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据where条件实施删除
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.StockInCustomSpec GetModel(System.Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.StockInCustomSpec GetModel(string strWhere)
        {
            // Maps all matching rows, then returns the first one in the data layer's order.
            List<BraveRel.Model.StockInCustomSpec> modelList = GetModelList(strWhere);
            if (modelList.Count>0)
            {
                return modelList[0];
            }
            // With no matching row the result is null, so callers must test for it.
            return null;
            
        }
     

        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// Raw DataTable for a query shaped by top, fileNames, strWhere and orderBy; no mapping to
        /// models.
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {

            return dal.GetList( top,  fileNames,  strWhere,  orderBy);
        }   
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInCustomSpec> GetModelList()
        {
            // Same empty filter string as GetAllList, followed by mapping.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInCustomSpec> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInCustomSpec> GetModelList(int top,string fileNames,string strWhere,string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInCustomSpec> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data layer through the out parameter; the rows are then mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 从DataTable中得到实体类对象
        /// </summary>
        public virtual List<BraveRel.Model.StockInCustomSpec> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.StockInCustomSpec> modelList = new List<BraveRel.Model.StockInCustomSpec>();
            // A null table yields an empty list here instead of an exception, so callers get a
            // list back in either case.
            if (dt==null)
            {
                return modelList; 
            }
            int rowsCount = dt.Rows.Count;
                     
            if (rowsCount > 0)
            {
                BraveRel.Model.StockInCustomSpec model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockInCustomSpec();

                    // NULL values read as "" through ToString, so each check leaves the model's
                    // default; unparsable non-empty text throws FormatException and stops the
                    // whole mapping, and every named column must exist in the table.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString()!="")
                    {
                        model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["OpmId"].ToString()!="")
                    {
                        // Parsed as long; a number outside the long range throws
                        // OverflowException.
                        model.OpmId = long.Parse(dt.Rows[n]["OpmId"].ToString());
                    }
                    if (dt.Rows[n]["StockInQty"].ToString()!="")
                    {
                        // decimal ToString and decimal.Parse both use the current culture, so the
                        // round trip keeps the value.
                        model.StockInQty = decimal.Parse(dt.Rows[n]["StockInQty"].ToString());
                    }
                    if (dt.Rows[n]["StockInState"].ToString()!="")
                    {
                        // StockInState is read as an int; text outside the int range throws
                        // OverflowException.
                        model.StockInState = int.Parse(dt.Rows[n]["StockInState"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString()!="")
                    {
                        model.RoomId = System.Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    // Copied without a check, so a NULL Remark becomes an empty string.
                    model.Remark= dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString()!="")
                    {
                        // The round trip through DateTime.ToString() drops fractional seconds.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString()!="")
                    {
                        // "1" or "true" in any casing sets true; other non-empty text such as "0"
                        // sets false.
                        if ((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                        {
                        model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    // Rows become models one for one, in table order.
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
            // Calls this class's GetList(string), so overriding that method also changes this
            // result.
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
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed through with the paging arguments; the out count comes back from
            // the data layer.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 返回分页数据对象
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.StockInCustomSpec> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Wraps one paged query in a PageData: mapped rows fill Items and the out count fills
            // RecordCount.
            BraveRel.Model.PageData<BraveRel.Model.StockInCustomSpec> page = new BraveRel.Model.PageData<BraveRel.Model.StockInCustomSpec>();
            int recordCount = 0;
            // Uses this.GetList, so an override of the paged GetList feeds the page as well.
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            var temp = DataTableToList(dt);
            foreach (BraveRel.Model.StockInCustomSpec item in temp)
            {
                page.Items.Add(item);
            }
            // Taken from the out parameter rather than counted from Items.
            page.RecordCount = recordCount;
            return page;

        }
    }
}
