/*
 * Business-layer wrapper around a data-access object for operation log records of the distribution
 * base data. Most methods forward to the DAL method with the same parameters and return its result
 * unchanged. Save checks Exists and then calls Update or Add. The model-returning reads fetch a
 * DataTable from the DAL and map it row by row in DataTableToList, and GetPageData joins the paged
 * GetList, that mapping and the DAL's count. All methods are virtual, so overriding Exists, the
 * paged GetList or DataTableToList changes the methods that call them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分销基础数据操作日志 
	/// </summary>
	public class DistributionOperationLog
	{
		/// <summary>
		/// Initialized before any constructor body runs. The dbName constructor overwrites it,
		/// which is legal for a readonly field inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.DistributionOperationLog dal=new BraveRel.DAL.DistributionOperationLog();
		public DistributionOperationLog()
		{}
        /// <summary>
        /// Builds the DAL for the database named by dbName in place of the one made by the field
        /// initializer.
        /// </summary>
        public DistributionOperationLog(string dbName)
		{
            dal = new BraveRel.DAL.DistributionOperationLog(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// With tran left as null, this can be called outside a transaction.
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            // Only a non-transactional form of this check exists.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionOperationLog model)
        {
           // Delegates to the transactional Save with null, so Exists, Add and Update each receive
           // a null transaction. Example: a model whose Id is not found goes to Add(model, null).
           return  Save(model, null);
        }
        /// <summary>
        /// 事务保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionOperationLog model, SqlTransaction tran)
        {
            // Update is chosen when model.Id already exists, Add otherwise. Exists runs on tran
            // too, and overriding Exists changes the choice.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Uses the virtual two-argument Add, so an override of that overload is what runs
                // here.
                return Add(model, tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionOperationLog model)
		{
			// Returns the DAL's bool unchanged, with no transaction.
			return dal.Add(model);
		}
        /// <summary>
        /// 事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionOperationLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionOperationLog model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionOperationLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the DAL untouched, and that DAL method defines what they may
            // contain.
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
			
			// Removes by Id without checking Exists first.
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
			// The DAL decides how the single ids string is split or read.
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
            // Passes back the DAL's int, where the other deletes return bool.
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
		public virtual BraveRel.Model.DistributionOperationLog GetModel(long Id)
		{
			// The model comes straight from the DAL, so DataTableToList and its overrides play no
			// part here.
			return dal.GetModel(Id);

		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionOperationLog GetModel(string strWhere)
        {
            // Every matching row is converted before the first is returned, so the row order from
            // the DAL decides the result when several rows match.
            List<BraveRel.Model.DistributionOperationLog> models = GetModelList(strWhere);
            if (models.Count > 0)
                return models[0];
            // An empty result returns null, not an exception.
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
        public virtual List<BraveRel.Model.DistributionOperationLog> GetModelList()
        {
            // Uses dal.GetList, not this.GetList, so overriding GetList(string) changes GetAllList
            // but not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOperationLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOperationLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Because DataTableToList indexes each mapped column by name, a fileNames that leaves
            // any of them out makes the DataRow indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  【分页】获取集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOperationLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL through the out parameter.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 转换成对应的集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionOperationLog> DataTableToList(DataTable dt)
        {
            // dt is dereferenced at once, so it must not be null. A table with no rows returns an
            // empty list.
            List<BraveRel.Model.DistributionOperationLog> modelList = new List<BraveRel.Model.DistributionOperationLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionOperationLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    
                    model = new BraveRel.Model.DistributionOperationLog();
					// DBNull.ToString() is "", so a NULL column is skipped and the property keeps
					// the value of a freshly built model.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());

					}
					// Text fields are copied without the empty check, so NULL text becomes "".
					model.NewValue= dt.Rows[n]["NewValue"].ToString();

					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The value is parsed back from its current-culture text, and
						// DateTime.Parse throws if that text does not parse.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Creater= dt.Rows[n]["Creater"].ToString();

					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws FormatException on non-empty text that is not a GUID,
						// and the exception stops the whole list.
						model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse( dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["GrouId"].ToString()!="")
					{
						// The column is read under the name GrouId, and the indexer throws
						// ArgumentException if the table has no column by that name.
						model.GrouId = long.Parse( dt.Rows[n]["GrouId"].ToString());
					}
					model.OpName= dt.Rows[n]["OpName"].ToString();
					model.OldName= dt.Rows[n]["OldName"].ToString();
					model.OldValue= dt.Rows[n]["OldValue"].ToString();
					model.NewName= dt.Rows[n]["NewName"].ToString();
					
					// Models are added one per row, keeping the table's order.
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
			// Calls the virtual GetList(string), so an override of it applies here.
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
            // fldName reaches the DAL unchanged together with the paging arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionOperationLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The page is built from the virtual GetList and DataTableToList, so overrides of
            // either change its content.
            PageData<BraveRel.Model.DistributionOperationLog> pd = new PageData<BraveRel.Model.DistributionOperationLog>();
            //1、获取总记录数
            int Counts;
            //2、获取数据记录集
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            //3、转换成分页数据格式
            foreach (BraveRel.Model.DistributionOperationLog item in DataTableToList(dt))
            {
                pd.Items.Add(item);
            }
            // Takes RecordCount from the DAL's Counts rather than from Items.Count.
            pd.RecordCount = Counts;
            return pd;
        }

		#endregion  BasicMethod
	}
}
