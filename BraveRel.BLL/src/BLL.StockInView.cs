/*
 * Read-only access to the stock-in view, backed by View_StockIn: existence checks, single-model
 * and list lookups, and paged queries. Most list methods turn the DAL's DataTable into
 * View_StockIn models through DataTableToList, which maps columns by name. The paged GetModelList
 * uses the generic DataTableHelper instead. GetPageData combines a paged query with
 * DataTableToList and the count returned by the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// <summary> 
	/// StockInViewBll
	/// </summary> 
	public class StockInViewBll
	{
        /// <summary>
        /// This class has no base class, so all its behaviour comes from the DAL calls below.
        /// </summary>
        private readonly BraveRel.DAL.View_StockIn dal;
		public StockInViewBll()
		{
			dal = new BraveRel.DAL.View_StockIn();
		}
        public StockInViewBll(string dbName)
        {
            dal = new BraveRel.DAL.View_StockIn(dbName);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id)
        {
            return dal.Exists(Id);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.View_StockIn GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体，按指定条件
        /// </summary>
        public virtual BraveRel.Model.View_StockIn GetModel(string strWhere)
        {
          // Loads every matching row and returns the first one, or null when none match; the query
          // has no row limit.
          List<BraveRel.Model.View_StockIn> list= this.GetModelList(strWhere);
          if (list.Count > 0)
          {
              return list[0];
          }
          return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top,fileNames,strWhere,orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.View_StockIn> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.View_StockIn> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.View_StockIn> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表分页
        /// </summary>
        public virtual IList<BraveRel.Model.View_StockIn> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL during the same call that returns the page.
            return DataTableHelper.DataTableToList<BraveRel.Model.View_StockIn>(dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts));
        }





        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.View_StockIn> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.View_StockIn> modelList = new List<BraveRel.Model.View_StockIn>();
            // dt must not be null, because Rows is read directly. Every column named below must
            // exist, since indexing a missing column throws; only IsSupplierOrder is checked
            // first.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.View_StockIn model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.View_StockIn();
                    // Each Guid, date and number column is parsed only when its text is non-empty.
                    // DBNull converts to an empty string, so a null leaves the model's default
                    // value.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    model.BillStatusName=dt.Rows[n]["BillStatusName"].ToString();
                    if(dt.Rows[n]["RoomId"].ToString()!="")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    model.RoomName=dt.Rows[n]["RoomName"].ToString();
                    if(dt.Rows[n]["SupplierId"].ToString()!="")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    model.SupplierName=dt.Rows[n]["SupplierName"].ToString();
                    model.Remark=dt.Rows[n]["Remark"].ToString();
                    model.CreateMan=dt.Rows[n]["CreateMan"].ToString();
                    if(dt.Rows[n]["CreateTime"].ToString()!="")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        // Release is true for "1" or "true" in any case. Any other non-empty text,
                        // such as "0" or "False", gives false.
                        if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if(dt.Rows[n]["CustomerId"].ToString()!="")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if(dt.Rows[n]["BillId"].ToString()!="")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    model.BillNo=dt.Rows[n]["BillNo"].ToString();
                    if(dt.Rows[n]["BillDate"].ToString()!="")
                    {
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    if(dt.Rows[n]["BillTypeId"].ToString()!="")
                    {
                        model.BillTypeId = int.Parse(dt.Rows[n]["BillTypeId"].ToString());
                    }
                    model.BillTypeName = dt.Rows[n]["BillTypeName"].ToString();
                    if (dt.Rows[n]["BillStatusId"].ToString()!="")
                    {
                        model.BillStatusId = int.Parse(dt.Rows[n]["BillStatusId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    // IsSupplierOrder is optional in the table. When the column is present, an
                    // empty or null value also gives false.
                    if (dt.Columns.Contains("IsSupplierOrder")) {
                        if ((dt.Rows[n]["IsSupplierOrder"].ToString() == "1") || (dt.Rows[n]["IsSupplierOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsSupplierOrder= true;
                        }
                        else
                        {
                            model.IsSupplierOrder = false;
                        }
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
			// Equivalent to GetList with an empty filter.
			return GetList("");
		}

    
        /// <summary>
        /// 获得数据列表--视图
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得数据列表--视图
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据视图
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">每页多少条记录</param>
        /// <param name="pageIndex">当前页号</param>
        /// <returns>数据视图(包含记录总数)</returns>
        public virtual Model.PageData<BraveRel.Model.View_StockIn> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {

            Model.PageData<BraveRel.Model.View_StockIn> modelList = new Model.PageData<BraveRel.Model.View_StockIn>();
            int Counts = 0;

            // The page is fetched first so Counts is filled before it is copied into RecordCount.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            IList<BraveRel.Model.View_StockIn> list = this.DataTableToList(dt);


            foreach (var item in list)
            {
                // Items are appended one by one into the PageData's own Items collection.
                modelList.Items.Add(item);
            }

            modelList.RecordCount = Counts;

            return modelList;
        }
     

	}
}
