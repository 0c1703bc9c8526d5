/*
 * Wraps the data-access object for category records carrying Name, Parent, LevelNum, ImgName,
 * OrderIndex and a Release flag, and adds upsert, first-match lookup and conversion of DataTable
 * rows into models. Every write, delete and DataTable query is delegated to the dal instance the
 * constructor creates, with an optional SqlTransaction passed along. Reads that return models go
 * from dal to a DataTable and then to DataTableToList, which here also accepts a null table.
 * GetModel(string) and GetPageData sit on top of those list methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{ 
	/// <summary>
	/// 供应链分类
	/// </summary>
	public class SupplyCategory
	{
   		/// <summary>
   		/// Readonly and set only in the constructor, so an instance's dal never changes.
   		/// </summary>
   		private readonly BraveRel.DAL.SupplyCategory dal;
		public SupplyCategory()
		{
			dal=new BraveRel.DAL.SupplyCategory();
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is passed on so that Save can check and write within one caller transaction.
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
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.SupplyCategory model)
		{
			return Save(model, null);
		}

		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.SupplyCategory model, SqlTransaction tran)
		{
			// Whether model.Id exists selects Update or Add; for example, Id 3 with row 3 present
			// is updated, otherwise a new row is added. Passing tran to both steps keeps them in
			// the same transaction when one is supplied.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			return Add(model, tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplyCategory model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplyCategory model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplyCategory model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplyCategory model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}

		/// <summary>
		/// 更新特殊字段
		/// </summary>
		/// <param name="setAttSql">更新后字段及值</param>
		/// <param name="where">where条件（不含 where）</param>
		/// <returns></returns>
		public virtual bool Update(string setAttSql, string where)
		{
		// The fragments are sent to dal as given; nothing here checks them.
		return dal.Update( setAttSql, where);
		}
		/// <summary>
		/// 更新特殊字段
		/// </summary>
		/// <param name="setAttSql">更新后字段及值</param>
		/// <param name="where">where条件（不含 where）</param>
		/// <returns></returns>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
		return dal.Update( setAttSql, where,tran);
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
			return dal.DeleteList(ids );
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
			// Gives back dal's int result, not a bool like the Id-based deletes.
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}
		#endregion  BasicMethod

		/// <summary>
		/// 得到模型
		/// </summary>
		public virtual BraveRel.Model.SupplyCategory GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到模型
		/// </summary>
		public virtual BraveRel.Model.SupplyCategory GetModel(string strWhere)
		{
			// Only the first converted model is returned, in dal's row order, and an empty match
			// returns null. Because DataTableToList here treats a null table as empty, a null
			// table from dal also ends in null rather than an exception.
			List<BraveRel.Model.SupplyCategory> ls=GetModelList(strWhere);
			if (ls.Count<=0)
			{
				 return null;
			}
			return ls[0];
		}
		
		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual List<BraveRel.Model.SupplyCategory> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual List<BraveRel.Model.SupplyCategory> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual List<BraveRel.Model.SupplyCategory> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得列表 带总数
		/// </summary>
		public virtual List<BraveRel.Model.SupplyCategory> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is set by dal through out; a null dt still gives an empty list.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 数据表转List
		/// </summary>
		public virtual List<BraveRel.Model.SupplyCategory> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SupplyCategory> modelList = new List<BraveRel.Model.SupplyCategory>();
            // A null table returns the empty list instead of failing at dt.Rows, so the list and
            // page methods turn a null table from dal into no rows.
            if (dt == null)
            {
                return modelList;
            }
			int rowsCount = dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.SupplyCategory model;
				for (int n = 0; n < rowsCount; n++)
				{					
                    // A new model per row, so a skipped empty column keeps the default rather than
                    // an earlier row's value.
                    model = new BraveRel.Model.SupplyCategory();					
					// Empty text, as produced by DBNull.ToString(), skips the parse and keeps the
					// default; other non-numeric text throws FormatException. All seven columns
					// named in this loop must be in dt, or the DataRow indexer throws
					// ArgumentException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
					    model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					model.Name=dt.Rows[n]["Name"].ToString();
					// Parent and LevelNum follow the same check-then-parse rule; a LevelNum beyond
					// int's range throws OverflowException.
					if(dt.Rows[n]["Parent"].ToString()!="")
					{
					    model.Parent=long.Parse(dt.Rows[n]["Parent"].ToString());
					}
					if(dt.Rows[n]["LevelNum"].ToString()!="")
					{
					    model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
					}
					// Name and ImgName are copied as text, so a DBNull becomes an empty string.
					model.ImgName=dt.Rows[n]["ImgName"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
					    model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						 // Only "1" or "true" in any letter case set true; "0", "false" or any
						 // other non-empty text set false, and an empty value skips both branches
						 // and keeps the default.
						 if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release= true;
						}
						else
						{
						model.Release=false;
						}
					}

					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
			return GetList("");
		}
		
        /// <summary>
		/// 获得列表 带总数
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 获得列表 带总数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplyCategory> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplyCategory> pd = new PageData<BraveRel.Model.SupplyCategory>();
            int rowCount = 0;
            // rowCount receives dal's count through out and becomes RecordCount; Items gets the
            // converted rows, which number zero if dal returned a null table.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out rowCount);
            List<BraveRel.Model.SupplyCategory> ls = DataTableToList(dt);
            foreach(BraveRel.Model.SupplyCategory model in ls)
            {
                pd.Items.Add(model);
            }
            pd.RecordCount = rowCount;
            return pd;
        }
	} 
}
