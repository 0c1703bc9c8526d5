/*
 * Provides OrderConnectData records through a business-layer object whose methods mostly pass
 * their arguments straight to a data-access object chosen at construction. Save routes a model to
 * Update or Add depending on whether its Id is already stored. DataTableToList turns lists and
 * pages into models, reading Id, CustomerOrderId, ConnectOrderId, QuarazoDataId, QuarazoType,
 * OrderIndex and Release by column name. Any SqlTransaction passed in is only forwarded; the
 * caller must finish it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{	
	/// <summary>
	/// 业务逻辑层
	/// </summary>
	public class OrderConnectData
	{
		/// <summary>
		/// Assigned once in a constructor; every method forwards to this same instance.
		/// </summary>
		private readonly BraveRel.DAL.OrderConnectData dal;
		public OrderConnectData()
		{
		    dal = new BraveRel.DAL.OrderConnectData();
		}

		/// <summary>
		/// dbName is forwarded untouched to the DAL constructor, while the parameterless form uses
		/// whatever default the DAL picks.
		/// </summary>
		public OrderConnectData(string dbName)
		{
			dal = new BraveRel.DAL.OrderConnectData(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// tran is optional; omitting it forwards null to the DAL.
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		public virtual bool Save(BraveRel.Model.OrderConnectData model)
		{
			// A null transaction here means Save's existence check and its write are not grouped
			// together.
			return Save(model, null);
		}
		/// <summary>
		/// Chooses Update when a row with model.Id exists, else Add. The existence check is given
		/// tran too, so it sees rows written earlier in that transaction.
		/// </summary>
		public virtual bool Save(BraveRel.Model.OrderConnectData model, SqlTransaction tran)
		{
			// Dispatch goes through virtual members, so a subclass's Exists, Update or Add decides
			// what Save actually does.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);	
			}
			else
			{
				return Add(model, tran);
			}
		}

		public virtual bool Add(BraveRel.Model.OrderConnectData model)
		{
			return dal.Add(model);
		}

		public virtual bool Add(BraveRel.Model.OrderConnectData model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		public virtual bool Update(BraveRel.Model.OrderConnectData model)
		{
			return dal.Update(model);
		}

		public virtual bool Update(BraveRel.Model.OrderConnectData model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
		}

		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			return dal.Update(setAttSql, where, tran);
		}
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}

		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}

		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}

		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// Hands back the DAL's int result as is, whereas Delete and DeleteList report a bool.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        public virtual BraveRel.Model.OrderConnectData GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// The first model in DAL row order wins; an empty result returns null, so callers must
        /// check for it.
        /// </summary>
        public virtual BraveRel.Model.OrderConnectData GetModel(string strWhere)
        {
            List<BraveRel.Model.OrderConnectData> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }	

		/// <summary>
		/// The model-list overloads call dal.GetList themselves, bypassing this class's virtual
		/// GetList and any override of it.
		/// </summary>
		public virtual List<BraveRel.Model.OrderConnectData> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        public virtual List<BraveRel.Model.OrderConnectData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// A fileNames list that omits a column DataTableToList reads will make the DataRow indexer
        /// throw ArgumentException during conversion.
        /// </summary>
        public virtual List<BraveRel.Model.OrderConnectData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.OrderConnectData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Returns a new list each call, empty for a table with no rows; a null table throws as
        /// soon as dt.Rows is read.
        /// </summary>
        public virtual List<BraveRel.Model.OrderConnectData> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.OrderConnectData> modelList = new List<BraveRel.Model.OrderConnectData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderConnectData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderConnectData();
                    // Every numeric or Guid column is guarded the same way: DBNull prints as an
                    // empty string and leaves the property at its default, while bad text makes
                    // Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse also throws OverflowException for digits beyond the long
                        // range.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CustomerOrderId"].ToString() != "")
                    {
                        model.CustomerOrderId = long.Parse(dt.Rows[n]["CustomerOrderId"].ToString());
                    }
                    if (dt.Rows[n]["ConnectOrderId"].ToString() != "")
                    {
                        model.ConnectOrderId = long.Parse(dt.Rows[n]["ConnectOrderId"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoType"].ToString() != "")
                    {
                        model.QuarazoType = int.Parse(dt.Rows[n]["QuarazoType"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release is true only for "1" or "true" in any case; a bool cell prints
                        // "True", lowercased to "true", and "0" or "False" fall through to false.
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
        /// Calls the virtual GetList, so unlike GetModelList() it honours an override of
        /// GetList(string).
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Items holds the models from the returned page and RecordCount the DAL's out count; the
        /// two are filled separately.
        /// </summary>
        public virtual PageData<BraveRel.Model.OrderConnectData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.OrderConnectData> result = new PageData<BraveRel.Model.OrderConnectData>();
            int Counts = 0;
            // This virtual GetList call lets a subclass override reshape the paged result.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.OrderConnectData> models = DataTableToList(dt);
            foreach (BraveRel.Model.OrderConnectData r in models)
            {
                result.Items.Add(r);
            }
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
