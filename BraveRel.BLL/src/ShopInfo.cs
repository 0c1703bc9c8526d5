/*
 * Business-layer access to shop records. A record holds a name, an address with coordinates,
 * contact details, media file names, region codes, QYBBeginTime and QYBEndTime. Each call is
 * forwarded to a DAL object of the same name, and DataTable results become models in
 * DataTableToList. Writes have overloads taking a SqlTransaction, forwarded unchanged so several
 * writes can join one transaction the caller opens and commits. Save looks up the Id with Exists
 * before choosing Update or Add, and the paged, list and single-model reads share DataTableToList
 * for mapping. All members are virtual, so a subclass can swap one step without rewriting the
 * others.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL{
	/// <summary>
	/// ShopInfo
	/// </summary>
	public class ShopInfo
	{
		/// <summary>
		/// The DAL object is made once per instance and is the class's only state.
		/// </summary>
		private readonly BraveRel.DAL.ShopInfo dal=new BraveRel.DAL.ShopInfo();
		public ShopInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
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
		/// 添加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopInfo model)
		{
			// Equivalent to Save(model, tran) with tran null.
			return Save(model, null);;
		}

		/// <summary>
		/// 添加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShopInfo model, SqlTransaction tran)
		{
			// Only Id decides insert or update. The virtual Exists(long) used here is given tran.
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
		public virtual bool Add(BraveRel.Model.ShopInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShopInfo model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShopInfo model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}

	    /// <summary>
	    /// 根据条件更新数据
	    /// </summary>
	    public virtual bool Update(string setAttSql, string where)
	    {
	        return dal.Update(setAttSql, where);
	    }

	    /// <summary>
	    /// 根据条件更新数据
	    /// </summary>
	    public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
	    {
	        return dal.Update(setAttSql, where,tran);
	    }

	    /// <summary>
	    /// Deletes a single row by Id through the DAL; its bool result is passed back unchanged.
	    /// </summary>
	    public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}

		public virtual bool Delete(long Id, SqlTransaction tran)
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
			return dal.DeleteList(ids,tran);
		}

	    /// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int rather than a bool, so the caller gets whatever count the DAL
			// reports.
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
		public virtual BraveRel.Model.ShopInfo GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

		/// <summary>
		/// 返回满足条件的第一个实体类
		/// </summary>
		public virtual BraveRel.Model.ShopInfo GetModel(string strWhere)
		{
			// Maps every matching row before taking the first, so a loose condition reads the
			// whole match; the result is null when nothing matches.
			var list = GetModelList(strWhere);
			return list.Count > 0 ? list[0] : null;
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
		public virtual List<BraveRel.Model.ShopInfo> GetModelList()
		{
			// Reads through dal directly, bypassing the virtual GetList(string) that GetAllList
			// uses.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopInfo> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShopInfo> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <param name="orderBy">排序</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="Counts">总条数</param>
		public virtual List<BraveRel.Model.ShopInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShopInfo> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShopInfo> modelList = new List<BraveRel.Model.ShopInfo>();
			// With zero rows the method returns an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShopInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShopInfo();
					// ToString turns a DBNull cell into "", which is why each typed column is
					// checked for "" before parsing. A filled cell that does not parse throws, and
					// the list call fails as a whole.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws FormatException for text that is not a Guid.
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Plain text columns are assigned without a check, so a NULL in the database
					// shows up as "" on the model.
					model.ShopName=dt.Rows[n]["ShopName"].ToString();
					model.MainBusiness=dt.Rows[n]["MainBusiness"].ToString();
					model.CategoryIds=dt.Rows[n]["CategoryIds"].ToString();
					model.StyleIds=dt.Rows[n]["StyleIds"].ToString();
					model.ShopAddress=dt.Rows[n]["ShopAddress"].ToString();
					if(dt.Rows[n]["Longitude"].ToString()!="")
					{
						// decimal.Parse follows the current culture, so text like "121.5" reads as
						// 121.5 only where "." is the decimal separator.
						model.Longitude=decimal.Parse(dt.Rows[n]["Longitude"].ToString());
					}
					if(dt.Rows[n]["Latitude"].ToString()!="")
					{
						model.Latitude=decimal.Parse(dt.Rows[n]["Latitude"].ToString());
					}
					model.Linkman=dt.Rows[n]["Linkman"].ToString();
					model.LinkPhone=dt.Rows[n]["LinkPhone"].ToString();
					if(dt.Rows[n]["IsShowPrice"].ToString()!="")
					{
						// IsShowPrice is true for "1" or "true" in any casing. Other non-empty
						// text, such as "0", gives false, and an empty cell keeps the default.
						if((dt.Rows[n]["IsShowPrice"].ToString()=="1")||(dt.Rows[n]["IsShowPrice"].ToString().ToLower()=="true"))
						{
						model.IsShowPrice=true;
						}
						else
						{
							model.IsShowPrice=false;
						}
					}
					model.Module1=dt.Rows[n]["Module1"].ToString();
					model.Module2=dt.Rows[n]["Module2"].ToString();
					model.Module3=dt.Rows[n]["Module3"].ToString();
					model.ImgName=dt.Rows[n]["ImgName"].ToString();
					model.LogoName=dt.Rows[n]["LogoName"].ToString();
					model.VideoName=dt.Rows[n]["VideoName"].ToString();
					model.Description=dt.Rows[n]["Description"].ToString();
					model.ShopCode=dt.Rows[n]["ShopCode"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The cell is turned into text and read back by DateTime.Parse, which uses
						// the current culture.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Same rule as IsShowPrice: "1" or any casing of "true" is true, and any
						// other filled text is false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					// ShipType is kept as text, while ReturnType and PackingType below are parsed
					// as int.
					model.ShipType=dt.Rows[n]["ShipType"].ToString();
					if(dt.Rows[n]["ReturnType"].ToString()!="")
					{
					model.ReturnType=int.Parse(dt.Rows[n]["ReturnType"].ToString());
					}
					if(dt.Rows[n]["PackingType"].ToString()!="")
					{
					model.PackingType=int.Parse(dt.Rows[n]["PackingType"].ToString());
					}
					model.OperationPeriod=dt.Rows[n]["OperationPeriod"].ToString();
					// StaffQtyRange, Province, City and Area are each stored as int; an empty cell
					// leaves that field at its default.
					if(dt.Rows[n]["StaffQtyRange"].ToString()!="")
					{
						model.StaffQtyRange=int.Parse(dt.Rows[n]["StaffQtyRange"].ToString());
					}
					if(dt.Rows[n]["Province"].ToString()!="")
					{
						model.Province=int.Parse(dt.Rows[n]["Province"].ToString());
					}
					if(dt.Rows[n]["City"].ToString()!="")
					{
						model.City=int.Parse(dt.Rows[n]["City"].ToString());
					}
					if(dt.Rows[n]["Area"].ToString()!="")
					{
						model.Area=int.Parse(dt.Rows[n]["Area"].ToString());
					}
					if(dt.Rows[n]["QYBBeginTime"].ToString()!="")
					{
						// QYBBeginTime and QYBEndTime are parsed independently, so one can be set
						// while the other stays at its default, and nothing here checks their
						// order.
						model.QYBBeginTime=DateTime.Parse(dt.Rows[n]["QYBBeginTime"].ToString());
					}
					if(dt.Rows[n]["QYBEndTime"].ToString()!="")
					{
						model.QYBEndTime=DateTime.Parse(dt.Rows[n]["QYBEndTime"].ToString());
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
	        // Routed through the virtual GetList(string), so an override of that method changes
	        // this result too.
	        return GetList("");
	    }

	    /// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <param name="orderBy">排序</param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="pageIndex">页索引</param>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 获取分页列表
        /// </summary>
        /// <param name="fldName">选中字段</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总条数</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual PageData<BraveRel.Model.ShopInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pd = new PageData<BraveRel.Model.ShopInfo>();
            var count = 0;
            // count receives the DAL's total through the out parameter, while dt holds the rows
            // the DAL returns for pageSize and pageIndex.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            var list = DataTableToList(dt);
            foreach (var item in list)
            {
                pd.Items.Add(item);
            }
            // Copied from the out count rather than from list.Count, so it can exceed Items.Count.
            pd.RecordCount = count;
            return pd;
        }

		#endregion  BasicMethod
	}
}
