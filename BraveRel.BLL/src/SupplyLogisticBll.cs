/*
 * Business-logic layer for LogisticsData records; most methods pass their arguments straight to
 * one SupplyLogisticDal instance, with or without a SqlTransaction. Every read that returns models
 * goes through DataTableToList, which maps the DAL's DataTable rows to LogisticsData objects. Save
 * checks whether the Id exists and then calls Update or Add. GetOutputList and GetOutputSql read
 * supplier order details from the database named by supplyDBName and build an OR-joined filter of
 * OrderId/ProductId pairs. GetOutputList then runs that filter against output rows in a database
 * the caller names, and copies order price and unit data onto the matching rows.
 */
namespace BraveRel.BLL
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using BraveRel.Model;

	public class SupplyLogisticBll
	{
		/// <summary>
		/// Database name for SupplierOrderDetail lookups in GetOutputList and GetOutputSql. Output
		/// rows come from the dbName argument instead, so one call can touch two databases.
		/// </summary>
		private string supplyDBName = "SupplyDB";
		/// <summary>
		/// Created once per BLL object by this initializer; every forwarding method uses this same
		/// DAL instance.
		/// </summary>
		private BraveRel.DAL.SupplyLogisticDal dal = new BraveRel.DAL.SupplyLogisticDal();
		/// <summary>
		/// No work is done here; the DAL is already set up by the field initializer.
		/// </summary>
		public SupplyLogisticBll()
		{
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// With tran left at its default of null, the check runs outside any transaction.
			return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加一条数据或者更新一条数据
		/// </summary>
		/// <param name="model">数据实体模型</param>
		/// <returns></returns>
		public virtual bool Save(Model.LogisticsData model)
		{
			// Passing null means both the existence check and the write run without a transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 增加一条数据或者更新一条数据
		/// </summary>
		/// <param name="model">数据实体模型</param>
		/// <param name="tran">事务</param>
		/// <returns></returns>
		public virtual bool Save(Model.LogisticsData model, System.Data.SqlClient.SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran)) //如果存在，就更新它
			{
				return Update(model, tran);
			}
			else //不存在就新增
			{
				return Add(model, tran);
			}
		}


		#region 增加操作

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.LogisticsData model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.LogisticsData model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		#endregion

		#region 更新操作

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.LogisticsData model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.LogisticsData model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="setAttSql">修改的属性Sql,不用带SET关键字, eg:in Status=5,ModTime=getdate()</param>
		/// <param name="where">条件Sql,不要带where关键字, eg:in Id=7</param>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both strings go to the DAL as raw SQL text, so the caller writes the whole SET list
			// and condition, without the SET and WHERE keywords.
			return dal.Update(setAttSql, where);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="setAttSql">修改的属性Sql,不用带SET关键字, eg:in Status=5,ModTime=getdate()</param>
		/// <param name="where">条件Sql,不要带where关键字, eg:in Id=7</param>
		/// <param name="tran">事务</param>
		public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(setAttSql, where, tran);
		}

		#endregion

		#region 删除操作

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// The ids text is passed on unchanged; its format is whatever the DAL expects.
			return dal.DeleteList(ids);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}


		/// <summary>
		/// 按条件删除
		/// </summary>
		/// <returns></returns>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int as is, unlike the Delete overloads, which return bool.
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 按条件删除
		/// </summary>
		/// <param name="tran">事务</param>
		/// <returns></returns>
		public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		#endregion

		#region 获取数据

		/// <summary>
		/// 得到一个实体
		/// </summary>
		/// <returns></returns>
		public virtual Model.LogisticsData GetModel(long Id)
		{
			return dal.GetModel(Id);
		}


		/// <summary>
		/// 得到一个实体
		/// </summary>
		/// <returns></returns>
		public virtual Model.LogisticsData GetModel(string strWhere)
		{
			// Loads every matching row and keeps only the first; no order is passed, so with
			// several matches the choice depends on the DAL query. Returns null when nothing
			// matches.
			List<BraveRel.Model.LogisticsData> list = GetModelList(strWhere);
			if (list.Count > 0)
			{
				return list[0];
			}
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
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LogisticsData> GetModelList()
		{
			// Passes an empty filter, the same call GetAllList makes through GetList.
			System.Data.DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LogisticsData> GetModelList(string strWhere)
		{
			System.Data.DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LogisticsData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The table is mapped by DataTableToList, which reads every LogisticsData column by
			// name, so fileNames must include all of them or the mapping throws.
			System.Data.DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.LogisticsData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by the DAL and returned untouched; only the rows of the requested page
			// are mapped.
			System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LogisticsData> DataTableToList(System.Data.DataTable dt)
		{
			// An empty table gives an empty list, never null; dt itself must not be null, because
			// dt.Rows is read directly.
			List<BraveRel.Model.LogisticsData> modelList = new List<BraveRel.Model.LogisticsData>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LogisticsData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LogisticsData();
					// Each nullable column is converted through its text form. A database NULL
					// gives "", which leaves the model's default value; any other text is parsed
					// and throws FormatException if it is malformed.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["OrderId"].ToString()!="")
					{
						model.OrderId= long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
					if(dt.Rows[n]["WarehouseId"].ToString()!="")
					{
						model.WarehouseId= long.Parse(dt.Rows[n]["WarehouseId"].ToString());
					}
					// Text columns skip the empty check, so NULL becomes "" rather than null.
					model.OutputNo= dt.Rows[n]["OutputNo"].ToString();
					if(dt.Rows[n]["LogisticsCompany"].ToString()!="")
					{
						model.LogisticsCompany= long.Parse(dt.Rows[n]["LogisticsCompany"].ToString());
					}
					model.LogisticsNo= dt.Rows[n]["LogisticsNo"].ToString();
					model.Remark= dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["State"].ToString()!="")
					{
						model.State= int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["OutputTime"].ToString()!="")
					{
						// DateTime.Parse reads the text that ToString produced, so both steps rely
						// on the current culture's date format.
						model.OutputTime= DateTime.Parse(dt.Rows[n]["OutputTime"].ToString());
					}
					if(dt.Rows[n]["ShipmentsTime"].ToString()!="")
					{
						model.ShipmentsTime= DateTime.Parse(dt.Rows[n]["ShipmentsTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// "1", or "true" in any letter case (a bit column gives "True"), sets
						// true; any other non-empty text, such as "0" or "False", sets false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(dt.Rows[n]["StockRoomId"].ToString()!="")
					{
						// Guid.Parse needs a valid GUID string; anything else throws.
						model.StockRoomId= Guid.Parse(dt.Rows[n]["StockRoomId"].ToString());
					}
					if(dt.Rows[n]["Volume"].ToString()!="")
					{
						model.Volume= decimal.Parse(dt.Rows[n]["Volume"].ToString());
					}
					if(dt.Rows[n]["PrintCount"].ToString()!="")
					{
						model.PrintCount= int.Parse(dt.Rows[n]["PrintCount"].ToString());
					}
					if(dt.Rows[n]["MergeOutputId"].ToString()!="")
					{
						model.MergeOutputId= Guid.Parse(dt.Rows[n]["MergeOutputId"].ToString());
					}
					if(dt.Rows[n]["BatchNumberId"].ToString()!="")
					{
						model.BatchNumberId= long.Parse(dt.Rows[n]["BatchNumberId"].ToString());
					}
					if(dt.Rows[n]["PackageCount"].ToString()!="")
					{
						model.PackageCount= decimal.Parse(dt.Rows[n]["PackageCount"].ToString());
					}
					if(dt.Rows[n]["ReceiveTime"].ToString()!="")
					{
						model.ReceiveTime= DateTime.Parse(dt.Rows[n]["ReceiveTime"].ToString());
					}
					if(dt.Rows[n]["SupplierOrderId"].ToString()!="")
					{
						model.SupplierOrderId= long.Parse(dt.Rows[n]["SupplierOrderId"].ToString());
					}
					model.ShipmentVoucherImg= dt.Rows[n]["ShipmentVoucherImg"].ToString();
		
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Data.DataTable GetAllList()
		{
			// Goes through this class's virtual GetList(string), so an override of that method
			// also changes this one.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		/// <summary>
		/// 分页获取数据实体列表
		/// </summary>
		public virtual PageData<BraveRel.Model.LogisticsData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			PageData<BraveRel.Model.LogisticsData> pd = new PageData<BraveRel.Model.LogisticsData>();
			int Counts = 0;
			// Counts receives the count the DAL returns, and that value becomes RecordCount below.
			System.Data.DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			List<BraveRel.Model.LogisticsData> list = DataTableToList(dt);
			foreach(BraveRel.Model.LogisticsData supply in list)
			{
				// Items are copied one by one in the DAL's row order.
				pd.Items.Add(supply);
			}
			pd.RecordCount = Counts;
			return pd;
		}

		/// <summary>
		/// 获取出库数据信息列表
		/// </summary>
		/// <returns></returns>
		public List<View_Output> GetOutputList(string dbName, string strWhere)
		{
			// A new OutputDataBll is built for the given database on each call. A null or empty
			// table gives an empty list, not null.
			OutputDataBll bll = new OutputDataBll(dbName);
			List<View_Output> listOutput = new List<View_Output>();
			System.Data.DataTable dt = bll.GetList(strWhere);
			if (dt != null && dt.Rows.Count > 0)
			{
				listOutput = Comm.DataTableHelper.DataTableToList<View_Output>(dt).ToList();
			}
			return listOutput;
		}


		/// <summary>
		/// 获取出库数据信息列表
		/// </summary>
		/// <returns></returns>
		public List<View_Output> GetOutputList(string dbName, long supplierOrderId)
		{
			OutputDataBll bll = new OutputDataBll(dbName);
			UnitDataBll unitBll = new UnitDataBll(dbName);

			// Details come from supplyDBName, not from dbName. A null result from GetModelList is
			// treated as an empty list.
			SupplierOrderDetail detailBll = new SupplierOrderDetail(supplyDBName);
			List<BraveRel.Model.SupplierOrderDetail> orderDetailList = detailBll.GetModelList(string.Format("SupplierOrderId={0}", supplierOrderId)) ?? new List<BraveRel.Model.SupplierOrderDetail>();

			List<View_Output> listOutput = new List<View_Output>();
			// With no detail rows, no output query is made and an empty list is returned.
			if (orderDetailList.Count > 0)
			{
				string where = "";
				// Example: details (OrderId 5, ProductId 9) and (5, 12) build " (OrderId=5 AND
				// ProductId=9)  OR  (OrderId=5 AND ProductId=12) ". That is then wrapped in outer
				// parentheses so it can be combined safely with other conditions.
				for (int i = 0; i < orderDetailList.Count; i++)
				{
					where += string.Format(" (OrderId={0} AND ProductId={1}) ", orderDetailList[i].OrderId, orderDetailList[i].ProductId);
					if (i < (orderDetailList.Count - 1))
					{
						where += " OR ";
					}
				}
				// Inside this branch at least one pair was appended, so this test always passes
				// here.
				if (!string.IsNullOrEmpty(where))
				{
					where = "(" + where + ")";
				}

				System.Data.DataTable dtOutput = bll.GetList(where);
				if (dtOutput != null && dtOutput.Rows.Count > 0)
				{
					listOutput = Comm.DataTableHelper.DataTableToList<View_Output>(dtOutput).ToList();
				}
				// Each output row is matched to a detail on both OrderId and ProductId.
				// FirstOrDefault takes the first detail when several share the pair, and rows with
				// no match keep their own values.
				foreach (View_Output item in listOutput)
				{
					BraveRel.Model.SupplierOrderDetail detailItem = orderDetailList.FirstOrDefault(t => (t.OrderId == item.OrderId && t.ProductId == item.ProductId));
					if (detailItem != null)
					{
						item.Price = detailItem.Price;
						item.OrderUnitId = detailItem.UnitId;
						item.OrderUnitCount = detailItem.UnitCount;
						item.OrderConversion =  detailItem.Conversion;
						// Each matched row triggers its own GetUnitName lookup in dbName.
						item.OrderUnitName = unitBll.GetUnitName(detailItem.UnitId);
					}
				}
			}
			return listOutput;
		}

		/// <summary>
		/// 获取出库数据信息sql
		/// </summary>
		/// <returns></returns>
		public string GetOutputSql(long supplierOrderId)
		{
			// Builds the same parenthesized OR filter as GetOutputList but runs no query. It
			// returns string.Empty when there are no details or when an exception occurs.
			string sql = string.Empty;
			SupplierOrderDetail detailBll = new SupplierOrderDetail(supplyDBName);
			try
			{
				string where = "";
				List<BraveRel.Model.SupplierOrderDetail> orderDetailList = detailBll.GetModelList(string.Format("SupplierOrderId={0}", supplierOrderId)) ?? new List<BraveRel.Model.SupplierOrderDetail>();
				for (int i = 0; i < orderDetailList.Count; i++)
				{
					where += string.Format(" (OrderId={0} AND ProductId={1}) ", orderDetailList[i].OrderId, orderDetailList[i].ProductId);
					if (i < (orderDetailList.Count - 1))
					{
						where += " OR ";
					}
				}
				if (!string.IsNullOrEmpty(where))
				{
					sql = "(" + where + ")";
				}
			}
			catch (Exception e)
			{
				// The exception is reported and swallowed. sql is assigned only after the loop
				// finishes, so a failure always yields an empty string.
				Comm.ExceptionHandler.HandleException(e);
			}
			return sql;
		}


		/// <summary>
		/// 保存物流信息
		/// </summary>
		/// <param name="list"></param>
		/// <param name="orderId"></param>
		/// <param name="feedbackState">0不反馈 1已完成 2部分完成/null</param>
		/// <returns></returns>
		public bool SaveLogisticData(List<Model.LogisticsData> list, long orderId, int feedbackState)
		{
			// feedbackState is passed through unchecked; its meaning, per the doc comment, is
			// applied by the DAL.
			return dal.SaveLogisticData(list, orderId, feedbackState);
		}


		/// <summary>
		/// 收货
		/// </summary>
		/// <param name="item"></param>
		/// <param name="feedbackState">0不反馈 1已完成 2部分完成/null</param>
		/// <returns></returns>
		public bool Receive(Model.LogisticsData item, int feedbackState)
		{
			return dal.Receive(item, feedbackState);
		}

		/// <summary>
		/// 收货
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Receive(List<Model.LogisticsData> list, long orderId)
		{
			// This list overload takes orderId and no feedbackState; all receiving logic is in the
			// DAL.
			return dal.Receive(list, orderId);
		}
		#endregion  BasicMethod
		#endregion  ExtensionMethod
	}
}
