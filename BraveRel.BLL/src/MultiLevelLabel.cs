/*
 * Business-layer wrapper for MultiLevelLabel records. It forwards each data operation to one
 * BraveRel.DAL.MultiLevelLabel instance, which the constructor creates. Exists, write, delete and
 * raw list calls pass their arguments straight through. The model-list methods turn the DataTable
 * from the data layer into models through DataTableToList. Save chooses Update or Add from an
 * Exists check in the same transaction, and GetPageData wraps one paged query and its count in a
 * PageData. Calls made through this honour overrides; the GetModelList overloads call dal.GetList
 * directly.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;


namespace BraveRel.BLL
{
	/// <summary>
	/// MultiLevelLabel
	/// </summary>
	public class MultiLevelLabel
	{
		/// <summary>
		/// Assigned by exactly one of the two constructors and shared by every forwarding method;
		/// the class has no other field.
		/// </summary>
		private readonly BraveRel.DAL.MultiLevelLabel dal;
        public MultiLevelLabel()
		{
            dal = new BraveRel.DAL.MultiLevelLabel();
        }
        /// <summary>
        /// dbName goes unchanged to the data-layer constructor; this class does not use it
        /// otherwise.
        /// </summary>
        public MultiLevelLabel(string dbName)
        {
            dal = new BraveRel.DAL.MultiLevelLabel(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional and defaults to null; it is passed on to the data layer as given.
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
        /// 增加或修改一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.MultiLevelLabel model)
        {
            // Supplies a null transaction, so the existence check and the write both take the
            // transaction overloads with tran null.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或修改一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.MultiLevelLabel model, SqlTransaction tran)
        {
            // The choice between add and update rests only on whether a row with model.Id exists.
            // The check goes through Exists(long), which is given tran. Exists, Update and Add are
            // all virtual, so overriding any of them changes this choice.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MultiLevelLabel model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelLabel model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MultiLevelLabel model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelLabel model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// setAttSql and where reach the data layer exactly as the caller built them; nothing
			// here inspects them.
			return dal.Update(setAttSql,where);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as a single string without splitting or checking here.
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
        /// 根据查询条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The int result from the data layer is returned as is, whereas the other delete
            // methods return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据查询条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MultiLevelLabel GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MultiLevelLabel GetModel(string strWhere)
		{
            // Reads and maps all rows matching strWhere, then returns only the first. Two matches
            // give a two-item list and lists[0]; no match gives null. Row order is whatever the
            // data layer returns.
            List<BraveRel.Model.MultiLevelLabel> lists = GetModelList(strWhere);
            return lists.Count > 0 ? lists[0] : null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere">查询表达式</param>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="top">获取数据条数</param>
		/// <param name="fileNames">欲获取的字段逗号分割，如传入空则取得全部字段数据</param>
		/// <param name="strWhere">查询表达式</param>
		/// <param name="orderBy">排序</param>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelLabel> GetModelList()
		{
			// Uses dal.GetList("") directly, so overriding GetList or GetAllList leaves this
			// result unchanged; only the mapping step is virtual.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelLabel> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelLabel> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			// The selected columns must cover Id, ManuLabelId, CustomerId, OrderIndex and Release,
			// since DataTableToList reads each by name and a DataRow throws for a missing column.
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.MultiLevelLabel> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer fills Counts through the out parameter; the rows are then mapped.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MultiLevelLabel> DataTableToList(DataTable dt)
		{
			// An empty table gives an empty, non-null list; dt must not be null because its Rows
			// are read immediately.
			List<BraveRel.Model.MultiLevelLabel> modelList = new List<BraveRel.Model.MultiLevelLabel>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.MultiLevelLabel model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.MultiLevelLabel();
					// DBNull.ToString yields an empty string, so a null cell is skipped and the
					// property keeps its default. Non-empty text that does not parse makes Parse
					// throw.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManuLabelId"].ToString()!="")
					{
						model.ManuLabelId=long.Parse(dt.Rows[n]["ManuLabelId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						// The cell's text must be in a form Guid.Parse accepts.
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or a case-insensitive "true" sets Release. A boolean cell
						// reading True maps to true; "0", "False" or any other non-empty text maps
						// to false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// One model per row, in row order, so list index n corresponds to row n.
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
			// Routes through the virtual GetList(string) with an empty filter, so an override of
			// that method changes this too.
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
        /// Same paged call with fldName also passed to the data layer; no model-list method goes
        /// through it.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MultiLevelLabel> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MultiLevelLabel> pageData = new BraveRel.Model.PageData<BraveRel.Model.MultiLevelLabel>();
            // The out argument overwrites this starting value.
            int Counts = 0;
            // this.GetList and this.DataTableToList are virtual, so overrides of either change the
            // page built here.
            DataTable ds = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.MultiLevelLabel> lists = this.DataTableToList(ds);
            // Models are appended to the PageData's existing Items collection one at a time.
            foreach (BraveRel.Model.MultiLevelLabel userInfo in lists)
            {
                pageData.Items.Add(userInfo);
            }
            // RecordCount holds the count reported by the paged query, not the number of items
            // copied onto this page.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
