/*
 * Business layer for floor detail records. Every operation is forwarded to one DAL FloorDetail
 * instance, which a constructor creates. The class adds its own logic in only three places: Save
 * chooses between insert and update, GetModel(string) picks the first match, and DataTableToList
 * turns DataTable rows into Model.FloorDetail objects. Queries go from the DAL's GetList overloads
 * through DataTableToList, and the paged variants also hand back the DAL's count through an out
 * parameter, which GetPageData stores in a PageData result. Overloads that take a SqlTransaction
 * pass it down unchanged, so several writes share a transaction only if the caller hands the same
 * one to each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类FloorDetail 的摘要说明。
	/// </summary>
	public partial class FloorDetail
	{
		/// <summary>
		/// Set by a constructor and never replaced, so an instance stays bound to the database it
		/// was created for; every data method goes through it.
		/// </summary>
		private readonly BraveRel.DAL.FloorDetail dal;
		public FloorDetail()
		{
			// Uses the DAL's parameterless constructor, so the database is whatever that
			// constructor selects.
			dal=new BraveRel.DAL.FloorDetail();
		}

        public FloorDetail(string dbName)
        {
            // Binds this instance to the database named by dbName for its whole lifetime.
            dal = new BraveRel.DAL.FloorDetail(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran is optional and is passed through as given, null included.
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
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorDetail model)
        {
            // Delegates with a null transaction, so the existence check and the write are separate
            // DAL calls with nothing tying them together.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by key: the existence check and the Update or Add that follows receive the
            // same tran, so a caller holding a transaction gets both inside it. A model whose Id
            // is not found, such as a new one, takes the Add branch.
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
		public virtual bool Add(BraveRel.Model.FloorDetail model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorDetail model, System.Data.SqlClient.SqlTransaction tran)
		{
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorDetail model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are handed to the DAL as plain text; the form they must take is
            // decided there.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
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
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is one string forwarded as is; its format is whatever the DAL expects.
			return dal.DeleteList(ids);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
            return dal.DeleteList(ids, tran);
		}

		/// <summary>
        /// 根据条件批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int result, unlike Delete and DeleteList, which return bool.
			return dal.DeleteByWhere(where);
		}

        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorDetail GetModel(long Id)
        {
            return dal.GetModel(Id);
        }




        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorDetail GetModel(string strWhere)
        {
            // The first element follows the row order of the DAL's GetList for this filter; an
            // empty result yields null rather than an exception.
            List<BraveRel.Model.FloorDetail> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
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
        public virtual List<BraveRel.Model.FloorDetail> GetModelList()
        {
            // Sends an empty filter string, the same one GetAllList uses.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetail> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL and passed straight back to the caller; only the rows of
            // the requested page are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据List
        /// </summary>
        public virtual List<BraveRel.Model.FloorDetail> DataTableToList(DataTable dt)
        {
            // A null table yields null, while a table with no rows yields an empty list, so
            // callers must tell the two apart.
            if (dt == null)
            {
                return null;
            }
            List<BraveRel.Model.FloorDetail> modelList = new List<BraveRel.Model.FloorDetail>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.FloorDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorDetail();
                    // Columns read without a Columns.Contains check must exist in dt, or the
                    // DataRow indexer throws. A database NULL arrives as DBNull, whose ToString is
                    // the empty string, so this test skips it and the model keeps its default. For
                    // example, a row whose Id is 42 sets model.Id to 42.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["FloorId"].ToString() != "")
                    {
                        model.FloorId = long.Parse(dt.Rows[n]["FloorId"].ToString());
                    }
                    // Text columns are copied through ToString, so a NULL becomes the empty string
                    // rather than null.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    // The indexer returns DBNull for NULL, never null, so the empty-string half of
                    // this test is what skips NULL values. Non-numeric text here would make
                    // int.Parse throw FormatException.
                    if (dt.Rows[n]["SortNumber"] != null && dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["Type"] != null && dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Flag"] != null && dt.Rows[n]["Flag"].ToString() != "")
                    {
                        model.Flag = int.Parse(dt.Rows[n]["Flag"].ToString());
                    }
                    model.ImgText = dt.Rows[n]["ImgText"].ToString();
                    if (dt.Rows[n]["ParameterFloorId"].ToString() != "")
                    {
                        model.ParameterFloorId =long.Parse( dt.Rows[n]["ParameterFloorId"].ToString());
                    }
                    // Value1 to Value3 are optional: each is read only when dt has that column, so
                    // queries that do not select them still map.
                    if (dt.Columns.Contains("Value1"))
                        model.Value1 = dt.Rows[n]["Value1"].ToString();
                    if (dt.Columns.Contains("Value2"))
                        model.Value2 = dt.Rows[n]["Value2"].ToString();
                    if (dt.Columns.Contains("Value3"))
                        model.Value3 = dt.Rows[n]["Value3"].ToString();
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
            // Returns the raw DataTable; use GetModelList() for mapped objects over the same
            // filter.
            return GetList("");
        }


        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded to the DAL along with the paging arguments; which columns it
            // selects is decided there.
            return dal.GetList(fldName, strWhere,orderBy,pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.FloorDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Counts starts at 0 and is overwritten by the out argument of GetList.
            PageData<BraveRel.Model.FloorDetail> byPage = new PageData<BraveRel.Model.FloorDetail>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.FloorDetail> list = DataTableToList(dt);
            // Copies the mapped rows into byPage.Items in table order. This needs GetList to
            // return a table, because the null list that DataTableToList gives for a null table
            // cannot be enumerated.
            foreach (BraveRel.Model.FloorDetail item in list)
            {
                byPage.Items.Add(item);
            }
            // RecordCount takes the DAL's Counts, which is reported separately from the rows and
            // need not equal the number of items on this page.
            byPage.RecordCount = Counts;
            return byPage;
        }

     

        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="ProductId">楼层明细ID</param>
        /// <returns></returns>
        public virtual RetData ProductInforString(long ProductId)
        {
            // Returns the DAL's RetData unchanged; the id is the only input.
            return dal.ProductInforString(ProductId);
        }

        #endregion  ExtensionMethod
    }
}
