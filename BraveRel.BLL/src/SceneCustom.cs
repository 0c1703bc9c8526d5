/*
 * Forwards SceneCustom operations, keyed by a long Id and holding ManufacturersId, SceneId, IsHide
 * and UpdateTime, to a data-access object created in the constructor. Its Exists(long) takes no
 * transaction, so Save splits into two paths. With a transaction it tries Update and then Add.
 * Without one it checks Exists first. Queries return the DAL's DataTable or models built by
 * DataTableToList, and GetPageData combines the paged query with that mapping. Every member is
 * virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	
	/// <summary>
	/// BLL:SceneCustom
	/// </summary>
	public class SceneCustom
	{
		/// <summary>
		/// This data-access object is created per instance and reused by every call.
		/// </summary>
		private readonly BraveRel.DAL.SceneCustom dal;
		public SceneCustom()
		{
			dal =new BraveRel.DAL.SceneCustom();
		}

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			// Unlike the other Exists overloads that take a key, this one has no transaction
			// parameter, so it always runs outside a transaction.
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
		/// 添加或更新数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SceneCustom model)
		{
			// Passes null as tran, so Save takes the Exists-then-write path.
			return Save(model, null);
		}

        /// <summary>
        /// 添加或更新数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SceneCustom model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Insert versus update is decided on Id alone, not on ManufacturersId and SceneId. A
			// model whose Id is not found therefore goes to Add, even if a row with the same pair
			// exists. Inside a transaction the update is tried on tran first, and Add follows when
			// it changes no row.
			if (tran != null)
			{
				// || short-circuits, so Add runs only when Update returns false, and a true from
				// Update ends Save. Exists is not used here because it takes no transaction.
				return Update(model, tran) || Add(model, tran);
			}
			if (Exists(model.Id))
			{
				// tran is null on this branch, so the transactional overloads of Update and Add
				// receive null instead of the one-argument overloads being called.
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
		public virtual bool Add(BraveRel.Model.SceneCustom model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SceneCustom model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The caller's transaction is forwarded, and this class never commits or rolls it
            // back.
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SceneCustom model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SceneCustom model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are raw caller text, passed through as they are.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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

        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as one unsplit string.
			return dal.DeleteList(ids );
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        //按条件删除数据
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int unchanged.
            return dal.DeleteByWhere(where);
        }

        //按条件删除数据
        public virtual int DeleteByWhere(string where,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SceneCustom GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// Maps all matching rows and returns the first, or null when none match. The DAL's order
        /// decides which row is first.
        /// </summary>
        public virtual BraveRel.Model.SceneCustom GetModel(string strWhere)
        {
            List<BraveRel.Model.SceneCustom> objList = GetModelList(strWhere);
            if (objList.Count > 0)
            {
                return objList[0];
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SceneCustom> GetModelList()
        {
            // An empty condition gives the unfiltered list as models.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SceneCustom> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SceneCustom> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SceneCustom> GetModelList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL assigns Counts through the out parameter before the rows are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
            return DataTableToList(dt);
        }      
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SceneCustom> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SceneCustom> modelList = new List<BraveRel.Model.SceneCustom>();
			// dt must not be null, because Rows is read at once. An empty table returns an empty
			// list.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.SceneCustom model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SceneCustom();
					// Typed columns are parsed only when their text is non-empty, so DBNull leaves
					// the default. Id uses long.Parse, and SceneId and ManufacturersId use
					// Guid.Parse. Unreadable text throws and stops the whole conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
				{
					model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
				}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
				}
					if(dt.Rows[n]["SceneId"].ToString()!="")
				{
					model.SceneId= Guid.Parse(dt.Rows[n]["SceneId"].ToString());
				}
				if(dt.Rows[n]["IsHide"].ToString()!="")
				{
					// "1" or any casing of "true" sets IsHide, and other non-empty text such as
					// "0" clears it.
					if((dt.Rows[n]["IsHide"].ToString()=="1")||(dt.Rows[n]["IsHide"].ToString().ToLower()=="true"))
					{
					model.IsHide=true;
					}
					else
					{
						model.IsHide=false;
					}
				}
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
				{
					// UpdateTime is read from the cell's text with DateTime.Parse under the
					// current culture.
					model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
				}
					// Adds one model per row, in table order.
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
			// Returns the raw unfiltered table through the virtual GetList(string).
			return GetList("");
		}

		#endregion  BasicMethod
		#region  ExtensionMethod	
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList( string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList( strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Works like the previous paged overload, with fldName passed to the DAL first.
            return dal.GetList( fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.SceneCustom> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			BraveRel.Model.PageData<BraveRel.Model.SceneCustom> obj = new BraveRel.Model.PageData<BraveRel.Model.SceneCustom>();
			// The out argument below always replaces this starting value.
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			// Goes through the virtual GetList and DataTableToList, so an override of either one
			// changes what the page holds.
			foreach (BraveRel.Model.SceneCustom model in DataTableToList(dt))
			{
                obj.Items.Add(model);			
			}
            // RecordCount holds the DAL's count and is set apart from Items rather than derived
            // from them.
            obj.RecordCount = Counts;
			return obj;
		}
		#endregion  ExtensionMethod
	}
}
