/*
 * Business layer for records of users viewing suppliers, holding one BraveRel.DAL.VisitShopRecord
 * that performs all database work. Reads, writes and deletes are forwarded with their arguments
 * unchanged, and optional SqlTransaction values let several calls share one transaction. Save
 * checks Exists before choosing Update or Add. Every read that yields models passes its DataTable
 * to DataTableToList, which maps shop, visitor, contact, logo, source, remark, creation time and
 * release columns onto one model per row. GetPageData combines a converted page with the DAL's
 * total count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 用户查看供应商记录
    /// </summary>
    public class VisitShopRecord
    {
        /// <summary>
        /// Created once per business object and kept for its lifetime because it is readonly; all
        /// data calls share it.
        /// </summary>
        private readonly BraveRel.DAL.VisitShopRecord dal=new BraveRel.DAL.VisitShopRecord();
        public VisitShopRecord()
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional transaction lets Save test for the row within the same transaction as
			// its later write.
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
        public virtual bool Save(BraveRel.Model.VisitShopRecord model)
        {
            // Supplies a null transaction and defers to the two-argument Save.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.VisitShopRecord model, SqlTransaction tran)
        {
            // Existing Id means update, a new Id means insert; for example, a model whose Id is
            // not found is passed to Add. The check and the write receive the same transaction,
            // and all three calls are virtual.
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
		public virtual bool Add(BraveRel.Model.VisitShopRecord model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.VisitShopRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitShopRecord model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitShopRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新指定SQL语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新指定SQL语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Forwards the two strings and the transaction unchanged; this overload works without
            // a model.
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
            // The whole ids string goes to the DAL; this layer does not split or check it.
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's int result, unlike the bool-returning delete methods.
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitShopRecord GetModel(long Id)
        {
            return dal.GetModel(Id);

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.VisitShopRecord GetModel(string strWhere)
        {
            // All rows matching strWhere are converted before the first is chosen. An empty match
            // gives null, and the first is whichever row the DAL returns first.
            List<BraveRel.Model.VisitShopRecord> modelList = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.VisitShopRecord> GetModelList()
        {
            // Uses the DAL directly with an empty condition, so overriding this class's GetList
            // does not change this list, unlike GetAllList.
            DataTable page = dal.GetList("");
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitShopRecord> GetModelList(string strWhere)
        {
            DataTable page = dal.GetList(strWhere);
            return DataTableToList(page);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitShopRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable page = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.VisitShopRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // Counts is filled by the DAL and passed back unchanged, while only the page rows are
            // converted.
            DataTable page = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(page);
        }

        /// <summary>
        /// 语句形式返回泛型
        /// </summary>
        public virtual List<BraveRel.Model.VisitShopRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.VisitShopRecord> modelList = new List<BraveRel.Model.VisitShopRecord>();
            // Each column read in the loop must be in the table, or the DataRow indexer throws.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.VisitShopRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.VisitShopRecord();
                    // DBNull gives an empty string, so that case is skipped and the model keeps
                    // its initial Id. Any other non-numeric text makes long.Parse throw and stops
                    // the conversion of all rows.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ShopId"].ToString() != "")
                    {
                        model.ShopId = long.Parse(dt.Rows[n]["ShopId"].ToString());
                    }
                    if (dt.Rows[n]["VisitorId"].ToString() != "")
                    {
                        // Non-empty VisitorId text must be a form Guid.Parse accepts, or it
                        // throws.
                        model.VisitorId = Guid.Parse(dt.Rows[n]["VisitorId"].ToString());
                    }
                    // The contact, phone and logo columns are copied without the empty check, so a
                    // null in the database becomes an empty string.
                    model.Linkman = dt.Rows[n]["Linkman"].ToString();
                    model.LinkPhone = dt.Rows[n]["LinkPhone"].ToString();
                    model.LogoName = dt.Rows[n]["LogoName"].ToString();
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed with the current culture's date format.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" sets true. Every other non-empty value, such
                        // as "0", sets false, and an empty value leaves Release as a new model has
                        // it.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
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
            // Passes an empty condition through the virtual GetList, so overrides of
            // GetList(string) reach this method.
            return GetList("");
        }

		/// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // Paging arguments go to the DAL as given, and the total arrives through Counts.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据分页接口格式
        /// </summary>
        public virtual PageData<BraveRel.Model.VisitShopRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.VisitShopRecord> data = new PageData<BraveRel.Model.VisitShopRecord>();
            int Counts = 0;
            // The page comes from the virtual GetList, and its rows become models via
            // DataTableToList before being copied into Items.
            DataTable page = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.VisitShopRecord item in DataTableToList(page))
            {
                data.Items.Add(item);
            }
            // The total count is the DAL's out value, independent of how many items this page
            // received.
            data.RecordCount = Counts;
            return data;
        }
		#endregion  BasicMethod
    }
}
