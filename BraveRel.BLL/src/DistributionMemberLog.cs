/*
 * Business-layer wrapper around a data-access object for member log records. Most methods pass
 * their arguments to the DAL method of the same shape and return its result unchanged. Save picks
 * Update or Add after an Exists check. The model-returning reads take a DataTable from the DAL and
 * turn each row into a model through DataTableToList, and GetPageData joins the paged GetList with
 * that conversion and the count the DAL reports. Every method is virtual, so a subclass that
 * overrides Exists, the paged GetList or DataTableToList changes the methods built on them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 佣金发放明细记录
	/// </summary>
	public class DistributionMemberLog
	{
		/// <summary>
		/// The field initializer runs before either constructor body. The dbName constructor then
		/// replaces this instance, which readonly still allows inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.DistributionMemberLog dal=new BraveRel.DAL.DistributionMemberLog();
		public DistributionMemberLog()
		{}
        /// <summary>
        /// Lets the caller choose the database by name instead of using the DAL built by its
        /// parameterless constructor.
        /// </summary>
        public DistributionMemberLog(string dbName)
		{
            dal = new BraveRel.DAL.DistributionMemberLog(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so code outside a transaction can call Exists(id).
			return dal.Exists(Id, tran);
		}
        public virtual bool Exists(string where)
        {
            // This check has no overload that takes a transaction.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionMemberLog model)
        {
           // Goes through the transactional overload with a null transaction, so the Exists check
           // and the chosen Add or Update both receive null. Example: if a row with model.Id 5
           // exists, this ends in Update(model, null).
           return  Save(model, null);
        }
        /// <summary>
        /// 事务保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionMemberLog model, SqlTransaction tran)
        {
            // Update if a row with model.Id exists, else Add. The check is given tran too, and
            // because Exists is virtual an override decides the branch.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Calls the virtual two-argument Add, not the one-argument overload, so an
                // override of the two-argument Add is what runs here.
                return Add(model, tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionMemberLog model)
		{
			// Forwards without a transaction and returns the DAL's bool unchanged.
			return dal.Add(model);
		}
        /// <summary>
        /// 事务增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionMemberLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionMemberLog model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 事务更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionMemberLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 按条件更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL unchanged, so their expected form is whatever that
            // DAL method accepts.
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
			
			// Deletes by Id only; no Exists check is made first.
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
			// ids is handed to the DAL as one string, and the DAL sets its format.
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
            // Returns the DAL's int result, unlike the bool returned by Delete and DeleteList.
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
		public virtual BraveRel.Model.DistributionMemberLog GetModel(long Id)
		{
			// The DAL builds this model itself, so an override of DataTableToList does not affect
			// this overload.
			return dal.GetModel(Id);

		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionMemberLog GetModel(string strWhere)
        {
            // Converts every row matching strWhere before taking the first one. A broad condition
            // therefore costs a full conversion, and the order of the rows decides which one is
            // returned.
            List<BraveRel.Model.DistributionMemberLog> models = GetModelList(strWhere);
            if (models.Count > 0)
                return models[0];
            // No match gives null, not an exception.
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
        public virtual List<BraveRel.Model.DistributionMemberLog> GetModelList()
        {
            // Calls dal.GetList directly rather than this.GetList, so an override of
            // GetList(string) does not reach this method, whereas GetAllList does go through it.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionMemberLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.DistributionMemberLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every mapped column by name. fileNames must therefore include
            // all of them, or the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  【分页】获取集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionMemberLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts through the out parameter alongside the page rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 转换成对应的集合
        /// </summary>
        public virtual List<BraveRel.Model.DistributionMemberLog> DataTableToList(DataTable dt)
        {
            // dt must not be null, because its Rows are read with no check. A table with no rows
            // yields an empty list, never null.
            List<BraveRel.Model.DistributionMemberLog> modelList = new List<BraveRel.Model.DistributionMemberLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionMemberLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    
                    model = new BraveRel.Model.DistributionMemberLog();
					// A database NULL arrives as DBNull, whose ToString is "". Such columns are
					// skipped, and the property keeps the value the new model starts with.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());

					}
					// Text columns skip the empty check, so a NULL becomes "" rather than null.
					model.NewValue= dt.Rows[n]["NewValue"].ToString();

					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The value round-trips through text in the current culture, and
						// DateTime.Parse throws if that text does not parse.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Creater= dt.Rows[n]["Creater"].ToString();

					if(dt.Rows[n]["SortIndex"].ToString()!="")
					{
						model.SortIndex=int.Parse(dt.Rows[n]["SortIndex"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						// Guid.Parse throws FormatException on any non-empty value that is not a
						// GUID, which aborts the whole conversion.
						model.QuarazoDataId= Guid.Parse( dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["DistributionId"].ToString()!="")
					{
						model.DistributionId = long.Parse( dt.Rows[n]["DistributionId"].ToString());
					}
					if(dt.Rows[n]["LogType"].ToString()!="")
					{
						model.LogType=int.Parse(dt.Rows[n]["LogType"].ToString());
					}
					model.LogName= dt.Rows[n]["LogName"].ToString();
					model.OldName= dt.Rows[n]["OldName"].ToString();
					model.OldValue= dt.Rows[n]["OldValue"].ToString();
					model.NewName= dt.Rows[n]["NewName"].ToString();
					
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
			// Goes through the virtual GetList(string), so an override of it changes this method
			// but not GetModelList().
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
            // fldName is passed to the DAL unchanged along with the paging arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionMemberLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Both GetList and DataTableToList are called through virtual dispatch, so overrides
            // of either shape the page that is returned.
            PageData<BraveRel.Model.DistributionMemberLog> pd = new PageData<BraveRel.Model.DistributionMemberLog>();
            //1、获取总记录数
            int Counts;
            //2、获取数据记录集
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            //3、转换成分页数据格式
            foreach (BraveRel.Model.DistributionMemberLog item in DataTableToList(dt))
            {
                pd.Items.Add(item);
            }
            // RecordCount is the Counts value from the DAL, not the number of items just added.
            pd.RecordCount = Counts;
            return pd;
        }

		#endregion  BasicMethod
	}
}
