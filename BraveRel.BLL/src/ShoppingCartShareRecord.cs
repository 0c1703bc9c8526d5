/*
 * Persists shopping-cart share records through a data-access object and turns the DataTables it
 * returns into model lists. Records are keyed by a long Id. Save asks Exists and then calls Update
 * or Add. Every query that returns models (GetModel by condition, each GetModelList, GetPageData)
 * goes through DataTableToList, so changing the column mapping there changes all of them. Each
 * overload that takes a SqlTransaction passes it on unchanged, so callers can group several writes
 * in one transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 購物車分享
	/// </summary>
	public class ShoppingCartShareRecord
	{
		/// <summary>
		/// Every data call goes through this instance. The initializer runs for both constructors,
		/// so the dbName constructor first gets a default instance and then replaces it.
		/// </summary>
		private readonly BraveRel.DAL.ShoppingCartShareRecord dal=new BraveRel.DAL.ShoppingCartShareRecord();
		public ShoppingCartShareRecord()
		{}
		public ShoppingCartShareRecord(string dbName)
        {
            // A constructor may assign a readonly field, so this overwrites the default-built
            // object with one made for dbName.
            dal = new BraveRel.DAL.ShoppingCartShareRecord(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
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
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShoppingCartShareRecord model)
		{
			// A null transaction means that Exists, Update and Add each run outside any
			// transaction.
			return Save(model, null);
		}
		
		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShoppingCartShareRecord model, System.Data.SqlClient.SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. All three are virtual, so an override changes which branch Save takes.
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
		public virtual bool Add(BraveRel.Model.ShoppingCartShareRecord model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShoppingCartShareRecord model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShoppingCartShareRecord model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShoppingCartShareRecord model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}



        /// <summary>
        /// 更新一列数据
        /// setAttSql -- 如：update [Product] set Num=5,IsShow=1
        ///            -- update [Product] set Num=Num+5
        ///            -- update [Product] set Num=Num-5
        /// where     -- 属性之间必须用and相连
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL as unchanged text. The caller must compose valid
            // fragments, joining conditions with "and" as the summary says.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一列数据
        /// setAttSql -- 如：update [Product] set Num=5,IsShow=1
        ///            -- update [Product] set Num=Num+5
        ///            -- update [Product] set Num=Num-5
        /// where     -- 属性之间必须用and相连
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}


		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is passed through as one string, and this class does not parse it. Its expected
			// format is whatever the DAL accepts.
			return dal.DeleteList(ids );
		}
		

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}


        /// <summary>
        /// 通过条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this returns the DAL's int result as is, not a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 通过条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 根据ID得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShoppingCartShareRecord GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 根据条件得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShoppingCartShareRecord GetModel(string strWhere)
		{
			// Every matching row is loaded and mapped before all but the first are dropped. With
			// no orderBy, which row comes first depends on the DAL's query order.
			List<BraveRel.Model.ShoppingCartShareRecord> model =GetModelList(strWhere);
			if(model.Count>0)
			{
				return model[0];
			}else{
				// No match gives null, not an exception, so callers must check the result.
				return null;
			}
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
		public virtual List<BraveRel.Model.ShoppingCartShareRecord> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShoppingCartShareRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShoppingCartShareRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.ShoppingCartShareRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 把Datatable转成List
		/// </summary>
		public virtual List<BraveRel.Model.ShoppingCartShareRecord> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShoppingCartShareRecord> modelList = new List<BraveRel.Model.ShoppingCartShareRecord>();
			// dt must not be null. An empty table skips the loop and returns an empty list, never
			// null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ShoppingCartShareRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShoppingCartShareRecord();
					// Columns are read by name, so the table must hold Id, ManufacturersId,
					// AccountId, ProductJsonStr, Type and CreateTime or the indexer throws. A
					// DBNull value becomes "" through ToString, which leaves that property at its
					// model default. For example, an Id cell of 42 gives "42", which parses to
					// 42L.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws on text that is not a GUID, so one bad cell aborts the
						// whole conversion.
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["AccountId"].ToString()!="")
					{
						model.AccountId=Guid.Parse(dt.Rows[n]["AccountId"].ToString());
					}
					// There is no emptiness check here, so a DBNull cell sets ProductJsonStr to ""
					// rather than leaving its default.
					model.ProductJsonStr=dt.Rows[n]["ProductJsonStr"].ToString();
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// The value is round-tripped through text. ToString and DateTime.Parse
						// both use the current culture, so this works as long as the culture does
						// not change between the two calls.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
			return GetList("");
		}

		/// <summary>
		/// 获得数据列表(分页)
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}


        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

		/// <summary>
		/// 获取分页数据
		/// </summary>
        public virtual PageData<BraveRel.Model.ShoppingCartShareRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ShoppingCartShareRecord> page = new PageData<BraveRel.Model.ShoppingCartShareRecord>();
            int Counts;
            // This calls this class's own virtual GetList, so an override of the paged GetList
            // also changes what GetPageData returns.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ShoppingCartShareRecord> list = DataTableToList(dt);
            // Items are appended in the order the DAL returned them.
            foreach (BraveRel.Model.ShoppingCartShareRecord e in list)
            {
                page.Items.Add(e);
            }
            // RecordCount is taken from the DAL's Counts output, not from the number of mapped
            // items, so it can differ from how many rows this page holds.
            page.RecordCount = Counts;
            return page;
        }

		#endregion  BasicMethod
	}
}
