/*
 * Business-layer wrapper for table-column-use records. Each method forwards to the
 * BraveRel.DAL.TableColumnUse held in dal, and DataTable results become
 * BraveRel.Model.TableColumnUse objects through DataTableToList. Compared with the plain column
 * records, each row here also carries ManufacturersId and AccountId as Guids, plus a Remark text.
 * Save chooses Update or Add by probing Exists on the same transaction. GetPageData wraps the
 * paging path, which runs GetList with out Counts and then DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using BraveRel.Model;

namespace BraveRel.BLL
{
	public class TableColumnUse 
	{
		/// <summary>
		/// Assigned only in the constructors; readonly keeps one DAL object for the life of this
		/// instance.
		/// </summary>
		private readonly BraveRel.DAL.TableColumnUse dal;
		public TableColumnUse()
		{
			this.dal = new BraveRel.DAL.TableColumnUse();
		}
		/// <summary>
		/// 数据库链接
		/// </summary>
		/// <param name="dbName"></param>
		public TableColumnUse(string dbName)
		{
			// dbName is passed to the DAL as is.
			this.dal = new BraveRel.DAL.TableColumnUse(dbName);
		}	
		
		#region  BasicMethod

        /// <summary>
        /// 是否存主键ID的记录
        /// </summary>
        public virtual bool Exists(int Id, SqlTransaction tran = null)
		{
			// With tran left null, the check runs without a transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存指定条件的记录 
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.TableColumnUse model)
		{
			// Delegates with a null transaction, so the Exists probe and the write both run
			// outside one.
			return Save(model, null);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.TableColumnUse model, SqlTransaction tran)
		{
			// Update or insert is decided by Exists(model.Id), which runs on tran too.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			else
			{
				// Taken when Exists found no row for model.Id; Add's bool is returned directly.
				return Add(model, tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.TableColumnUse model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.TableColumnUse model, SqlTransaction tran)
		{
			// The transaction is only passed along; this class neither commits nor rolls it back.
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.TableColumnUse model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.TableColumnUse model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			// The caller supplies both the set text and the where text, and nothing here checks
			// them.
			return dal.Update(setAttSql,where,tran);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(int Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(int Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			// ids travels as one string alongside the caller's transaction.
			return dal.DeleteList(ids, tran);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			// Returns the int the DAL gives back.
			return dal.DeleteByWhere(where, tran);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TableColumnUse GetModel(int Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TableColumnUse GetModel(string strWhere)
		{
			// Loads every match for strWhere and keeps the first, in whatever order the DAL
			// returned the rows. Returns null when none match.
			List<BraveRel.Model.TableColumnUse> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 得到数据集DataTable行数 列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// Top数量 得到数据集DataTable行数 列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TableColumnUse> GetModelList()
		{
			// An empty where string means no filter is added here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TableColumnUse> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TableColumnUse> GetModelList(int top,string fileNames, string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表，分页器
		/// </summary>
        public virtual List<BraveRel.Model.TableColumnUse> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // The DAL fills Counts before the rows are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 数据表转换数据集DataTable -> List
		/// </summary>
        public virtual List<BraveRel.Model.TableColumnUse> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.TableColumnUse> modelList = new List<BraveRel.Model.TableColumnUse>();
			// dt is dereferenced without a null check, so callers must pass a table; zero rows
			// yields an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.TableColumnUse model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.TableColumnUse();
                    if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = int.Parse(dt.Rows[n]["Id"].ToString());
					}
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						// Non-empty text must be in Guid format, or new Guid throws
						// FormatException. An empty value from NULL leaves the default Guid.
						model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
                    if (dt.Rows[n]["AccountId"].ToString() != "")
					{
						// AccountId follows the same Guid rule as ManufacturersId.
						model.AccountId = new Guid(dt.Rows[n]["AccountId"].ToString());
					}
                    if (dt.Rows[n]["TableId"].ToString() != "")
					{
						model.TableId = long.Parse(dt.Rows[n]["TableId"].ToString());
					}
                    // These text fields become empty strings when the column is NULL.
                    model.TableName = dt.Rows[n]["TableName"].ToString();
                    model.FieldName = dt.Rows[n]["FieldName"].ToString();
                    model.FieldCaption = dt.Rows[n]["FieldCaption"].ToString();
                    model.FieldCaptionEN = dt.Rows[n]["FieldCaptionEN"].ToString();
                    if (dt.Rows[n]["ColumnWidth"].ToString() != "")
					{
						model.ColumnWidth = int.Parse(dt.Rows[n]["ColumnWidth"].ToString());
					}
                    if (dt.Rows[n]["IsShow"].ToString() != "")
					{
						// "1", or "true" in any case, gives true. Any other non-empty value, such
						// as "0", gives false, and an empty value leaves IsShow at its default.
						if ((dt.Rows[n]["IsShow"].ToString()=="1")||(dt.Rows[n]["IsShow"].ToString().ToLower()=="true"))
						{
                            model.IsShow = true;
						}
						else
						{
                            model.IsShow = false;
						}
					}
                    if (dt.Rows[n]["IsSortable"].ToString() != "")
					{
						// IsSortable uses the same mapping as IsShow.
						if ((dt.Rows[n]["IsSortable"].ToString()=="1")||(dt.Rows[n]["IsSortable"].ToString().ToLower()=="true"))
						{
                            model.IsSortable = true;
						}
						else
						{
                            model.IsSortable = false;
						}
					}
                    if (dt.Rows[n]["IsOptional"].ToString() != "")
					{
						if ((dt.Rows[n]["IsOptional"].ToString()=="1")||(dt.Rows[n]["IsOptional"].ToString().ToLower()=="true"))
						{
                            model.IsOptional = true;
						}
						else
						{
                            model.IsOptional = false;
						}
					}
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
					{
						// int.Parse applies only when SortNumber has text; for example, "3" gives
						// 3.
						model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
					}
                    // Every column named in this method must exist in dt, or the row indexer
                    // throws.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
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
			// Shortcut for the unfiltered DataTable query.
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
			// fldName is forwarded unchanged with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod
        public virtual PageData<BraveRel.Model.TableColumnUse> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.TableColumnUse> pageData = new PageData<Model.TableColumnUse>();
            int Counts = 0;
            // Calls the virtual GetList on this, so a subclass override is used for the page query
            // as well.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.TableColumnUse> lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                pageData.Items.Add(item);
            }
            // RecordCount comes from the DAL's Counts, not from the number of items copied.
            pageData.RecordCount = Counts;
            return pageData;
        }
	}
}
