/*
 * Provides the business-layer entry point for order print templates. Each existence check, insert,
 * update, delete and query is forwarded to one data-access object fixed at construction,
 * optionally inside a caller-supplied SqlTransaction. Save picks update or insert through Exists.
 * The list queries and GetModel(string) pass their DataTable through DataTableToList, which builds
 * one model per row column by column. GetPageData combines one converted page with the count the
 * paged query reports. Every member is virtual, and the helpers that call through this (Save,
 * GetModel(string), GetAllList, GetPageData) pick up any override of the members they use.
 */
using System; 
using System.Data; 
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 订单生产打印模板
	/// </summary>
	public class OrderTemplate
	{
		/// <summary>
		/// Assigned only by the constructors and never replaced, so the choice between the
		/// parameterless and dbName constructors holds for the instance's whole lifetime and every
		/// method below forwards to this same object.
		/// </summary>
		private readonly BraveRel.DAL.OrderTemplate dal=null;
		/// <summary>
		/// 构造
		/// </summary>
		public OrderTemplate()
		{ dal=new BraveRel.DAL.OrderTemplate(); }


        /// <summary>
        /// dbName is handed to the data-access constructor unchanged; nothing here checks it, so a
        /// null or empty name reaches the DAL as given.
        /// </summary>
        public OrderTemplate(string dbName)
		{dal=new BraveRel.DAL.OrderTemplate(dbName); }
		#region  基本方法
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="Id">记录Id</param>
		/// <returns>是否存在</returns>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// tran defaults to null and is passed on untouched, so one method serves both plain
			// callers and callers inside a transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="where">条件</param>
		/// <returns>是否存在</returns>
		public virtual bool Exists(string where)
		{
			// The where text goes to the DAL verbatim; this layer neither validates nor wraps it,
			// so it must already be in the form the DAL expects.
			return dal.Exists(where);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderTemplate model)
        {
            // Delegates with a null transaction, so from here the existence check and the
            // following insert or update are separate calls with no shared transaction.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderTemplate model, SqlTransaction tran)
        {
            // Id alone chooses between update and insert, so a model whose Id matches no row is
            // inserted. The existence check is given tran too, so it sees rows written earlier in
            // that transaction. Exists, Update and Add are virtual, so overriding any of them
            // changes what Save does.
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
		public virtual bool Add(BraveRel.Model.OrderTemplate model)
		{
			// Save never calls this overload, only the one taking tran, so overriding this alone
			// leaves Save's insert path unchanged.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderTemplate model, SqlTransaction tran)
        {
            // This is the overload Save's insert branch uses; the bool is whatever the DAL
            // returns.
            return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.OrderTemplate model)
		{
			// Like the one-argument Add, Save never reaches this overload, so an override here
			// does not affect Save.
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderTemplate model, SqlTransaction tran)
        {
            // Save's update branch calls this overload when Exists finds model.Id.
            return dal.Update(model, tran);
		}

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        /// <param name="setAttSql">需要更新的字段及数值</param>
        /// <param name="where">更新条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded unchanged and the condition can match many rows; the bool
            // result is passed back from the DAL as is.
            return dal.Update(setAttSql, @where);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        /// <param name="setAttSql">需要更新的字段及数值</param>
        /// <param name="where">更新条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Same as the two-argument form but hands tran on, so the bulk update can join a
            // caller's transaction.
            return dal.Update(setAttSql, @where, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        public virtual bool Delete(long Id)
        {
            // Returns the DAL's bool directly, with no existence check first.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Ids列表：格式：('999999','88888')</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is passed through as one preformatted value; this layer does not
            // build, split or check the list.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Ids列表：格式：('999999','88888')</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 按条件删除一条或多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int unchanged, unlike the single and list deletes, which report
            // only a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除一条或多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="Id">记录Id</param>
        /// <returns>数据实体</returns>
        public virtual BraveRel.Model.OrderTemplate GetModel(Int64 Id)
        {
            // Reads through the DAL's own lookup rather than DataTableToList, so an override of
            // DataTableToList does not change what this returns.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获得一条数据实体
        /// </summary>
        public virtual BraveRel.Model.OrderTemplate GetModel(string strWhere)
        {
            // Converts every row matching strWhere before keeping the first, so a broad condition
            // costs a full conversion. Which row is first depends on the order the DAL's GetList
            // returns. Because it calls this.GetModelList, an override there changes this result.
            List<BraveRel.Model.OrderTemplate> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // Reached when nothing matches, so callers get null rather than an empty model and
            // must check for it.
            return null;
        }

		/// <summary>
	    /// 获得数据数据列表
		/// </summary>
		/// <param name="strWhere">where 条件</param>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得数据数据列表
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames">指定字段序列</param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames limits the returned columns, so this table can lack columns that
            // DataTableToList later reads.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.OrderTemplate> GetModelList()
        {
            // Calls dal.GetList directly instead of the virtual GetList here, so overriding
            // GetList(string) changes GetAllList but not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.OrderTemplate> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.OrderTemplate> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every model column by name, and DataRow's string indexer
            // throws ArgumentException for a column the table lacks, so fileNames must name all of
            // them or this call throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据集体列表,注意：结果集中返回“序号”字段
        /// </summary>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.OrderTemplate> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL before conversion. DataTableToList reads only the
            // model's named columns, so the extra 序号 column does not reach the models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable数据实例转换为本地的实例结果集
        /// </summary>
        public virtual List<BraveRel.Model.OrderTemplate> DataTableToList(DataTable dt)
        {
            // Created before any row is read, so a table with zero rows yields an empty list,
            // never null.
            List<BraveRel.Model.OrderTemplate> modelList = new List<BraveRel.Model.OrderTemplate>();
            // dt must not be null; reading Rows on a null table throws NullReferenceException
            // before the loop starts.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderTemplate model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderTemplate();
                    // A DBNull cell becomes "" through ToString, so each non-text column is parsed
                    // only when non-empty and otherwise keeps the model's default value.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws on text that is not a whole number in long range.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on any text that is not a GUID.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["AffiliationId"].ToString() != "")
                    {
                        model.AffiliationId = Guid.Parse(dt.Rows[n]["AffiliationId"].ToString());
                    }
                    // Text columns skip the empty check, so a DBNull here becomes "" on the model
                    // rather than null.
                    model.TemplateName = dt.Rows[n]["TemplateName"].ToString();
                    model.FileName = dt.Rows[n]["FileName"].ToString();
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["Size"].ToString() != "")
                    {
                        model.Size = long.Parse(dt.Rows[n]["Size"].ToString());
                    }
                    if (dt.Rows[n]["IsPrintTitleOfPage"].ToString() != "")
                    {
                     // Accepts "1" or any casing of "true". A bit column read as True gives
                     // "True", which lowers to "true" and sets true. "0", "False" or any other
                     // non-empty text sets false.
                     if ((dt.Rows[n]["IsPrintTitleOfPage"].ToString()=="1")||(dt.Rows[n]["IsPrintTitleOfPage"].ToString().ToLower()=="true"))
                     {
                    model.IsPrintTitleOfPage= true;
                     }
                     else
                     {
                   model.IsPrintTitleOfPage= false;
                     }
                    }
                    model.SheetSize = dt.Rows[n]["SheetSize"].ToString();
                    if (dt.Rows[n]["SheetDirection"].ToString() != "")
                    {
                        model.SheetDirection = int.Parse(dt.Rows[n]["SheetDirection"].ToString());
                    }
                    if (dt.Rows[n]["SheetSize_W"].ToString() != "")
                    {
                        // decimal.Parse follows the current thread culture, so for example "210.5"
                        // parses as 210.5 only where "." is the decimal separator.
                        model.SheetSize_W = decimal.Parse(dt.Rows[n]["SheetSize_W"].ToString());
                    }
                    if (dt.Rows[n]["SheetSize_H"].ToString() != "")
                    {
                        model.SheetSize_H = decimal.Parse(dt.Rows[n]["SheetSize_H"].ToString());
                    }
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                     if ((dt.Rows[n]["IsDefault"].ToString()=="1")||(dt.Rows[n]["IsDefault"].ToString().ToLower()=="true"))
                     {
                    model.IsDefault= true;
                     }
                     else
                     {
                   model.IsDefault= false;
                     }
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse also follows the current culture, so the cell's text form
                        // must be one that culture can read back.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual DataTable GetAllList ()
        {
            // Goes through the virtual GetList, so an override of GetList(string) also changes
            // this result, unlike GetModelList().
            return GetList("");
        }


        /// <summary>
        /// 分页获取数据集体列表,注意：结果集中返回“序号”字段
        /// </summary>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);           
        }
        /// <summary>
        /// 分页获取数据集体列表
        /// </summary>
        /// <param name="fldName">需要返回的列</param>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy,int pageSize,int pageIndex, out int Counts)
        {
            // Only the columns in fldName come back, so hand such a table to DataTableToList only
            // if it still carries every column that method reads.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
        #endregion

        /// <summary>
        /// Returns one page of models together with a total. It runs the paged GetList, converts
        /// the rows with DataTableToList and copies each model into a new PageData. Both calls go
        /// through this, so overrides of either apply.
        /// </summary>
        public virtual PageData<BraveRel.Model.OrderTemplate> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.OrderTemplate> pageData=new PageData<BraveRel.Model.OrderTemplate>();

            // The starting 0 is always overwritten, because GetList must assign its out argument.
            int counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            foreach (BraveRel.Model.OrderTemplate entity in DataTableToList(dt))
            {
                pageData.Items.Add(entity);
            }
            // RecordCount takes the Counts value the paged query reports, not Items.Count, so it
            // can exceed the items on this page, for example 45 against a page of 10.
            pageData.RecordCount = counts;

            return pageData;
        }
  
	}
}
