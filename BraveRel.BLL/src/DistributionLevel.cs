/*
 * Business-layer access to distributor level records, routed through one DAL.DistributionLevel
 * instance that the chosen constructor creates and every method then uses. Write methods pass the
 * model, an id or raw SQL fragments straight to the DAL, in some overloads with a caller's
 * SqlTransaction. Save combines Exists with Update or Add to give a write keyed on Id. Read
 * methods fetch a DataTable from the DAL and turn it into models with DataTableToList;
 * GetModel(string) and GetPageData are built on that. Every method is virtual, so a subclass can
 * replace a single step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分销商等级
	/// </summary>
	public partial class DistributionLevel
	{
		/// <summary>
		/// Assigned once by whichever constructor runs and used by every method; the null
		/// initializer is always replaced before any method can run.
		/// </summary>
		private readonly BraveRel.DAL.DistributionLevel dal=null;
		/// <summary>
		/// 初始化DAL实例
		/// </summary>
		public DistributionLevel()
		{
		    dal= new BraveRel.DAL.DistributionLevel();
		}
		/// <summary>
		/// 根据配置文件数据字符串初始化DAL实例
		/// </summary>
		public DistributionLevel(string dbName)
		{
		    // dbName goes unchanged to the DAL constructor, which picks the database from it; the
		    // parameterless constructor instead uses the DAL's own parameterless constructor.
		    dal = new BraveRel.DAL.DistributionLevel(dbName);
		}


		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so Save(model) can pass its null transaction straight
			// through.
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
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.DistributionLevel model)
		{
			// Passes a null transaction, so the existence check and the write that follows run
			// without a caller transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 增加一条数据(使用事务)
		/// </summary>
		public virtual bool Save(BraveRel.Model.DistributionLevel model, SqlTransaction tran)
		{
			// Write keyed only on model.Id: if Id 5 exists the whole model replaces that row
			// through Update, otherwise Add inserts it. The check and the write share tran, so
			// both run in the same transaction.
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
		public virtual bool Add(BraveRel.Model.DistributionLevel model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据(使用事务)
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionLevel model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionLevel model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据(使用事务)
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionLevel model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
		}

		/// <summary>
		/// 事务更新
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
		/// 删除一条数据(使用事务)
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
			return dal.DeleteList(ids);
		}

		/// <summary>
		/// 批量删除数据(使用事务)
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 批量删除数据(使用事务)
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.DistributionLevel GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionLevel GetModel(string strWhere)
        {
            // Loads every row that matches strWhere and keeps only the first, in whatever order
            // the DAL returns. Gives null instead of throwing when nothing matches.
            List<BraveRel.Model.DistributionLevel> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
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
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionLevel> GetModelList()
		{
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionLevel> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.DistributionLevel> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// DataTableToList reads every model column by name, so the table returned for
			// fileNames must contain all of them, or the DataRow indexer throws ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionLevel> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionLevel> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.DistributionLevel> modelList = new List<BraveRel.Model.DistributionLevel>();
			// dt must not be null here, because Rows is read with no check.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.DistributionLevel model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.DistributionLevel();
					// A NULL cell gives DBNull, whose ToString is an empty string, so the
					// assignment is skipped and the property keeps the value a new model starts
					// with. Any other text must parse, or long.Parse throws FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
                    // String columns are copied without a check, so a NULL cell becomes an empty
                    // string, not null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// "1" or "true" in any casing gives true. Any other non-empty text, such
						// as "0" or "False", gives false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
                    model.Creater = dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// DateTime.Parse reads the text under the current culture, the same
						// culture ToString used to produce it.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId= Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					model.LevelName= dt.Rows[n]["LevelName"].ToString();
					model.Alias= dt.Rows[n]["Alias"].ToString();
					if(dt.Rows[n]["LevelNum"].ToString()!="")
					{
						model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
					}
					if(dt.Rows[n]["Discount"].ToString()!="")
					{
						// The decimal goes through culture-formatted text, so "0.85" round-trips
						// to 0.85 only while the formatting and the parsing culture match.
						model.Discount=decimal.Parse(dt.Rows[n]["Discount"].ToString());
					}
					if(dt.Rows[n]["IsDefault"].ToString()!="")
					{
						if((dt.Rows[n]["IsDefault"].ToString()=="1")||(dt.Rows[n]["IsDefault"].ToString().ToLower()=="true"))
						{
							model.IsDefault=true;
						}
						else
						{
							model.IsDefault=false;
						}
					}
					if(dt.Rows[n]["SortIndex"].ToString()!="")
					{
						model.SortIndex=int.Parse(dt.Rows[n]["SortIndex"].ToString());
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

		public virtual PageData<BraveRel.Model.DistributionLevel> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            PageData<BraveRel.Model.DistributionLevel> page = new PageData<BraveRel.Model.DistributionLevel>();
			// The initial 0 is always overwritten by the out parameter of GetList.
			int counts = 0;
			DataTable tb = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
			foreach (BraveRel.Model.DistributionLevel model in this.DataTableToList(tb))
			{
				page.Items.Add(model);
			}
			// RecordCount comes from the Counts value the DAL reports, not from Items.Count, which
			// holds only the rows of this page.
			page.RecordCount = counts;
			return page;
		}
		#endregion  BasicMethod
	}
}
