/*
 * Wraps the data layer for rows keyed by a Guid ID that carry parent and staff Guids, a level
 * number, shop and contact text, two flags, state codes and a begin/end time pair. Nearly every
 * member forwards to the DAL object built in the constructor. Its own code picks Update or Add in
 * Save, takes the first match in GetModel(string), maps DataTable rows to models in
 * DataTableToList (reading two flag columns as booleans) and fills a page in GetPageData.
 * Transactions passed in go to the DAL unchanged and are never committed or rolled back here. All
 * methods are virtual and call one another through this.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL {
	public class WxSmallPayAuth {
		/// <summary>
		/// Readonly and set only in the constructor, so one instance keeps one DAL object
		/// throughout.
		/// </summary>
		private readonly BraveRel.DAL.WxSmallPayAuth dal;
        public WxSmallPayAuth()
		{
			dal = new BraveRel.DAL.WxSmallPayAuth();
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid ID, SqlTransaction tran = null)
		{
			return dal.Exists(ID, tran);
		}
		/// <summary>
		/// Checks by raw where-clause text. Unlike the ID overload it has no transaction parameter,
		/// so it cannot be tied to a caller's transaction.
		/// </summary>
		public virtual bool Exists(string @where){
		    return dal.Exists(@where);
		}


        /// <summary>
		/// 增加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.WxSmallPayAuth model)
		{
		    // null here becomes the transaction for both the existence check and the chosen write.
		    return Save(model, null);
		}
        public virtual bool Save(BraveRel.Model.WxSmallPayAuth model, SqlTransaction tran)
        {
            // An existing ID leads to Update, any other ID to Add. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.ID, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WxSmallPayAuth model)
		{
		    return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.WxSmallPayAuth model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayAuth model)
		{
            
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.WxSmallPayAuth model, SqlTransaction tran)
        {

            return dal.Update(model, tran);
        }
        /// <summary>
        /// Sets columns using the given SQL fragments; both strings are passed on exactly as
        /// received.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {

            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {

            return dal.Update(setAttSql, where, tran);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid ID)
		{
			return dal.Delete(ID);
		}
        public virtual bool Delete(Guid ID, SqlTransaction tran)
        {
            return dal.Delete(ID, tran);
        }
		/// <summary>
		/// 删除多条数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// Returns the DAL's int result rather than the bool of the key-based deletes.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WxSmallPayAuth GetModel(Guid ID)
		{
			
			return dal.GetModel(ID);
		}
        /// <summary>
        /// Takes the first element of GetModelList, or null when there is no match. With no order
        /// given, the choice among several matches rests on the DAL query.
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayAuth GetModel(string strWhere)
        {
            List<BraveRel.Model.WxSmallPayAuth> lst = this.GetModelList(strWhere);
            if (lst.Count > 0)
            {
                return lst[0];
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayAuth> GetModelList()
		{
			// An empty filter string is what GetAllList also sends, through GetList.
			DataTable dt= dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayAuth> GetModelList(string strWhere)
		{
		    DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// fileNames must still cover every column DataTableToList reads, because the DataRow name
        /// indexer throws ArgumentException for any column the table lacks.
        /// </summary>
        public virtual List<BraveRel.Model.WxSmallPayAuth> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WxSmallPayAuth> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayAuth> DataTableToList(DataTable dt)
		{
			// Walks rows in table order and builds one model per row; zero rows give an empty
			// list, never null.
			List<BraveRel.Model.WxSmallPayAuth> modelList = new List<BraveRel.Model.WxSmallPayAuth>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.WxSmallPayAuth model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.WxSmallPayAuth();
					// Guid columns use the empty check. DBNull.ToString() is "", so a null leaves
					// the property as constructed, while non-empty text that is not a Guid makes
					// new Guid throw FormatException.
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=new Guid(dt.Rows[n]["ID"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId=new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["ParentId"].ToString()!="")
					{
						model.ParentId=new Guid(dt.Rows[n]["ParentId"].ToString());
					}
					if(dt.Rows[n]["StaffId"].ToString()!="")
					{
						model.StaffId=new Guid(dt.Rows[n]["StaffId"].ToString());
					}
					if(dt.Rows[n]["LevelNum"].ToString()!="")
					{
						model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
					}
					// Text columns take ToString directly, so a null becomes "" instead of null.
					model.ShopName= dt.Rows[n]["ShopName"].ToString();
					model.CustomerName= dt.Rows[n]["CustomerName"].ToString();
					model.LinkmanName= dt.Rows[n]["LinkmanName"].ToString();
					model.LinkmanPhone= dt.Rows[n]["LinkmanPhone"].ToString();
					if(dt.Rows[n]["IsMultiLevel"].ToString()!="")
					{
                        // Non-empty flag text counts as true only for "1" or "true" in any letter
                        // case. A bit column's ToString gives "True", which ToLower turns into
                        // "true"; "0" or "False" set false.
                        if ((dt.Rows[n]["IsMultiLevel"].ToString() == "1") || (dt.Rows[n]["IsMultiLevel"].ToString().ToLower() == "true"))
						{
						model.IsMultiLevel=true;
						}
						else
						{
							model.IsMultiLevel=false;
						}
					}
					if(dt.Rows[n]["State"].ToString()!="")
					{
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["PayChannelState"].ToString()!="")
					{
						model.PayChannelState=int.Parse(dt.Rows[n]["PayChannelState"].ToString());
					}
					if(dt.Rows[n]["IsFirstAuth"].ToString()!="")
					{
                        // Same rule as IsMultiLevel: "1" or case-insensitive "true" gives true,
                        // any other non-empty text gives false, and an empty cell leaves the
                        // property untouched.
                        if ((dt.Rows[n]["IsFirstAuth"].ToString() == "1") || (dt.Rows[n]["IsFirstAuth"].ToString().ToLower() == "true"))
						{
						model.IsFirstAuth=true;
						}
						else
						{
							model.IsFirstAuth=false;
						}
					}
					// DateTime.Parse reads with the current culture, the same culture the cell's
					// ToString used to write the text.
					if(dt.Rows[n]["AuthBeginTime"].ToString()!="")
					{
						model.AuthBeginTime=DateTime.Parse(dt.Rows[n]["AuthBeginTime"].ToString());
					}
					if(dt.Rows[n]["AuthEndTime"].ToString()!="")
					{
						model.AuthEndTime=DateTime.Parse(dt.Rows[n]["AuthEndTime"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
			// Calls the virtual GetList(string) on this, so an override there also reaches
			// GetAllList.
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
            // fldName travels to the DAL with the paging arguments and is not examined here.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.WxSmallPayAuth> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // One paged query supplies both parts of the page. Items get the converted rows in
            // order, and RecordCount gets the Counts the DAL returned.
            PageData<BraveRel.Model.WxSmallPayAuth> model = new PageData<BraveRel.Model.WxSmallPayAuth>();
            int Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.WxSmallPayAuth item in this.DataTableToList(dt))
            {
                model.Items.Add(item);
            }
            model.RecordCount = Counts;
            return model;
        }
		#endregion  BasicMethod
	}
}
