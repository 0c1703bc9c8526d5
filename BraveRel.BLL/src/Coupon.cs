/*
 * Business layer for coupon rows: each method hands its call to one data-layer instance built in
 * the constructor, optionally inside a caller's SqlTransaction, and results are returned as
 * DataTables or turned into Coupon models by DataTableToList. Save picks between update and insert
 * in two ways, depending on whether a transaction is given. DataTableToList maps every coupon
 * column with one rule per kind: text copied directly, numbers, dates and GUIDs parsed when
 * non-empty, and flags read from "1" or "true". GetModel(string) and GetPageData are built on the
 * list calls.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	///优惠劵表 业务逻辑类Coupon 。
	/// </summary>
	public class Coupon
	{
		/// <summary>
		/// One instance per wrapper, created by whichever constructor runs.
		/// </summary>
		private readonly BraveRel.DAL.Coupon dal;
		public Coupon()
		{
            dal = new BraveRel.DAL.Coupon();

        }

        /// <summary>
        /// Passes dbName on to the data-layer constructor.
        /// </summary>
        public Coupon(string dbName)
		{
            dal = new BraveRel.DAL.Coupon(dbName);
        }
		#region  基本方法
					

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(System.Int64 Id)
		{
			// Takes no transaction, which is why Save calls it only when tran is null.
			return dal.Exists(Id);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 添加或修改数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.Coupon model)
		{
			return Save(model,null);
		}


		/// <summary>
		/// 添加或修改数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.Coupon model,SqlTransaction tran)
		{
			// With a transaction, Save skips Exists, whose overload here has no transaction
			// parameter, and tries Update first; the || short-circuits, so Add runs only if Update
			// returns false.
			if(tran!=null)
			{
				return Update(model,tran) || Add(model,tran);
			}
			// Without a transaction, an Id already stored goes to Update and a missing one to Add,
			// e.g. Id 7 present means Update while Id 8 absent means Add; tran is null on both
			// calls.
			if(Exists( model.Id))
			{
				return Update(model,tran);
			}
			return Add(model,tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Coupon model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Coupon model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Coupon model)
		{
			return dal.Update( model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Coupon model,SqlTransaction tran)
		{
			return dal.Update( model,tran );
		}
        /// <summary>
        /// 更新指定字段
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed to the data layer unchanged.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新指定字段
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Int64 Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Int64 Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids );
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}

        /// <summary>
        /// 按照条件删除
        /// </summary>
        /// <param name="where">WHERE 条件</param>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int result.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 按照条件删除
        /// </summary>
        /// <param name="where">WHERE 条件</param>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Coupon GetModel(System.Int64 Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，通过条件查询
		/// </summary>
        public virtual BraveRel.Model.Coupon GetModel(string strWhere)
        {
            // Keeps the first matching coupon in the order the data layer returns, or null when
            // nothing matches.
            List<BraveRel.Model.Coupon> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.Coupon> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表，通过条件
        /// </summary>
        public virtual List<BraveRel.Model.Coupon> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.Coupon> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every coupon column by name, so a fileNames list missing any
            // of them makes the row indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得对象实体列表
        /// </summary>
        public virtual List<BraveRel.Model.Coupon> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
		}




        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.Coupon> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.Coupon> modelList = new List<BraveRel.Model.Coupon>();
			// dt must not be null, because Rows is read here without a check.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.Coupon model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.Coupon();
					// ToString of a database NULL gives an empty string, so an empty value leaves
					// the property at its initial value; non-empty text that does not parse makes
					// the Parse call throw FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
					// Guid.Parse accepts only GUID text.
					model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Text columns are copied unconditionally, so NULL ends up as an empty string.
					model.CouponCode= dt.Rows[n]["CouponCode"].ToString();
					model.CouponName= dt.Rows[n]["CouponName"].ToString();
					if(dt.Rows[n]["NominalValue"].ToString()!="")
					{
						// decimal.Parse uses the current culture, so the decimal separator in the
						// text must match it.
						model.NominalValue=decimal.Parse(dt.Rows[n]["NominalValue"].ToString());
					}
					if(dt.Rows[n]["Discount"].ToString()!="")
					{
						model.Discount=decimal.Parse(dt.Rows[n]["Discount"].ToString());
					}
					if(dt.Rows[n]["Threshold"].ToString()!="")
					{
						model.Threshold=decimal.Parse(dt.Rows[n]["Threshold"].ToString());
					}
					if(dt.Rows[n]["EffectiveTimeBegin"].ToString()!="")
					{
						// DateTime.Parse also follows the current culture's date format.
						model.EffectiveTimeBegin=DateTime.Parse(dt.Rows[n]["EffectiveTimeBegin"].ToString());
					}
					if(dt.Rows[n]["EffectiveTimeEnd"].ToString()!="")
					{
						model.EffectiveTimeEnd=DateTime.Parse(dt.Rows[n]["EffectiveTimeEnd"].ToString());
					}
					if(dt.Rows[n]["IsAllowOverlayCoupon"].ToString()!="")
					{
						// Flags are true only for "1" or any casing of "true"; e.g. "TRUE" lowers
						// to "true" and gives true, while "0" or "no" give false.
						if((dt.Rows[n]["IsAllowOverlayCoupon"].ToString()=="1")||(dt.Rows[n]["IsAllowOverlayCoupon"].ToString().ToLower()=="true"))
						{
						model.IsAllowOverlayCoupon=true;
						}
						else
						{
							model.IsAllowOverlayCoupon=false;
						}
					}
					if(dt.Rows[n]["IsAllowOverlaySales"].ToString()!="")
					{
						if((dt.Rows[n]["IsAllowOverlaySales"].ToString()=="1")||(dt.Rows[n]["IsAllowOverlaySales"].ToString().ToLower()=="true"))
						{
						model.IsAllowOverlaySales=true;
						}
						else
						{
							model.IsAllowOverlaySales=false;
						}
					}
					if(dt.Rows[n]["IsAllowNewUser"].ToString()!="")
					{
						if((dt.Rows[n]["IsAllowNewUser"].ToString()=="1")||(dt.Rows[n]["IsAllowNewUser"].ToString().ToLower()=="true"))
						{
						model.IsAllowNewUser=true;
						}
						else
						{
							model.IsAllowNewUser=false;
						}
					}
					if(dt.Rows[n]["TotalQty"].ToString()!="")
					{
						// Quantities are whole numbers; a value like "2.5" makes int.Parse throw
						// FormatException.
						model.TotalQty=int.Parse(dt.Rows[n]["TotalQty"].ToString());
					}
					if(dt.Rows[n]["TotalLeadQty"].ToString()!="")
					{
						model.TotalLeadQty=int.Parse(dt.Rows[n]["TotalLeadQty"].ToString());
					}
					if(dt.Rows[n]["MaxQty"].ToString()!="")
					{
						model.MaxQty=int.Parse(dt.Rows[n]["MaxQty"].ToString());
					}
					if(dt.Rows[n]["PutTimeBegin"].ToString()!="")
					{
						model.PutTimeBegin=DateTime.Parse(dt.Rows[n]["PutTimeBegin"].ToString());
					}
					if(dt.Rows[n]["PutTimeEnd"].ToString()!="")
					{
						model.PutTimeEnd=DateTime.Parse(dt.Rows[n]["PutTimeEnd"].ToString());
					}
					if(dt.Rows[n]["PutType"].ToString()!="")
					{
						model.PutType=int.Parse(dt.Rows[n]["PutType"].ToString());
					}
					if(dt.Rows[n]["IsPopup"].ToString()!="")
					{
						if((dt.Rows[n]["IsPopup"].ToString()=="1")||(dt.Rows[n]["IsPopup"].ToString().ToLower()=="true"))
						{
						model.IsPopup=true;
						}
						else
						{
							model.IsPopup=false;
						}
					}
					model.Creater= dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Modifier= dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					if(dt.Rows[n]["IsCusOpen"].ToString()!="")
					{
						if((dt.Rows[n]["IsCusOpen"].ToString()=="1")||(dt.Rows[n]["IsCusOpen"].ToString().ToLower()=="true"))
						{
						model.IsCusOpen=true;
						}
						else
						{
							model.IsCusOpen=false;
						}
					}
					// The id-list columns are copied as raw strings; nothing here splits them.
					model.LevelIds= dt.Rows[n]["LevelIds"].ToString();
					model.AttributionAreaIds= dt.Rows[n]["AttributionAreaIds"].ToString();
					model.CustomerIds= dt.Rows[n]["CustomerIds"].ToString();
					if(dt.Rows[n]["IsProductOpen"].ToString()!="")
					{
						if((dt.Rows[n]["IsProductOpen"].ToString()=="1")||(dt.Rows[n]["IsProductOpen"].ToString().ToLower()=="true"))
						{
						model.IsProductOpen=true;
						}
						else
						{
							model.IsProductOpen=false;
						}
					}
					model.CategoryIds= dt.Rows[n]["CategoryIds"].ToString();
					model.BrandIds= dt.Rows[n]["BrandIds"].ToString();
					model.LabelIds= dt.Rows[n]["LabelIds"].ToString();
					model.ProductIds= dt.Rows[n]["ProductIds"].ToString();
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						// Type, ApplyTo and State are stored as raw int codes; this class gives
						// them no meaning.
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["ApplyTo"].ToString()!="")
					{
						model.ApplyTo=int.Parse(dt.Rows[n]["ApplyTo"].ToString());
					}
					if(dt.Rows[n]["State"].ToString()!="")
					{
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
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
					model.AgencyIds= dt.Rows[n]["AgencyIds"].ToString();
					if(dt.Rows[n]["IsAcross"].ToString()!="")
					{
						if((dt.Rows[n]["IsAcross"].ToString()=="1")||(dt.Rows[n]["IsAcross"].ToString().ToLower()=="true"))
						{
						model.IsAcross=true;
						}
						else
						{
							model.IsAcross=false;
						}
					}
					if(dt.Rows[n]["IsOnlinePayment"].ToString()!="")
					{
						if((dt.Rows[n]["IsOnlinePayment"].ToString()=="1")||(dt.Rows[n]["IsOnlinePayment"].ToString().ToLower()=="true"))
						{
						model.IsOnlinePayment=true;
						}
						else
						{
							model.IsOnlinePayment=false;
						}
					}
					if(dt.Rows[n]["IsAcrossAllowOverlaySales"].ToString()!="")
					{
						if((dt.Rows[n]["IsAcrossAllowOverlaySales"].ToString()=="1")||(dt.Rows[n]["IsAcrossAllowOverlaySales"].ToString().ToLower()=="true"))
						{
						model.IsAcrossAllowOverlaySales=true;
						}
						else
						{
							model.IsAcrossAllowOverlaySales=false;
						}
					}
					model.CustomerScope= dt.Rows[n]["CustomerScope"].ToString();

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
            // Forwards an empty filter to GetList(string).
            return GetList("");
        }
        #endregion  BasicMethod

        #region  ExtensionMethod



        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 根据分页获得数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Coupon> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items receives the mapped rows in order, and RecordCount the count from the data
            // layer's out parameter, which can differ from Items.Count.
            BraveRel.Model.PageData<BraveRel.Model.Coupon> pagedata = new BraveRel.Model.PageData<BraveRel.Model.Coupon>();
            int recordCount = 0;
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            List<BraveRel.Model.Coupon> lisdata = DataTableToList(table);
            foreach (BraveRel.Model.Coupon model in lisdata)
            {
                pagedata.Items.Add(model);
            }

            pagedata.RecordCount = recordCount;
            return pagedata;
        }
        #endregion  ExtensionMethod
    }
}
