/*
 * Business-layer wrapper for SysNotice rows: reads and writes go to one DAL object created in the
 * constructor. The class adds the choice between Update and Add in Save, a first-or-null
 * GetModel(string), DataTableToList for turning a DataTable into notice models, and GetPageData
 * for one page plus a total count. Each method that returns models sends the DAL's table through
 * DataTableToList, which returns an empty list for a null table. Because members are virtual and
 * some call others through this, a subclass that overrides one member also changes the methods
 * layered on it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SysNotice 的摘要说明。
	/// </summary>
	public class SysNotice
	{
		/// <summary>
		/// Assigned once in a constructor and readonly after, so every call from one instance
		/// reaches the same DAL object.
		/// </summary>
		private readonly BraveRel.DAL.SysNotice dal=null;
		/// <summary>
		/// 初始化SysNotice业务逻辑类
		/// </summary>
		public SysNotice()
		{
			dal = new BraveRel.DAL.SysNotice();
		}

        public SysNotice(string dbName)
        {
            // The DAL receives dbName unchanged and decides what it selects.
            dal = new BraveRel.DAL.SysNotice(dbName);
        }

		#region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Id"></param>
		public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
			// tran is optional and null when omitted; it goes to the DAL unchanged.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
       public virtual bool Exists(string where)
        {
            return dal.Exists(where);

        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Save(BraveRel.Model.SysNotice model)
        {
            // A null transaction flows through Save to both Exists and the Update or Add that
            // follows.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Save(BraveRel.Model.SysNotice model, SqlTransaction tran)
        {
            // Only model.Id is looked at: an Id present in the table means Update, otherwise Add.
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (this.Exists(model.Id, tran))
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
        public virtual bool Add(BraveRel.Model.SysNotice model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Add(BraveRel.Model.SysNotice model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SysNotice model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Update(BraveRel.Model.SysNotice model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL exactly as passed, and the bool result is the
            // DAL's.
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {
			return dal.Delete(Id);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran">事务</param>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        public virtual bool DeleteList(string ids)
        {
            // The ids string is not parsed here; its expected format is set by the DAL.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int as is, unlike the bool results of Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SysNotice GetModel(System.Guid Id)
        {
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体，不为0则返回第一个，否则返回null
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual BraveRel.Model.SysNotice GetModel(string strWhere)
        {
            // Only the first converted model is returned, or null if there is none; every matching
            // row is still read and converted first.
            List<BraveRel.Model.SysNotice> data = GetModelList(strWhere);
            if (data.Count > 0)
            {
                return data[0];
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SysNotice> GetModelList()
        {
            // Calls the DAL directly, so an override of this.GetList(string) is bypassed;
            // GetAllList, by contrast, uses it.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SysNotice> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SysNotice> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            // Each column DataTableToList reads must be present in the returned table, or the
            // DataRow indexer throws ArgumentException.
            return DataTableToList(dt);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SysNotice> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Counts is set by the DAL through the out parameter and handed back unchanged.
            return DataTableToList(dt);
        }

		/// <summary>
		/// 将Table转为List
		/// </summary>
        /// <param name="dt">数据集</param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SysNotice> DataTableToList(DataTable dt)
        {
            // A null table returns an empty list at once instead of throwing on dt.Rows.
            if (dt == null)
            {
                return new List<BraveRel.Model.SysNotice>();
            }

            List<BraveRel.Model.SysNotice> modelList = new List<BraveRel.Model.SysNotice>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SysNotice model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SysNotice();
                    // DBNull prints as "", so empty cells skip parsing and leave the model's
                    // initial value; malformed Guid text throws FormatException and ends the
                    // conversion of all rows.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns take ToString with no check, so a null cell becomes an empty
                    // string rather than null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        // When the cell holds a DateTime, it round-trips through current-culture
                        // text whose default format drops sub-second digits, so 14:30:05.250 comes
                        // back as 14:30:05.
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release and IsPopup use the same rule: "1" or "true" in any casing gives
                        // true, any other non-empty text such as "0" or "no" gives false, and an
                        // empty cell sets nothing.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsPopup"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPopup"].ToString() == "1") || (dt.Rows[n]["IsPopup"].ToString().ToLower() == "true"))
                        {
                            model.IsPopup = true;
                        }
                        else
                        {
                            model.IsPopup = false;
                        }
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.Content = dt.Rows[n]["Content"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        // Type is parsed as a long; non-numeric text throws and stops the
                        // conversion, while a DBNull cell leaves it unset.
                        model.Type = long.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // TargetUserId is copied as text, unlike SendUserId below, which must parse as
                    // a Guid.
                    model.TargetUserId = dt.Rows[n]["TargetUserId"].ToString();
                    if (dt.Rows[n]["SendUserId"].ToString() != "")
                    {
                        model.SendUserId = Guid.Parse(dt.Rows[n]["SendUserId"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            // The list follows table order and is empty, never null, when no rows came back.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Passes through the virtual GetList(string), so overrides of it apply here.
            return GetList("");
        }
        #endregion  BasicMethod
		#region  ExtensionMethod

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
            // The field argument and paging values pass to the DAL unchanged; the table is
            // returned without conversion.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns>数据列表</returns>
        public virtual PageData<BraveRel.Model.SysNotice> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // A new PageData must already carry a non-null Items, since items are added to it
            // directly below.
            PageData<BraveRel.Model.SysNotice> pageData = new PageData<BraveRel.Model.SysNotice>();
            int Counts = 0;
            // GetList and DataTableToList are both virtual calls here, and the starting 0 of
            // Counts is always replaced because an out argument must be assigned by the callee.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SysNotice> list = DataTableToList(dt);
            foreach (BraveRel.Model.SysNotice item in list)
            {
                pageData.Items.Add(item);
            }
            // RecordCount takes the DAL's total, not the number of items on this page.
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  ExtensionMethod
    }
}
