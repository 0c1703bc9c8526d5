/*
 * Business-layer wrapper for stock rooms keyed by Guid. Each instance owns one
 * BraveRel.DAL.StockRoom, and existence checks, inserts, updates, deletes and queries go to it
 * mostly unchanged. Save chooses between update and insert by first calling Exists within the same
 * transaction. DataTableToList maps returned rows to BraveRel.Model.StockRoom objects: it turns
 * text columns into Guid, int and long values and flag columns into bool. GetModel(string) and
 * GetPageData are built on it. Three GetModelList overloads return null when the data layer gives
 * no table. The parameterless one and GetPageData convert the table without that test.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 库房表
    /// </summary>
    public class StockRoom
    {
        /// <summary>
        /// The only state. It is set once in a constructor and carries all of the class's data
        /// access.
        /// </summary>
        private readonly BraveRel.DAL.StockRoom dal;
        /// <summary>
        /// Builds the data-access object with its parameterless constructor, which decides the
        /// database used.
        /// </summary>
        public StockRoom()
        {
            dal = new BraveRel.DAL.StockRoom();
        }
        /// <summary>
        /// dbName is passed to the data-access constructor unchanged. This class does not read it.
        /// </summary>
        public StockRoom(string dbName)
        {
            dal = new BraveRel.DAL.StockRoom(dbName);
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran is forwarded as given. Save passes its own transaction here so that the check
            // and the write that follows share it.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text is handed on unchanged. No SQL is built or checked in this class.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockRoom model)
        {
            // Passes a null transaction, which Save forwards to Exists, Update and Add alike.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockRoom model, SqlTransaction tran)
        {
            // A Guid Id already in the table makes this an update, otherwise an insert. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Update and Add are reached through this class's virtual members, so overriding
                // either one changes Save.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockRoom model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockRoom model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockRoom model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockRoom model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// setAttSql and where are raw text passed through. The bool comes from the data layer.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Deletes by the Guid key. The result is the data layer's bool.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string handed on unchanged. Its format is the data layer's concern.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int as is, unlike the bool of Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockRoom GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockRoom GetModel(string strWhere)
        {

            // Takes the first element of GetModelList(string). With several matches, the row kept
            // depends on the data layer's order. An empty list gives null.
            var list = GetModelList(strWhere);
            if (list.Count > 0) return list[0];
            else return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockRoom> GetModelList()
        {
            // Unlike the other GetModelList overloads, this one passes the table straight to
            // DataTableToList without a null test.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockRoom> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            // A null table from the data layer gives a null list here, not an empty one, so
            // callers must tell these two cases apart.
            if (ds != null)
                return DataTableToList(ds);
            else return null;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StockRoom> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            // Same null rule as GetModelList(string): a missing table yields null rather than an
            // empty list.
            if (ds != null)
                return DataTableToList(ds);
            else return null;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StockRoom> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Counts is set by the data layer before this test, so the caller receives it even
            // when the list returned is null.
            if (ds != null)
                return DataTableToList(ds);
            else return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockRoom> DataTableToList(DataTable dt)
        {
            // One model per row, in table order. Zero rows gives an empty list.
            List<BraveRel.Model.StockRoom> modelList = new List<BraveRel.Model.StockRoom>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StockRoom model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockRoom();
                    // Every column is read as text. DBNull becomes an empty string, so the empty
                    // test keeps the model default for NULL columns. A non-empty value that fails
                    // Guid.Parse, int.Parse or long.Parse throws and stops the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // RoomNo and RoomName are copied as text with no empty test, so NULL becomes
                    // an empty string. Address, StoreManager and Remark below work the same way.
                    model.RoomNo = dt.Rows[n]["RoomNo"].ToString();
                    model.RoomName = dt.Rows[n]["RoomName"].ToString();
                    if (dt.Rows[n]["RoomSize"].ToString() != "")
                    {
                        model.RoomSize = int.Parse(dt.Rows[n]["RoomSize"].ToString());
                    }
                    if (dt.Rows[n]["AreaId"].ToString() != "")
                    {
                        model.AreaId = long.Parse(dt.Rows[n]["AreaId"].ToString());
                    }
                    model.Address = dt.Rows[n]["Address"].ToString();
                    model.StoreManager = dt.Rows[n]["StoreManager"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A bit column comes back as a bool, whose text "True" lowers to "true"
                        // and is accepted; "1" is accepted too. Any other non-empty text, such as
                        // "False" or "0", sets false. An empty value from NULL leaves the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // IsDefault uses the same rule as Release: "1", or "true" in any letter
                        // case, gives true, and any other non-empty text gives false.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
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
            // Calls this class's virtual GetList(string) with an empty condition, so an override
            // of that method also changes this result.
            return GetList("");
        }
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged query passed straight through. Counts is filled by the data layer.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName lets the data layer pick the columns. DataTableToList can convert the result
            // only if every column it reads is still present.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Converts the paged table directly rather than through the null-testing GetModelList,
        /// then copies the rows and Counts into a new PageData.
        /// </summary>
        public virtual PageData<BraveRel.Model.StockRoom> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StockRoom> result = new PageData<BraveRel.Model.StockRoom>();

            int Counts = 0;
            // The out argument overwrites this 0 before it is read.
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var list = DataTableToList(table);

            foreach (var item in list)
            {
                result.Items.Add(item);
            }
            // RecordCount comes from Counts, not from the number of rows added to Items.
            result.RecordCount = Counts;

            return result;
        }

        #endregion  BasicMethod

    }
}
