/*
 * Business-layer wrapper for table-column records. Every operation forwards to the
 * BraveRel.DAL.TableColumn held in dal, which one of the two constructors creates. The DAL returns
 * DataTable results, and DataTableToList turns them into model objects; GetModel(string), the
 * GetModelList overloads and GetPageData all share that mapper. Save probes Exists and then calls
 * Update or Add. The overloads that take a SqlTransaction pass it through, so a caller can group
 * several writes in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using BraveRel.Model;

namespace BraveRel.BLL
{
	public class TableColumn 
	{
		/// <summary>
		/// Set once in a constructor and never replaced, so every call on an instance goes to the
		/// same DAL object.
		/// </summary>
		private readonly BraveRel.DAL.TableColumn dal;
		public TableColumn()
		{
			// The parameterless DAL constructor is used; which connection it uses is decided
			// inside the DAL.
			this.dal = new BraveRel.DAL.TableColumn();
		}
		/// <summary>
		/// 数据库链接
		/// </summary>
		/// <param name="dbName"></param>
		public TableColumn(string dbName)
		{
			// dbName goes to the DAL unchanged; this class does not check or interpret it.
			this.dal = new BraveRel.DAL.TableColumn(dbName);
		}	
		
		#region  BasicMethod

        /// <summary>
        /// 是否存主键ID的记录
        /// </summary>
        public virtual bool Exists(int Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so a call without it runs outside any transaction the caller
			// holds.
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
        public virtual bool Save(BraveRel.Model.TableColumn model)
		{
			// Passes a null transaction, so the Exists probe and the following write both run
			// without one.
			return Save(model, null);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.TableColumn model, SqlTransaction tran)
		{
			// Save chooses between update and insert by first probing Exists(model.Id). That probe
			// runs on tran, as does the Update or Add that follows.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			else
			{
				// Reached when Exists reports no row for model.Id; Add's bool result is returned
				// as is.
				return Add(model, tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.TableColumn model)
		{
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.TableColumn model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.TableColumn model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.TableColumn model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
		{
			// Both the set text and the where text are handed on as strings; how they become a
			// statement is decided by the DAL.
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新记录 -- 设置更新内容
		/// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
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
			// ids is passed as a single string, in whatever format the DAL expects.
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
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int result, unlike DeleteList, which returns bool.
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TableColumn GetModel(int Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.TableColumn GetModel(string strWhere)
		{
			// Loads and maps every row that matches strWhere, then keeps only the first. When
			// nothing matches, the result is null rather than an empty model.
			List<BraveRel.Model.TableColumn> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.TableColumn> GetModelList()
		{
			// Passes an empty where string, the same call GetAllList makes, so no filter is added
			// here.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TableColumn> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.TableColumn> GetModelList(int top,string fileNames, string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表，分页器
		/// </summary>
        public virtual List<BraveRel.Model.TableColumn> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            // Counts comes straight from the DAL's out parameter; only the rows in dt are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 数据表转换数据集DataTable -> List
		/// </summary>
        public virtual List<BraveRel.Model.TableColumn> DataTableToList(DataTable dt)
		{
            List<BraveRel.Model.TableColumn> modelList = new List<BraveRel.Model.TableColumn>();
			// dt must not be null, because Rows is read before any check. An empty table gives an
			// empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.TableColumn model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.TableColumn();
                    // A NULL column becomes an empty string through ToString, so this test leaves
                    // Id at its default. int.Parse therefore runs only on non-empty text, and
                    // non-numeric text would throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = int.Parse(dt.Rows[n]["Id"].ToString());
					}
                    if (dt.Rows[n]["TableId"].ToString() != "")
					{
						// TableId is parsed as long, so text such as "9000000000" fits where
						// int.Parse would overflow.
						model.TableId = long.Parse(dt.Rows[n]["TableId"].ToString());
					}
                    // Text columns are copied with ToString, so a NULL value becomes an empty
                    // string rather than null.
                    model.TableName = dt.Rows[n]["TableName"].ToString();
                    model.FieldName = dt.Rows[n]["FieldName"].ToString();
                    model.FieldCaption = dt.Rows[n]["FieldCaption"].ToString();
                    model.FieldCaptionEN = dt.Rows[n]["FieldCaptionEN"].ToString();
                    if (dt.Rows[n]["ColumnWidth"].ToString() != "")
					{
						model.ColumnWidth = int.Parse(dt.Rows[n]["ColumnWidth"].ToString());
					}
                    if (dt.Rows[n]["IsSortable"].ToString() != "")
					{
						// "1", or "true" in any case, maps to true. Any other non-empty text, such
						// as "0" or "False", maps to false, and an empty value leaves the property
						// at its default.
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
						// IsOptional follows the same mapping as IsSortable.
						if ((dt.Rows[n]["IsOptional"].ToString()=="1")||(dt.Rows[n]["IsOptional"].ToString().ToLower()=="true"))
						{
                            model.IsOptional = true;
						}
						else
						{
                            model.IsOptional = false;
						}
					}
                    if (dt.Rows[n]["IsShow"].ToString() != "")
					{
						if ((dt.Rows[n]["IsShow"].ToString()=="1")||(dt.Rows[n]["IsShow"].ToString().ToLower()=="true"))
						{
                            model.IsShow = true;
						}
						else
						{
                            model.IsShow = false;
						}
					}
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
					{
						// SortNumber is parsed only when non-empty; for example, "5" gives 5.
						model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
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
			// The same unfiltered query as GetModelList(), but it returns the raw DataTable.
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
			// fldName is forwarded unchanged along with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod
        public virtual PageData<BraveRel.Model.TableColumn> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.TableColumn> pageData = new PageData<Model.TableColumn>();
            int Counts = 0;
            // Goes through this.GetList rather than dal, so a subclass override of the paging
            // GetList also changes GetPageData.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.TableColumn> lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                // Copies each mapped item into the Items collection that pageData already holds.
                pageData.Items.Add(item);
            }
            // RecordCount takes the Counts value the DAL returned, not lst.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }
        

    }
}
