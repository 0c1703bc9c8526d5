/*
 * Business-layer wrapper around a data-access object for distribution product records. Most
 * methods forward to the DAL overload with the same parameters and return its result unchanged.
 * Save tests Exists before choosing Update or Add. The model-returning reads map the DAL's
 * DataTable in DataTableToList, which also turns the Release text into a bool, and GetPageData
 * joins the paged GetList, that mapping and the DAL's count. All methods are virtual, so an
 * override of Exists, the paged GetList or DataTableToList changes the methods that depend on it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分销商品表
	/// </summary>
	public class DistributionProduct
	{
		/// <summary>
		/// Set by the initializer before any constructor body runs. The dbName constructor replaces
		/// it, which readonly allows there.
		/// </summary>
		private readonly BraveRel.DAL.DistributionProduct dal=new BraveRel.DAL.DistributionProduct();
		public DistributionProduct()
		{}
        /// <summary>
        /// Gives the DAL a database name instead of keeping the instance from the parameterless
        /// constructor.
        /// </summary>
        public DistributionProduct(string dbName)
		{
            dal = new BraveRel.DAL.DistributionProduct(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is optional, so Exists(id) works without a transaction.
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            // This condition check has no transactional overload.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionProduct model)
        {
           // Forwards to the transactional Save with null, which is handed to Exists and then to
           // Add or Update. Example: a model whose Id is absent is saved through Add(model, null).
           return  Save(model, null);
        }
        /// <summary>
        /// 事务保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionProduct model, SqlTransaction tran)
        {
            // Update when model.Id exists, Add otherwise. The check runs on tran too, and an
            // override of Exists changes which path is taken.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // The virtual two-argument Add runs here, so an override of it applies to saves.
                return Add(model, tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionProduct model)
		{
			// The DAL's bool is returned as-is, with no transaction.
			return dal.Add(model);
		}
        /// <summary>
        /// 事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionProduct model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionProduct model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionProduct model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The DAL receives setAttSql and where untouched and defines their form.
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
			
			// Deletes by Id with no prior Exists check.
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
			// The DAL interprets the single ids string.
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
            // Returns the DAL's int result; the other deletes return bool.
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
		public virtual BraveRel.Model.DistributionProduct GetModel(long Id)
		{
			// The DAL builds the model directly, so DataTableToList has no effect on this
			// overload.
			return dal.GetModel(Id);

		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionProduct GetModel(string strWhere)
        {
            // Converts every row matching strWhere and keeps the first. A null table from the DAL
            // becomes an empty list, and then null here.
            List<BraveRel.Model.DistributionProduct> models = GetModelList(strWhere);
            if (models.Count > 0)
                return models[0];
            // Null when nothing matches.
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
        public virtual List<BraveRel.Model.DistributionProduct> GetModelList()
        {
            // Bypasses this.GetList by calling the DAL directly, so an override of GetList(string)
            // changes GetAllList but not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionProduct> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.DistributionProduct> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Every column DataTableToList indexes by name must appear in fileNames, or
            // ArgumentException is thrown.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  【分页】获取集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts through the out parameter.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 转换成对应的集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionProduct> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.DistributionProduct> modelList = new List<BraveRel.Model.DistributionProduct>();
            // A null table is treated like an empty one, so the callers always get a list.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    
                    model = new BraveRel.Model.DistributionProduct();
					// DBNull.ToString() is "", so NULL columns are skipped and keep the value a
					// new model starts with.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());

					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						// Guid.Parse throws FormatException on non-empty text that is not a GUID,
						// which aborts the whole list.
						model.QuarazoDataId= Guid.Parse( dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString()!="")
					{
						model.ProductId = long.Parse( dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["DistributionLevelId"].ToString()!="")
					{
						model.DistributionLevelId = long.Parse( dt.Rows[n]["DistributionLevelId"].ToString());
					}
					if(dt.Rows[n]["LevelNum"].ToString()!="")
					{
						model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["Discount"].ToString()!="")
					{
						// decimal.Parse uses the current culture, matching ToString, and throws on
						// text that does not parse.
						model.Discount=decimal.Parse(dt.Rows[n]["Discount"].ToString());
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					// Remark is copied without the empty check, so NULL becomes "".
					model.Remark= dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Only "1" or any casing of "true" sets true. Example: "True" from a bit
						// column lowercases to "true" and sets true, while "0" or "False" set
						// false. An empty value leaves Release unset.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release= true;
						}
						else
						{
							model.Release= false;
						}
					}
					model.Creater= dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// Round-trips through current-culture text, and DateTime.Parse throws if
						// that text does not parse.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					
					// One model is added per row, in the table's order.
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
			// Goes through the virtual GetList(string), so an override of it reaches this method.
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
            // Passes fldName and the paging arguments to the DAL unchanged.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Built from the virtual GetList and DataTableToList, so overriding either changes the
            // page that is returned.
            PageData<BraveRel.Model.DistributionProduct> pd = new PageData<BraveRel.Model.DistributionProduct>();
            //1、获取总记录数
            int Counts;
            //2、获取数据记录集
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            //3、转换成分页数据格式
            foreach (BraveRel.Model.DistributionProduct item in DataTableToList(dt))
            {
                pd.Items.Add(item);
            }
            // RecordCount is the DAL's Counts, independent of how many items were added.
            pd.RecordCount = Counts;
            return pd;
        }

		#endregion  BasicMethod
	}
}
