/*
 * Business-layer wrapper over the commission grant log data-access object. Nearly every method
 * forwards its arguments to the matching call on the private dal instance, with an optional
 * caller-supplied SqlTransaction. Every read that returns models goes through DataTableToList,
 * which parses column text from each DataRow into a Model.DistributionCommissionGrantLog. Any
 * table the dal returns on those paths must therefore carry every column that method reads. Save
 * chooses between Add and Update using Exists, and GetModel(string) and GetPageData build on the
 * list methods. All public methods are virtual, so a subclass can override single steps.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;
using LitJson;
using BraveRel.WeixinSDK;
namespace BraveRel.BLL
{
	/// <summary>
	/// DistributionCommissionGrantLog
	/// </summary>
	public class DistributionCommissionGrantLog
	{
		/// <summary>
		/// The field initializer always runs before a constructor body, so the dbName constructor
		/// first builds a default data-access object and then replaces it. readonly still allows
		/// that assignment inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.DistributionCommissionGrantLog dal=new BraveRel.DAL.DistributionCommissionGrantLog();
		public DistributionCommissionGrantLog(){}
        public DistributionCommissionGrantLog(string dbName)
        {
            dal = new BraveRel.DAL.DistributionCommissionGrantLog(dbName);
        }
		#region  BasicMethod


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The default null is what Save(model) ends up passing here. Pass the same transaction
			// as the later writes to keep the check inside that transaction.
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
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.DistributionCommissionGrantLog model)
		{
			// Forwards with a null transaction argument, so the existence check and the write run
			// without a caller transaction object.
			return Save(model, null);
		}
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionCommissionGrantLog model,SqlTransaction tran)
        {
            // Upsert by primary key, with the lookup and the chosen write sharing tran. Example:
            // model.Id = 42 with row 42 present goes to Update, and with no such row it goes to
            // Add. Either call's bool is returned unchanged.
            if (this.Exists(model.Id, tran))
            {
                return Update(model,tran);
            }
            else
            {
                return Add(model,tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionCommissionGrantLog model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionGrantLog model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionCommissionGrantLog model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionGrantLog model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
		/// <summary>
		/// 根据条件更新
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where are passed as raw text. The result is the data layer's bool, not
			// a row count.
			return dal.Update(setAttSql,where);
		}

        /// <summary>
        /// 根据条件更新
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
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is one string passed through unchanged; its format is set by the data layer.
			return dal.DeleteList(ids);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
		/// <summary>
		/// 根据where语句删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Unlike Delete and DeleteList, this returns the data layer's int instead of a bool.
			return dal.DeleteByWhere(where);
		}

        /// <summary>
        /// 根据where语句删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionCommissionGrantLog GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.DistributionCommissionGrantLog GetModel(string strWhere)
        {
            // Loads and maps every matching row, then keeps only the first, so the pick follows
            // the row order the data layer returns. No match gives null, not an exception.
            List<BraveRel.Model.DistributionCommissionGrantLog> items = this.GetModelList(strWhere);
            if (items.Count > 0)
            {
                return items[0];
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
        public virtual List<BraveRel.Model.DistributionCommissionGrantLog> GetModelList()
		{
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual List<BraveRel.Model.DistributionCommissionGrantLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// The returned table is mapped by DataTableToList. If fileNames leaves out a column that
        /// method reads, the DataRow indexer throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrantLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrantLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrantLog> DataTableToList(DataTable dt)
		{
            // A null table or a table with no rows gives an empty list, never null.
            List<BraveRel.Model.DistributionCommissionGrantLog> modelList = new List<BraveRel.Model.DistributionCommissionGrantLog>();
			if(dt==null){
				return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
                BraveRel.Model.DistributionCommissionGrantLog model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new BraveRel.Model.DistributionCommissionGrantLog();
					// A DBNull value turns into an empty string through ToString. Each non-empty
					// check therefore leaves the model's default for a null column. Non-empty text
					// that will not parse makes long.Parse throw FormatException, which aborts the
					// whole list.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
                    if (dt.Rows[n]["OrderId"].ToString() != "")
					{
						model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
                    if (dt.Rows[n]["CommissionGrantId"].ToString() != "")
					{
						model.CommissionGrantId=long.Parse(dt.Rows[n]["CommissionGrantId"].ToString());
					}
					// String columns are copied without a check, so a database null becomes an
					// empty string here, not null.
					model.PaymentNo=dt.Rows[n]["PaymentNo"].ToString();
                    if (dt.Rows[n]["Money"].ToString() != "")
					{
						model.Money=decimal.Parse(dt.Rows[n]["Money"].ToString());
					}
                    if (dt.Rows[n]["PaymentType"].ToString() != "")
					{
						model.PaymentType=int.Parse(dt.Rows[n]["PaymentType"].ToString());
					}
                    if (dt.Rows[n]["IsTiming"].ToString() != "")
                    {
						// A bool value prints as True, which ToLower turns into true, and the text
						// 1 is also accepted. Any other non-empty text, such as 0 or False, sets
						// false.
						if((dt.Rows[n]["IsTiming"].ToString()=="1")||(dt.Rows[n]["IsTiming"].ToString().ToLower()=="true"))
						{
							model.IsTiming=true;
						}
						else
						{
							model.IsTiming=false;
						}
					}
                    if (dt.Rows[n]["DistributorId"].ToString() != "")
					{
						model.DistributorId=long.Parse(dt.Rows[n]["DistributorId"].ToString());
					}
                    if (dt.Rows[n]["DistributorLevel"].ToString() != "")
					{
						model.DistributorLevel=int.Parse(dt.Rows[n]["DistributorLevel"].ToString());
					}
                    if (dt.Rows[n]["State"].ToString() != "")
					{
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
                    if (dt.Rows[n]["IsReceived"].ToString() != "")
                    {
						if((dt.Rows[n]["IsReceived"].ToString()=="1")||(dt.Rows[n]["IsReceived"].ToString().ToLower()=="true"))
						{
							model.IsReceived=true;
						}
						else
						{
							model.IsReceived=false;
						}
					}
					model.Remark=dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					model.Creater=dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
					{
						model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
                    if (dt.Rows[n]["PayWay"].ToString() != "")
					{
						model.PayWay=int.Parse(dt.Rows[n]["PayWay"].ToString());
					}

					// Rows are appended in table order, so the list keeps the data layer's
					// ordering.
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
			// Same empty condition GetModelList() uses, but returns the raw DataTable instead of
			// models.
			return GetList("");
		}
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取指定列分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionCommissionGrantLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Fetches one page, maps its rows and copies them one by one into the new PageData's
            // Items, then stores the out count as RecordCount. The initial 0 is always replaced,
            // because the callee must assign an out argument.
            PageData<BraveRel.Model.DistributionCommissionGrantLog> pagedata = new PageData<BraveRel.Model.DistributionCommissionGrantLog>();
            int rcount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rcount);
            List<BraveRel.Model.DistributionCommissionGrantLog> Items = DataTableToList(dt);
            foreach(var item in Items)
            {
                pagedata.Items.Add(item);
            }
            pagedata.RecordCount = rcount;
            return pagedata;
        }
        #endregion  BasicMethod


	}
}
