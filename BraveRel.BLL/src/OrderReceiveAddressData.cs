/*
 * Business-layer wrapper for order receive-address rows. It hands each operation to one data-layer
 * object and turns the returned DataTables into models. Writes mostly come in pairs with and
 * without a SqlTransaction. Exists takes no transaction here, so Save uses two strategies: a plain
 * existence check when no transaction is given, and an update-then-insert attempt when one is. The
 * list, single-model and paged methods all rely on DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
	/// OrderReceiveAddressDataBLL
	/// </summary>
	public class OrderReceiveAddressData
	{
        #region BasicMethod

        /// <summary>
        /// Assigned once by a constructor and used by every data method of the instance.
        /// </summary>
        private readonly BraveRel.DAL.OrderReceiveAddressData dal;

        public OrderReceiveAddressData()
		{
            dal = new BraveRel.DAL.OrderReceiveAddressData();
		}
        public OrderReceiveAddressData(string dbName)
        {
            // dbName is forwarded unchanged; this class never interprets it.
            dal = new BraveRel.DAL.OrderReceiveAddressData(dbName);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(long Id)
		{
			// This overload takes no transaction, so no caller here can check existence inside
			// one.
			return dal.Exists(Id);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据（存在则更新）
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderReceiveAddressData model)
        {
            // With null, Save takes its non-transactional branch: the Exists check followed by
            // Update or Add.
            return Save(model,null);
        }
        public virtual bool Save(BraveRel.Model.OrderReceiveAddressData model, SqlTransaction tran)
        {
            // Chooses Update when a row with model.Id exists, otherwise Add. With a transaction,
            // the Update itself runs on tran and an Add follows only when it changed no row.
            if (tran != null)
            {
                return Update(model, tran) || Add(model, tran);
            }
            if (Exists(model.Id))
            {
                // tran is null on this branch, so the data layer receives null for the write as
                // well.
                return Update(model, tran);
            }
            else
            {
                // Reached when Exists reported no row with model.Id, so the model is inserted.
                return Add(model,tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderReceiveAddressData model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.OrderReceiveAddressData model ,SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderReceiveAddressData model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.OrderReceiveAddressData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where pass through as text whose syntax the data layer decides. The
            // bool result is that layer's own.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids stays a single string; the data layer decides how it is read.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OrderReceiveAddressData GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        public virtual BraveRel.Model.OrderReceiveAddressData GetModel(string strWhere)
        {
            // Converts all rows matching strWhere and keeps the first, returning null when the
            // list is empty. The first row follows the order the data layer returns.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.OrderReceiveAddressData> GetModelList()
        {
            // An empty condition string loads every row, as GetAllList does.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderReceiveAddressData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderReceiveAddressData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads each address column by name. If the table for fileNames is
            // missing one, the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderReceiveAddressData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Creates one model per row, in order, and returns an empty list, never null, for a table
        /// without rows; dt must not be null. DBNull gives empty text from ToString, so numeric,
        /// Guid and date fields are parsed only when that text is non-empty and otherwise keep the
        /// model's default. A non-empty value that fails to parse throws and no list is returned.
        /// </summary>
        public virtual List<BraveRel.Model.OrderReceiveAddressData> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.OrderReceiveAddressData> modelList = new List<BraveRel.Model.OrderReceiveAddressData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderReceiveAddressData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderReceiveAddressData();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAddressCustomerId"].ToString() != "")
                    {
                        // The hyphenated text of a uniqueidentifier column is accepted by new
                        // Guid. A NULL there leaves the model's default Guid.
                        model.ReceiveAddressCustomerId = new Guid(dt.Rows[n]["ReceiveAddressCustomerId"].ToString());
                    }
                    // Name and the other text columns skip the empty check, so a NULL becomes ""
                    // rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Province"].ToString() != "")
                    {
                        // Example: a Province of 110000 reads as "110000" and parses to that int.
                        // Province, City and Area are each stored next to their own name string,
                        // which is copied as text.
                        model.Province = int.Parse(dt.Rows[n]["Province"].ToString());
                    }
                    model.ProvinceName = dt.Rows[n]["ProvinceName"].ToString();
                    if (dt.Rows[n]["City"].ToString() != "")
                    {
                        model.City = int.Parse(dt.Rows[n]["City"].ToString());
                    }
                    model.CityName = dt.Rows[n]["CityName"].ToString();
                    if (dt.Rows[n]["Area"].ToString() != "")
                    {
                        model.Area = int.Parse(dt.Rows[n]["Area"].ToString());
                    }
                    model.AreaName = dt.Rows[n]["AreaName"].ToString();
                    model.Address = dt.Rows[n]["Address"].ToString();
                    model.Consignee = dt.Rows[n]["Consignee"].ToString();
                    model.Phone = dt.Rows[n]["Phone"].ToString();
                    model.Telephone = dt.Rows[n]["Telephone"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the culture-formatted text ToString produced, so
                        // both steps use the current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
            // Goes through the virtual GetList(string), so an override of it changes this result
            // too.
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
            // The table is returned without model conversion, so fldName can select any subset of
            // columns.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.OrderReceiveAddressData> GetPageData(string strWhere, string orderBy,int pageSize,int pageIndex)
        {
            // Fills a new PageData from the paged GetList overload above. Every converted model is
            // added to Items, and RecordCount takes Counts as the data layer reports it rather
            // than Items' size. Items is used without being assigned, so PageData must create it
            // on construction.
            PageData<BraveRel.Model.OrderReceiveAddressData> pagedata = new PageData<BraveRel.Model.OrderReceiveAddressData>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.OrderReceiveAddressData item in DataTableToList(dt))
            {
                pagedata.Items.Add(item);
            }
            pagedata.RecordCount = Counts;
            return pagedata;
        }
        #endregion
    }
}
