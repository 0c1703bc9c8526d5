/*
 * Business-layer access to LiveBroadcast rows, which carry a title, schedule dates, cover and
 * poster images, counters, durations, visibility flags and room settings. Nearly every member
 * forwards to one BraveRel.DAL.LiveBroadcast instance fixed at construction. Save decides between
 * Update and Add by calling Exists with the same transaction. Read paths that return models go DAL
 * DataTable → DataTableToList → List. That mapper reads each column by name and copies strings as
 * is. It parses integers, GUIDs, dates and flags only from non-empty cells and leaves the rest at
 * the model's defaults.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 直播表
	/// </summary>
	public class LiveBroadcast
	{
		/// <summary>
		/// Readonly and set by a constructor, so the DAL target stays the same for the life of this
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.LiveBroadcast dal;
		public LiveBroadcast()
		{
			dal=new BraveRel.DAL.LiveBroadcast();
		}
		/// <summary>
		/// The dbName string is only passed on to the DAL constructor.
		/// </summary>
		public LiveBroadcast(string dbName)
		{
			dal=new BraveRel.DAL.LiveBroadcast(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string where){
			return dal.Exists(where);
		}
		/// <summary>
		/// 增加或添加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveBroadcast model)
		{
			return Save(model,null);
		}
		/// <summary>
		/// 增加或添加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveBroadcast model, SqlTransaction tran)
		{
			// Exists and the following Update or Add use the same tran. For a model with Id 12, an
			// existing row 12 is updated; if there is none, Add inserts the model.
			if (Exists(model.Id, tran))
			{
				return Update(model,tran);
			}
			else
			{
				return Add(model,tran);
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveBroadcast model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveBroadcast model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveBroadcast model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveBroadcast model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where){
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran){
			// setAttSql and where are handed to the DAL unchanged inside the caller's transaction;
			// this layer adds nothing to them.
			return dal.Update(setAttSql,where,tran);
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
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}/// <summary>
		/// 根据where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveBroadcast GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveBroadcast GetModel(string strWhere)
		{
			// Takes the first converted row in the DAL's order, or null when the list is empty.
			// All matching rows are still read and converted first.
			List<BraveRel.Model.LiveBroadcast> modelList = GetModelList(strWhere);
			if(modelList.Count>0){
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveBroadcast> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveBroadcast> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveBroadcast> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveBroadcast> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The DAL sets Counts through the out parameter before the page rows are converted.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveBroadcast> DataTableToList(DataTable dt)
		{
			// A table with zero rows skips the loop and returns this empty list, never null.
			List<BraveRel.Model.LiveBroadcast> modelList = new List<BraveRel.Model.LiveBroadcast>();
			// dt must be non-null and must expose every column read below; a missing column name
			// makes the DataRow indexer throw.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveBroadcast model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LiveBroadcast();
					// A DBNull cell stringifies to "", which this check treats as absent, so the
					// model keeps its default Id. Text that is not a number makes long.Parse
					// throw.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Title and ShortTile are copied directly; a DBNull cell becomes an empty
					// string.
					model.Title=dt.Rows[n]["Title"].ToString();
					model.ShortTile=dt.Rows[n]["ShortTile"].ToString();
					if(dt.Rows[n]["IsMainAccountLive"].ToString()!="")
					{
						// The flag becomes true for "1" or "true" in any case, and false for any
						// other non-empty text. For an empty cell it keeps its default.
						if((dt.Rows[n]["IsMainAccountLive"].ToString()=="1")||(dt.Rows[n]["IsMainAccountLive"].ToString().ToLower()=="true"))
						{
						model.IsMainAccountLive=true;
						}
						else
						{
							model.IsMainAccountLive=false;
						}
					}
					if(dt.Rows[n]["StaffId"].ToString()!="")
					{
						model.StaffId= Guid.Parse(dt.Rows[n]["StaffId"].ToString());
					}
					// BeginDate and EndDate are each parsed with the current culture when present.
					// No ordering between them is checked here.
					if(dt.Rows[n]["BeginDate"].ToString()!="")
					{
						model.BeginDate=DateTime.Parse(dt.Rows[n]["BeginDate"].ToString());
					}
					if(dt.Rows[n]["EndDate"].ToString()!="")
					{
						model.EndDate=DateTime.Parse(dt.Rows[n]["EndDate"].ToString());
					}
					model.CoverImg=dt.Rows[n]["CoverImg"].ToString();
					model.SharePosterImg=dt.Rows[n]["SharePosterImg"].ToString();
					// IsComment follows the same flag rule: "True" becomes true after ToLower, and
					// "0" gives false.
					if(dt.Rows[n]["IsComment"].ToString()!="")
					{
						if((dt.Rows[n]["IsComment"].ToString()=="1")||(dt.Rows[n]["IsComment"].ToString().ToLower()=="true"))
						{
						model.IsComment=true;
						}
						else
						{
							model.IsComment=false;
						}
					}
					if(dt.Rows[n]["IsCoupon"].ToString()!="")
					{
						if((dt.Rows[n]["IsCoupon"].ToString()=="1")||(dt.Rows[n]["IsCoupon"].ToString().ToLower()=="true"))
						{
						model.IsCoupon=true;
						}
						else
						{
							model.IsCoupon=false;
						}
					}
					// State is read as a plain int; this layer attaches no meaning or range to its
					// values.
					if(dt.Rows[n]["State"].ToString()!="")
					{
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					// The count columns use int.Parse, which throws on non-numeric text or on a
					// value outside the int range.
					if(dt.Rows[n]["FictitiousNumber"].ToString()!="")
					{
						model.FictitiousNumber=int.Parse(dt.Rows[n]["FictitiousNumber"].ToString());
					}
					if(dt.Rows[n]["FabulousNumber"].ToString()!="")
					{
						model.FabulousNumber=int.Parse(dt.Rows[n]["FabulousNumber"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(dt.Rows[n]["LiveLengthTime"].ToString()!="")
					{
						// LiveLengthTime and StopLengthTime are stored as the raw int values; no
						// unit conversion or arithmetic happens here.
						model.LiveLengthTime=int.Parse(dt.Rows[n]["LiveLengthTime"].ToString());
					}
					if(dt.Rows[n]["StopLengthTime"].ToString()!="")
					{
						model.StopLengthTime=int.Parse(dt.Rows[n]["StopLengthTime"].ToString());
					}
					if(dt.Rows[n]["LastStopDate"].ToString()!="")
					{
						// Each date column is parsed independently and only when present, so the
						// stop, start and push-flow dates can be set in any combination.
						model.LastStopDate=DateTime.Parse(dt.Rows[n]["LastStopDate"].ToString());
					}
					if(dt.Rows[n]["LiveFlow"].ToString()!="")
					{
						model.LiveFlow=int.Parse(dt.Rows[n]["LiveFlow"].ToString());
					}
					if(dt.Rows[n]["LastStartDate"].ToString()!="")
					{
						model.LastStartDate=DateTime.Parse(dt.Rows[n]["LastStartDate"].ToString());
					}
					if(dt.Rows[n]["LastPushFlowDate"].ToString()!="")
					{
						model.LastPushFlowDate=DateTime.Parse(dt.Rows[n]["LastPushFlowDate"].ToString());
					}
					if(dt.Rows[n]["IsExpiredShow"].ToString()!="")
					{
						if((dt.Rows[n]["IsExpiredShow"].ToString()=="1")||(dt.Rows[n]["IsExpiredShow"].ToString().ToLower()=="true"))
						{
						model.IsExpiredShow=true;
						}
						else
						{
							model.IsExpiredShow=false;
						}
					}
					// LivingType, like ViewMode and LivingStyle below, is an int copied without
					// range checks.
					if(dt.Rows[n]["LivingType"].ToString()!="")
					{
						model.LivingType=int.Parse(dt.Rows[n]["LivingType"].ToString());
					}
					if(dt.Rows[n]["IsCusOpen"].ToString()!="")
					{
						if((dt.Rows[n]["IsCusOpen"].ToString()=="1")||(dt.Rows[n]["IsCusOpen"].ToString().ToLower()=="true"))
						{
						model.IsCusOpen=true;
						}
						else
						{
							model.IsCusOpen=false;
						}
					}
					// LevelIds, AttributionAreaIds and LiveAgencyIds are kept as single strings;
					// nothing here splits or validates them.
					model.LevelIds=dt.Rows[n]["LevelIds"].ToString();
					model.AttributionAreaIds=dt.Rows[n]["AttributionAreaIds"].ToString();
					if(dt.Rows[n]["IsAgencyOpen"].ToString()!="")
					{
						// IsAgencyOpen is read with int.Parse rather than the flag rule, so "1"
						// gives 1 and a cell holding "true" makes the parse throw.
						model.IsAgencyOpen=int.Parse(dt.Rows[n]["IsAgencyOpen"].ToString());
					}
					model.LiveAgencyIds=dt.Rows[n]["LiveAgencyIds"].ToString();
					if(dt.Rows[n]["IsDiversionLive"].ToString()!="")
					{
						if((dt.Rows[n]["IsDiversionLive"].ToString()=="1")||(dt.Rows[n]["IsDiversionLive"].ToString().ToLower()=="true"))
						{
						model.IsDiversionLive=true;
						}
						else
						{
							model.IsDiversionLive=false;
						}
					}
					if(dt.Rows[n]["IsNoGuestCustomer"].ToString()!="")
					{
						if((dt.Rows[n]["IsNoGuestCustomer"].ToString()=="1")||(dt.Rows[n]["IsNoGuestCustomer"].ToString().ToLower()=="true"))
						{
						model.IsNoGuestCustomer=true;
						}
						else
						{
							model.IsNoGuestCustomer=false;
						}
					}
					if(dt.Rows[n]["IsNoDistributionCustomer"].ToString()!="")
					{
						if((dt.Rows[n]["IsNoDistributionCustomer"].ToString()=="1")||(dt.Rows[n]["IsNoDistributionCustomer"].ToString().ToLower()=="true"))
						{
						model.IsNoDistributionCustomer=true;
						}
						else
						{
							model.IsNoDistributionCustomer=false;
						}
					}
					model.BackGroupImg=dt.Rows[n]["BackGroupImg"].ToString();
					if(dt.Rows[n]["ViewMode"].ToString()!="")
					{
						model.ViewMode=int.Parse(dt.Rows[n]["ViewMode"].ToString());
					}
					// These text columns are copied as they are; NULL cells become empty strings.
					model.Password=dt.Rows[n]["Password"].ToString();
					model.WxRoomId=dt.Rows[n]["WxRoomId"].ToString();
					model.WxRoomName=dt.Rows[n]["WxRoomName"].ToString();
					// The last column read; each row's model is added to the list only after all
					// of its columns are parsed, so a parse error stops the whole conversion.
					if(dt.Rows[n]["LivingStyle"].ToString()!="")
					{
						model.LivingStyle=int.Parse(dt.Rows[n]["LivingStyle"].ToString());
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
			// Passes an empty where string, the same value the parameterless GetModelList sends to
			// the DAL.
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
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// Gets one page and its total through the paged GetList, converts the rows and appends
        /// them to page.Items. RecordCount receives the DAL's Counts value, which can exceed the
        /// number of rows on the page.
        /// </summary>
        public virtual PageData<BraveRel.Model.LiveBroadcast> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.LiveBroadcast> page = new PageData<BraveRel.Model.LiveBroadcast>();
            int m_Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out m_Counts);

            List<BraveRel.Model.LiveBroadcast> m_List = this.DataTableToList(dt);
            foreach (var item in m_List)
            {
                page.Items.Add(item);
            }
            page.RecordCount = m_Counts;
            return page;
        }
		#endregion  BasicMethod
	}
}
