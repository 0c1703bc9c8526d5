/*
 * Business-layer wrapper around a data-access object for the cached product rows of distribution
 * orders. Most methods forward their arguments to the matching DAL method and return its result
 * unchanged. Save checks Exists and then calls Update or Add. The model-returning reads map the
 * DAL's DataTable in DataTableToList, which also turns the IsAssign text into a bool, and
 * GetPageData joins the paged GetList, that mapping and the DAL's count. Every method is virtual,
 * so overrides of Exists, the paged GetList or DataTableToList reach the methods built on them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分销订单商品表缓存数据
	/// </summary>
	public class DistributionOrderProduct
	{
		/// <summary>
		/// Created by the initializer before any constructor body runs. The dbName constructor
		/// swaps in another instance, which readonly permits inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.DistributionOrderProduct dal=new BraveRel.DAL.DistributionOrderProduct();
		public DistributionOrderProduct()
		{}
        /// <summary>
        /// Selects the database by name for the DAL instead of the instance from the parameterless
        /// DAL constructor.
        /// </summary>
        public DistributionOrderProduct(string dbName)
		{
            dal = new BraveRel.DAL.DistributionOrderProduct(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional tran lets a plain Exists(id) be called outside a transaction.
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            // No overload of this check takes a transaction.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionOrderProduct model)
        {
           // Reaches the transactional Save with a null transaction, which is then passed to
           // Exists and to Add or Update. Example: an existing Id 12 ends in Update(model, null).
           return  Save(model, null);
        }
        /// <summary>
        /// 事务保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionOrderProduct model, SqlTransaction tran)
        {
            // An existing model.Id means Update, otherwise Add. tran is passed to the check too,
            // and an override of Exists steers the branch.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Calls the virtual two-argument Add, so an override of that overload applies to
                // saves.
                return Add(model, tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionOrderProduct model)
		{
			// Returns the DAL's bool unchanged, without a transaction.
			return dal.Add(model);
		}
        /// <summary>
        /// 事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionOrderProduct model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionOrderProduct model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionOrderProduct model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are handed to the DAL unchanged, which defines their form.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 事务按条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			
			// Deletes by Id without checking Exists first.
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
			// The DAL interprets the ids string.
			return dal.DeleteList(ids );
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran )
        {
            return dal.DeleteList(ids,tran );
        }
		/// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int as it is, unlike the bool deletes.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionOrderProduct GetModel(long Id)
		{
			// Built by the DAL, so DataTableToList is not used for this overload.
			return dal.GetModel(Id);

		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionOrderProduct GetModel(string strWhere)
        {
            // Every row matching strWhere is converted before the first is taken. Because
            // DataTableToList accepts null, a null table from the DAL ends here as a null result.
            List<BraveRel.Model.DistributionOrderProduct> models = GetModelList(strWhere);
            if (models.Count > 0)
                return models[0];
            // Null signals no match.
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
        public virtual List<BraveRel.Model.DistributionOrderProduct> GetModelList()
        {
            // Goes to dal.GetList, not this.GetList, so an override of GetList(string) does not
            // reach this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOrderProduct> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOrderProduct> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must cover every column DataTableToList reads by name, or the DataRow
            // indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  【分页】获取集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOrderProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts through the out parameter.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 转换成对应的集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOrderProduct> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.DistributionOrderProduct> modelList = new List<BraveRel.Model.DistributionOrderProduct>();
            // A null table yields an empty list rather than an exception, so every GetModelList
            // overload returns a list.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionOrderProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    
                    model = new BraveRel.Model.DistributionOrderProduct();
					// A NULL column reads as "" via DBNull.ToString(), so the property keeps the
					// value of a new model.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());

					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						// Guid.Parse throws FormatException on non-empty text that is not a GUID,
						// which stops the whole conversion.
						model.QuarazoDataId= Guid.Parse( dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["OrderId"].ToString()!="")
					{
						model.OrderId = long.Parse( dt.Rows[n]["OrderId"].ToString());
					}
					if(dt.Rows[n]["OpmId"].ToString()!="")
					{
						model.OpmId = long.Parse( dt.Rows[n]["OpmId"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString()!="")
					{
						model.ProductId = long.Parse( dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["DistributionMemberId"].ToString()!="")
					{
						model.DistributionMemberId = long.Parse( dt.Rows[n]["DistributionMemberId"].ToString());
					}
					if(dt.Rows[n]["DistributionLevelId"].ToString()!="")
					{
						model.DistributionLevelId = long.Parse( dt.Rows[n]["DistributionLevelId"].ToString());
					}
					if(dt.Rows[n]["IsAssign"].ToString()!="")
					{
						// Only "1" or any casing of "true" counts as true. Example: a bit column
						// gives "True", which lowercases to "true" and sets true, while "0",
						// "False" or "2" set false. An empty value leaves IsAssign unset.
						if((dt.Rows[n]["IsAssign"].ToString()=="1")||(dt.Rows[n]["IsAssign"].ToString().ToLower()=="true"))
						{
							model.IsAssign= true;
						}
						else
						{
							model.IsAssign= false;
						}
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["Discount"].ToString()!="")
					{
						// decimal.Parse reads the text in the current culture, the same culture
						// ToString wrote it in, and throws on text that does not parse.
						model.Discount=decimal.Parse(dt.Rows[n]["Discount"].ToString());
					}
					if(dt.Rows[n]["DistributionAmount"].ToString()!="")
					{
						model.DistributionAmount=decimal.Parse(dt.Rows[n]["DistributionAmount"].ToString());
					}
					// Remark is copied without the empty check, so NULL becomes "".
					model.Remark= dt.Rows[n]["Remark"].ToString();
					
					// Adds one model per row, in table order.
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
			// Uses the virtual GetList(string), so an override of it changes this method but not
			// GetModelList().
			return GetList("");
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName and the paging arguments pass to the DAL unchanged.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionOrderProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The page comes from the virtual GetList and DataTableToList, so overrides of either
            // change what is returned.
            PageData<BraveRel.Model.DistributionOrderProduct> pd = new PageData<BraveRel.Model.DistributionOrderProduct>();
            //1、获取总记录数
            int Counts;
            //2、获取数据记录集
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            //3、转换成分页数据格式
            foreach (BraveRel.Model.DistributionOrderProduct item in DataTableToList(dt))
            {
                pd.Items.Add(item);
            }
            // RecordCount holds the DAL's Counts, not Items.Count.
            pd.RecordCount = Counts;
            return pd;
        }

		#endregion  BasicMethod
	}
}
