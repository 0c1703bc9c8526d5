/*
 * Business-layer wrapper for SysNoticeRead rows, whose conversion reads only an Id, a SysNoticeId,
 * a CustomerId and a CreateTime; every data call reaches one DAL object set in the constructor.
 * The class's own steps are the Update-or-Add choice in Save, the first-or-null GetModel(string),
 * DataTableToList, which each model-returning method uses, and GetPageData, which combines a
 * converted page with the DAL's total count. All members are virtual, and the composed ones call
 * others through this, so overrides carry into them.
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
	/// 业务逻辑类SysNoticeRead 的摘要说明。
	/// </summary>
	public class SysNoticeRead
	{
		/// <summary>
		/// Readonly and set in both constructors, so it is present for every call and cannot be
		/// swapped later.
		/// </summary>
		private readonly BraveRel.DAL.SysNoticeRead dal=null;
		/// <summary>
		/// 初始化SysNoticeRead业务逻辑类
		/// </summary>
		public SysNoticeRead()
		{
			dal = new BraveRel.DAL.SysNoticeRead();
		}

        public SysNoticeRead(string dbName)
        {
            // dbName is passed to the DAL constructor unchanged, and the DAL decides what it
            // selects.
            dal = new BraveRel.DAL.SysNoticeRead(dbName);
        }

		#region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Id"></param>
		public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
			// tran is optional; when it is left out, null reaches the DAL.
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
        public virtual bool Save(BraveRel.Model.SysNoticeRead model)
        {
            // Hands a null transaction to Save, so both the existence check and the write receive
            // tran null.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Save(BraveRel.Model.SysNoticeRead model, SqlTransaction tran)
        {
            // model.Id alone decides: an existing Id is updated, and any other is added. The
            // existence check is given tran too, so it sees rows written earlier in that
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
        public virtual bool Add(BraveRel.Model.SysNoticeRead model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Add(BraveRel.Model.SysNoticeRead model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SysNoticeRead model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran">事务</param>
        public virtual bool Update(BraveRel.Model.SysNoticeRead model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // The two strings are passed to the DAL without any processing here.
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
            // ids is forwarded as one string; splitting and checking it are up to the DAL.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        public virtual int DeleteByWhere(string where)
        {
            // The int result comes straight from the DAL.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SysNoticeRead GetModel(System.Guid Id)
        {
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体，不为0则返回第一个，否则返回null
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual BraveRel.Model.SysNoticeRead GetModel(string strWhere)
        {
            // Reads and converts all rows matching strWhere, then returns the first one, or null
            // when there are none.
            List<BraveRel.Model.SysNoticeRead> data = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.SysNoticeRead> GetModelList()
        {
            // Goes to dal.GetList rather than the virtual GetList, so an override of
            // GetList(string) is not used here.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SysNoticeRead> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SysNoticeRead> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            // The returned table must hold Id, SysNoticeId, CustomerId and CreateTime, or the
            // DataRow indexer in DataTableToList throws ArgumentException.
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
        public virtual List<BraveRel.Model.SysNoticeRead> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Counts is assigned by the DAL through the out parameter and returned to the caller
            // unchanged.
            return DataTableToList(dt);
        }

		/// <summary>
		/// 将Table转为List
		/// </summary>
        /// <param name="dt">数据集</param>
        /// <returns>数据列表</returns>
        public virtual List<BraveRel.Model.SysNoticeRead> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SysNoticeRead> modelList = new List<BraveRel.Model.SysNoticeRead>();
            // dt must be non-null: Rows is read with no check, so a null table throws
            // NullReferenceException, unlike the null-tolerant conversion in SysNotice.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SysNoticeRead model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SysNoticeRead();
                    // DBNull cells print as "" and are skipped, leaving the model's initial value;
                    // any other text must be a valid Guid, or Guid.Parse throws and the whole list
                    // fails.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["SysNoticeId"].ToString() != "")
                    {
                        model.SysNoticeId = Guid.Parse(dt.Rows[n]["SysNoticeId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the cell holds a DateTime, it round-trips through current-culture
                        // text with no fraction of a second, so 09:05:10.999 becomes 09:05:10.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            // Order follows the table; a table with no rows gives an empty list.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string), so a subclass override applies here.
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
            // Forwards fldName and the paging values unchanged and returns the table unconverted.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Builds one page: fetches the table and total through the virtual five-argument GetList,
        /// converts it with DataTableToList, copies the models into pageData.Items, which must
        /// exist after construction, and sets RecordCount from the DAL's count rather than from the
        /// items copied. The initial 0 for Counts is always overwritten, since an out argument must
        /// be assigned by the callee.
        /// </summary>
        public virtual PageData<BraveRel.Model.SysNoticeRead> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SysNoticeRead> pageData = new PageData<BraveRel.Model.SysNoticeRead>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SysNoticeRead> list = DataTableToList(dt);
            foreach (BraveRel.Model.SysNoticeRead item in list)
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  ExtensionMethod

    }
}
