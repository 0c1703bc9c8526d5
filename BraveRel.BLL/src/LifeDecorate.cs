/*
 * Business-layer wrapper for LifeDecorate records keyed by a 64-bit Id. Every call forwards to a
 * BraveRel.DAL.LifeDecorate instance made in the constructor. Writes have overloads with and
 * without a SqlTransaction so the caller can group them, and Save chooses insert or update by
 * checking the Id first. Reads return a DataTable, or a list of models built by DataTableToList,
 * which also parses date and flag columns. Every member is virtual and the composite methods call
 * through this object, so overriding a basic method in a subclass also changes Save, GetAllList
 * and GetPageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// LifeDecorate
	/// </summary>
	public class LifeDecorate
	{
		/// <summary>
		/// Assigned once by a constructor and used by every method of this object.
		/// </summary>
		private readonly BraveRel.DAL.LifeDecorate dal;
		public LifeDecorate()
		{
			dal = new BraveRel.DAL.LifeDecorate();
		}
	    /// <summary>
	    /// dbName is passed unchanged to the data-layer constructor.
	    /// </summary>
	    public LifeDecorate(string dbName)
	    {
	        dal = new BraveRel.DAL.LifeDecorate(dbName);
	    }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so Exists(id) runs with no transaction.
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
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorate model)
		{
		    // With a null transaction, the check and the write are separate calls that this layer
		    // does not group.
		    return Save(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorate model, SqlTransaction tran)
        {
            // Insert-or-update keyed on Id: an existing Id goes to Update and any other goes to
            // Add. The existence check is given tran too, and virtual overrides of Exists, Update
            // and Add are the ones used.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorate model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorate model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorate model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorate model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The SET text and the condition go through unchanged, and the bool is whatever the
            // data layer returns.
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
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids travels as one string, and the data layer settles its format.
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
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete, this returns the data layer's int.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LifeDecorate GetModel(Int64 Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LifeDecorate GetModel(string strWhere)
		{
			// Reads and maps every matching row, then keeps the first, or returns null when
			// nothing matched.
			List<BraveRel.Model.LifeDecorate> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorate> GetModelList()
		{
		   // Calls dal directly with an empty condition, so it bypasses any override of
		   // GetList(string), unlike GetAllList.
		   DataTable dt =dal.GetList("");
           return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LifeDecorate> GetModelList(string strWhere)
		{
			DataTable dt =dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorate> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every mapped column by name. If fileNames leaves one out, such
            // as VRUrl, the row indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取分页的实体类的集合
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorate> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer sets Counts for the same query, and this method passes it straight
            // out.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorate> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.LifeDecorate> modelList = new List<BraveRel.Model.LifeDecorate>();
			// There is no null check here, so dt must be a table or this line throws
			// NullReferenceException.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LifeDecorate model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LifeDecorate();
					// DBNull prints as an empty string, so typed fields are parsed only from
					// non-empty cells and otherwise keep their defaults. Text that is not a valid
					// number or Guid throws FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.Title=dt.Rows[n]["Title"].ToString();
					model.SubTitle=dt.Rows[n]["SubTitle"].ToString();
					model.CoverImg=dt.Rows[n]["CoverImg"].ToString();
					if(dt.Rows[n]["StyleId"].ToString()!="")
					{
						model.StyleId=long.Parse(dt.Rows[n]["StyleId"].ToString());
					}
					if(dt.Rows[n]["SpaceId"].ToString()!="")
					{
						model.SpaceId=long.Parse(dt.Rows[n]["SpaceId"].ToString());
					}
					if(dt.Rows[n]["VirtualQty"].ToString()!="")
					{
						model.VirtualQty=int.Parse(dt.Rows[n]["VirtualQty"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// '1', or 'true' in any letter case, gives true; other text, such as '0',
						// gives false. A bit column read as bool prints 'True', which lowercases
						// to a match.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// Text fields are copied as they are, and DBNull becomes the empty string, not
					// null.
					model.Creater=dt.Rows[n]["Creater"].ToString();
					// A DateTime cell is printed in the current culture's default format and
					// parsed back with the same culture. That format carries whole seconds only,
					// so fractional seconds are lost, and UpdateTime below behaves the same way.
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					model.Remark=dt.Rows[n]["Remark"].ToString();
					model.Describe=dt.Rows[n]["Describe"].ToString();
					model.VRUrl=dt.Rows[n]["VRUrl"].ToString();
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
			// Uses the virtual GetList(string), so a subclass override applies.
			return GetList("");
		}

		/// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            
        }
        /// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
		/// 获得PageData数据列表
		/// </summary>
	    public virtual PageData<BraveRel.Model.LifeDecorate> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	    {
            PageData<BraveRel.Model.LifeDecorate> pageData = new PageData<BraveRel.Model.LifeDecorate>();
            int Counts;
            // Goes through this object's overridable GetList and DataTableToList rather than
            // calling dal directly.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach(BraveRel.Model.LifeDecorate  model in  this.DataTableToList( dt ) )
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the Counts from the paged query, not the number of items added.
            pageData.RecordCount = Counts;
            return pageData;
	    }
        #endregion

    }
}
