/*
 * Wraps a DAL.PromotionMainData object so callers work with Model.PromotionMainData values keyed
 * by Guid instead of raw rows. Each write, delete and query is forwarded to the single dal
 * instance, optionally inside a caller-owned SqlTransaction. Save decides between Add and Update
 * from the result of Exists. Queries either return DataTables or are converted by DataTableToList,
 * which parses column text into typed properties. GetPageData chains the virtual paged GetList and
 * DataTableToList, then attaches the count reported by the DAL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// PromotionMainData
    /// </summary>
	public class PromotionMainData
	{
		/// <summary>
		/// Assigned once in a constructor; all members of an instance share this DAL object.
		/// </summary>
		private readonly BraveRel.DAL.PromotionMainData dal;

        public PromotionMainData()
		{
			dal = new BraveRel.DAL.PromotionMainData();
		}
        /// <summary>
        /// dbName is forwarded unchanged to the DAL constructor.
        /// </summary>
        public PromotionMainData(string dbName)
        {
            dal = new BraveRel.DAL.PromotionMainData(dbName);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// Takes no transaction, so unlike Exists(Guid, tran) it cannot see uncommitted writes of
        /// an open transaction.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.PromotionMainData model)
        {
            // Delegates to the virtual two-argument Save with a null transaction, so both
            // overloads follow the same overridable path.
            return Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.PromotionMainData model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An Id left at Guid.Empty goes to Add unless a row with that Id is
            // stored. Overriding the virtual Exists, Update or Add changes the outcome.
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
        public virtual bool Add(BraveRel.Model.PromotionMainData model)
		{
			// Calls the DAL directly, so overrides of the transactional Add, Update or Delete do
			// not apply to these single-argument overloads.
			return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.PromotionMainData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.PromotionMainData model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.PromotionMainData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are not examined here; the DAL receives them as given.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// The ids string is forwarded whole, with no parsing in this layer.
			return dal.DeleteList(ids );
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 条件删除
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
		public virtual BraveRel.Model.PromotionMainData GetModel(Guid Id)
		{

            return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.PromotionMainData GetModel(string strWhere)
        {
            // Materializes every row matching strWhere, then returns the first, or null when there
            // are none. With no orderBy, which row is first depends on the DAL's result order.
            List<Model.PromotionMainData> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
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


        public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames,strWhere, orderBy);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.PromotionMainData> GetModelList()
        {
            // Goes to dal.GetList directly, bypassing the virtual GetList, whereas GetAllList uses
            // the virtual one.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionMainData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionMainData> GetModelList(int top,string fileNames, string strWhere, string orderBy)
        {
            // If the table built from fileNames omits a column that DataTableToList reads, the
            // name lookup throws ArgumentException.
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionMainData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PromotionMainData> DataTableToList(DataTable dt)
        {
            List<Model.PromotionMainData> modelList = new List<Model.PromotionMainData>();
            // dt must not be null. Rows is read with no null guard, so a null table throws
            // NullReferenceException here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.PromotionMainData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.PromotionMainData();
                    // NULL columns print as empty text and are skipped, so Id stays Guid.Empty.
                    // Text that is not a GUID makes Guid.Parse throw, and the whole conversion
                    // fails.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // TitleImg and Content are copied as text, so NULL becomes an empty string,
                    // not null.
                    model.TitleImg = dt.Rows[n]["TitleImg"].ToString();
                    model.Content = dt.Rows[n]["Content"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["BeginTime"].ToString() != "")
                    {
                        // Dates round-trip through current-culture text, so fractional seconds are
                        // lost; for example, 08:00:05.400 becomes 08:00:05.
                        model.BeginTime = DateTime.Parse(dt.Rows[n]["BeginTime"].ToString());
                    }
                    if (dt.Rows[n]["EndTime"].ToString() != "")
                    {
                        model.EndTime = DateTime.Parse(dt.Rows[n]["EndTime"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // int.Parse throws if the State text is not a whole number, ending the
                        // conversion for every row.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Rlease"].ToString() != "")
                    {
                        // The Rlease column is read by that exact name. "1" or any casing of
                        // "true" gives true; other non-empty text such as "0" or "False" gives
                        // false.
                        if ((dt.Rows[n]["Rlease"].ToString() == "1") || (dt.Rows[n]["Rlease"].ToString().ToLower() == "true"))
                        {
                            model.Rlease = true;
                        }
                        else
                        {
                            model.Rlease = false;
                        }
                    }

                    // Rows keep the order the DAL returned them in.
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
            // Calls the virtual GetList(string), so an override changes what this returns.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<Model.PromotionMainData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<Model.PromotionMainData> pdPageData = new PageData<Model.PromotionMainData>();
            int Counts = 0;
            // The initial 0 in Counts is overwritten by the DAL through the out parameter before
            // it is used.
            DataTable dtResult = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.PromotionMainData> list = DataTableToList(dtResult);
            foreach (Model.PromotionMainData dm in list)
            {
                // Assumes the new PageData already holds a non-null Items collection.
                pdPageData.Items.Add(dm);
            }
            // RecordCount takes the DAL-reported count, which is not computed from the rows on
            // this page.
            pdPageData.RecordCount = Counts;
            return pdPageData;
        }
    }
}
