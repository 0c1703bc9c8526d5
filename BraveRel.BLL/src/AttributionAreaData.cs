/*
 * Wraps DAL.AttributionAreaData in a business layer, with one DAL object chosen at construction.
 * Most methods pass their arguments straight to that object. Save, GetModel(string), the
 * GetModelList overloads and GetPageData add logic of their own. Reads come back as DataTable
 * objects, and DataTableToList turns each row into a Model.AttributionAreaData by column name, so
 * every method that returns models needs the Id, ManufacturersId, Name, Parent, OrderIndex,
 * LevelNum and Release columns. The methods are virtual and call one another, so overriding
 * Exists, Add, Update, GetList or GetModelList also changes Save, GetAllList, GetModel(string) or
 * GetPageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// AttributionAreaData
	/// </summary>
	public class AttributionAreaData
	{
        /// <summary>
        /// Uses the DAL's parameterless constructor; the other constructor hands dbName to the DAL
        /// instead, and nothing else differs between the two kinds of instance.
        /// </summary>
        public AttributionAreaData()
		{
            dal = new DAL.AttributionAreaData();
		}

        public AttributionAreaData(string dbName)
        {
            dal = new DAL.AttributionAreaData(dbName);
        }
		
		
		
		/// <summary>
		/// Set once by whichever constructor ran and shared by every method; the class has no other
		/// state, so all calls on one instance reach the same DAL object.
		/// </summary>
		private readonly DAL.AttributionAreaData dal;

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			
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
        /// 是否存在该记录
        /// </summary>
        public virtual int ExistsRec(string where)
        {

            // Returns the DAL's int result unchanged for the same kind of where text that
            // Exists(string) turns into a bool.
            return dal.ExistsRec(where);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AttributionAreaData model)
		{	
			// Passing null as tran runs the whole save without a transaction: the existence check
			// and the Add or Update that follows it.
			return Save(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.AttributionAreaData model,SqlTransaction tran)
		{
            // An existing Id goes to Update and a new one goes to Add. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {//已存在更新
                return Update(model, tran);
            }
            else
            {//不存在添加
                return Add(model, tran);
            }
		}

        public virtual bool InsertExecuteSql(string sql)
		{
			// The SQL text goes to the DAL exactly as given; this layer adds no mapping or checks
			// of its own.
			return dal.InsertExecuteSql(sql);
		}



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.AttributionAreaData model)
		{
			
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.AttributionAreaData model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.AttributionAreaData model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AttributionAreaData model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed on unchanged as SQL fragments; this layer builds
            // nothing around them and returns the DAL's bool.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        ///更新一条语句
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
			
			return dal.Delete(Id);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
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
			return dal.DeleteList(ids,tran);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.AttributionAreaData GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AttributionAreaData GetModel(string strWhere)
        {
            // Fetches every matching row and keeps only the first, in the order the DAL returns
            // them; a where that matches three rows yields models[0] and drops the other two. No
            // match gives null rather than an exception, so callers must check the result.
            List<BraveRel.Model.AttributionAreaData> models = GetModelList(strWhere);
            if (models.Count > 0) {
                return models[0];
            }
            else { return null; }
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
        public virtual List<BraveRel.Model.AttributionAreaData> GetModelList()
		{
			// Passes an empty where string, the same value GetAllList passes for its list of all
			// rows.
			DataTable ds = dal.GetList("");
            return DataTableToList(ds);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AttributionAreaData> GetModelList(string strWhere)
		{
			DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.AttributionAreaData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// Every mapped column is read by name in DataTableToList, so if the columns the DAL
			// returns for fileNames lack any of them, the DataRow indexer throws
			// ArgumentException.
			DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual List<BraveRel.Model.AttributionAreaData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is filled by the DAL and passed back as is; only the returned DataTable goes
			// through model conversion.
			DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
		}
		/// <summary>
		/// 数据表转内存对象
		/// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.AttributionAreaData> DataTableToList(DataTable dt)
        {
            // Returns a new list in every case, empty when dt is null or has no rows, so this
            // method never returns null.
            List<BraveRel.Model.AttributionAreaData> modelList = new List<BraveRel.Model.AttributionAreaData>();
            int rowsCount = 0;
            if (dt != null)
            {
                rowsCount = dt.Rows.Count;
            }
            if (rowsCount > 0)
            {
                BraveRel.Model.AttributionAreaData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.AttributionAreaData();
                    // A database NULL arrives as DBNull, whose ToString is the empty string, so
                    // NULL columns are skipped and the property keeps its default; any other text
                    // goes to Parse, which throws FormatException if it is not numeric.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // A uniqueidentifier value prints as hyphenated Guid text, which
                        // Guid.Parse reads back to the same Guid.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Copied without a check, so a NULL Name becomes an empty string, not null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Takes both an integer 1 and the text of a bool: a bit column read as
                        // bool prints "True", which lowers to "true"; "0", "False" or any other
                        // non-empty text sets false.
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
		/// 获得所有数据列表
		/// </summary>
        public virtual DataTable GetAllList()
		{
			// Calls the virtual GetList(string) and not the DAL directly, so an override of that
			// overload also changes this result.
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.AttributionAreaData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The out call below sets Counts and replaces the 0 it starts with.
            BraveRel.Model.PageData<BraveRel.Model.AttributionAreaData> pageData = new BraveRel.Model.PageData<BraveRel.Model.AttributionAreaData>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Rows are converted first, then copied into pageData.Items in the DAL's order.
            foreach (BraveRel.Model.AttributionAreaData model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount comes from the DAL's Counts, not from Items.Count, so the two can
            // differ.
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
