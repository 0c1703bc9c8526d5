/*
 * Gives the business layer access to print-record rows by forwarding each create, read, update and
 * delete call to one data-access object and turning the DataTables it returns into lists of model
 * objects. Reads follow one path: a GetList overload on the data object fetches rows and
 * DataTableToList parses them. GetModel(string) and GetPageData are built on that list. Overloads
 * that take a SqlTransaction pass the caller's transaction through as given, so the caller opens,
 * commits and rolls it back. Apart from the data-access object chosen in the constructor,
 * instances hold no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	///YilianyunPrintRecord
	/// </summary>
	public class YilianyunPrintRecord
	{
        /// <summary>
        /// Set once by whichever constructor runs and never replaced; every method below reaches
        /// the database only through it.
        /// </summary>
        private readonly BraveRel.DAL.YilianyunPrintRecord dal;
        #region  BasicMethod

        public YilianyunPrintRecord()
        {    dal = new BraveRel.DAL.YilianyunPrintRecord();    }
        public YilianyunPrintRecord(string dbName)
        {   dal = new BraveRel.DAL.YilianyunPrintRecord(dbName);    }

        /// <summary>
        /// tran defaults to null so the check can run outside a transaction. Save passes its own
        /// tran here, so the check sees the same transaction as the write that follows it.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// The where text is handed on unchanged, so quoting any values inside it is up to the
        /// caller.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.YilianyunPrintRecord model)
        {
            // Passing null sends a save without a transaction through the same check-then-write
            // path, with null reaching Exists, Update and Add.
            return Save(model, null);
        }
        public virtual bool Save(BraveRel.Model.YilianyunPrintRecord model, SqlTransaction tran)
        {
            // Id alone decides insert versus update. An existing Id overwrites that row and any
            // other Id adds a new one. The existence check is a separate call made on tran, before
            // the write that also uses tran.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }		
        public virtual bool Add(BraveRel.Model.YilianyunPrintRecord model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.YilianyunPrintRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        public virtual bool Update(BraveRel.Model.YilianyunPrintRecord model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.YilianyunPrintRecord model, SqlTransaction tran)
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

        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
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
		{    return dal.DeleteByWhere(where);      }
        
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{    return dal.DeleteByWhere(where, tran);      }

        public virtual BraveRel.Model.YilianyunPrintRecord GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }
        
        public virtual BraveRel.Model.YilianyunPrintRecord GetModel(string strWhere)
        {
            // Every matching row is loaded and parsed, and only the first is kept, in the order
            // the data layer returned them. With several matches, this method does not decide
            // which one wins.
            List<BraveRel.Model.YilianyunPrintRecord> model = GetModelList(strWhere);
            if (model.Count <= 0)
            {	return null;	}
            else
            {  return model[0];	}
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// fileNames is passed on as given. When the same call feeds GetModelList below, the
        /// resulting table must still hold every column DataTableToList reads, or the row lookup
        /// throws.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.YilianyunPrintRecord> GetModelList()
        {
            DataTable DT = dal.GetList("");
            return DataTableToList(DT);
        }
        public virtual List<BraveRel.Model.YilianyunPrintRecord> GetModelList(string strWhere)
        {
            DataTable DT = dal.GetList(strWhere);
            return DataTableToList(DT);
        }
        public virtual List<BraveRel.Model.YilianyunPrintRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable DT = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(DT);
        }

        public virtual List<BraveRel.Model.YilianyunPrintRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable DT = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(DT);
        }

        /// <summary>
        /// Maps each row by column name into a new model. Every column read below must be present
        /// in dt, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.YilianyunPrintRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.YilianyunPrintRecord> modelList = new List<BraveRel.Model.YilianyunPrintRecord>();
            // A null dt fails here with NullReferenceException; a table with no rows skips the
            // loop and yields an empty list, not null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.YilianyunPrintRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.YilianyunPrintRecord();
                    // A database NULL arrives as DBNull, whose ToString is an empty string. The
                    // property is then left as the model constructor set it instead of being
                    // parsed.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws FormatException on non-numeric text, which ends the
                        // whole conversion, not just this row.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        // The Guid constructor accepts the usual hyphenated and braced forms and
                        // throws FormatException on anything else.
                        model.QuarazoDataId = new Guid(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    model.PrintConent = dt.Rows[n]["PrintConent"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The value goes through ToString and back through DateTime.Parse, both
                        // under the current culture, so the round trip depends on that culture
                        // being the same for both steps.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }


                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public virtual DataTable GetAllList()
        {
            return GetList("");
        }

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
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.YilianyunPrintRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.YilianyunPrintRecord> listData = new PageData<BraveRel.Model.YilianyunPrintRecord>();
            int Counts = 0;
            // Counts receives the total the data layer reports through the out argument, while
            // list holds only the requested page.
            DataTable list = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.YilianyunPrintRecord> modelList = DataTableToList(list);
            foreach (var model in modelList)
            {
                // Relies on the PageData constructor having created Items; models are appended in
                // the order DataTableToList produced them.
                listData.Items.Add(model);
            }
            // RecordCount is the data layer's total, not Items.Count, so it can be larger than the
            // number of items on this page.
            listData.RecordCount = Counts;
            return listData;
        }

        #endregion  BasicMethod
	}
}
