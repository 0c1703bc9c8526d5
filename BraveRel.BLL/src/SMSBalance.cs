using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// Business-layer wrapper over BraveRel.DAL.SMSBalance. Unlike the other wrappers it has no
	/// dbName constructor, so it always uses the DAL's default database.
	/// </summary>
	public class SMSBalance
	{
		private readonly BraveRel.DAL.SMSBalance dal=new BraveRel.DAL.SMSBalance();
		public SMSBalance()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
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
		public virtual bool Save(BraveRel.Model.SMSBalance model)
		{
			return Save(model, null);
		}
		
		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.SMSBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. These are virtual, so an override can change the branch taken.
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
		public virtual bool Add(BraveRel.Model.SMSBalance model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSBalance model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSBalance model, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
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
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}


        /// <summary>
        /// 通过条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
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
		public virtual BraveRel.Model.SMSBalance GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 根据条件得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSBalance GetModel(string strWhere)
		{
			// Only the first returned row is kept. Null is returned when there is no match.
			List<BraveRel.Model.SMSBalance> model =GetModelList(strWhere);
			if(model.Count>0)
			{
				return model[0];
			}else{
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
		public virtual List<BraveRel.Model.SMSBalance> GetModelList()
		{
			// Goes straight to dal, so an override of GetList is not used.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SMSBalance> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.SMSBalance> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.SMSBalance> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 把Datatable转成List
		/// </summary>
		public virtual List<BraveRel.Model.SMSBalance> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SMSBalance> modelList = new List<BraveRel.Model.SMSBalance>();
			int rowsCount = dt.Rows.Count;
			// No rows produce an empty list, not null.
			if (rowsCount > 0)
			{
				BraveRel.Model.SMSBalance model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SMSBalance();
					// DBNull.ToString is empty, so NULL columns skip their parse and keep the
					// model's defaults.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// Guid.Parse throws FormatException on non-empty text that is not a Guid,
						// ending the conversion for every row.
						model.Id=Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["InvoiceRecordId"].ToString()!="")
					{
						model.InvoiceRecordId=Guid.Parse(dt.Rows[n]["InvoiceRecordId"].ToString());
					}
					if(dt.Rows[n]["TotalQty"].ToString()!="")
					{
						// Counts such as "500" parse to 500. Text outside the int range throws
						// OverflowException and aborts the whole list.
						model.TotalQty=int.Parse(dt.Rows[n]["TotalQty"].ToString());
					}
					if(dt.Rows[n]["SurplusQty"].ToString()!="")
					{
						model.SurplusQty=int.Parse(dt.Rows[n]["SurplusQty"].ToString());
					}
					// A NULL Creater or Modifier becomes an empty string, never null.
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreatedDate"].ToString()!="")
					{
						// DateTime.Parse uses the current culture, the same culture ToString used
						// to format the column.
						model.CreatedDate=DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					model.Modifier=dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["ModifierDate"].ToString()!="")
					{
						model.ModifierDate=DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					// A NULL Release skips both branches, so the model's default value stands.
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// Release accepts "1" or "true" in any letter case. A bit column formats
						// as "True", which ToLower turns into "true". Any other non-empty text,
						// such as "0" or "False", gives false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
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
			// Uses the virtual GetList, so overrides of GetList apply here.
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
        public virtual PageData<BraveRel.Model.SMSBalance> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SMSBalance> page = new PageData<BraveRel.Model.SMSBalance>();
            int Counts;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SMSBalance> list = DataTableToList(dt);
            foreach (BraveRel.Model.SMSBalance e in list)
            {
                page.Items.Add(e);
            }
            // RecordCount is the DAL's Counts, not Items.Count.
            page.RecordCount = Counts;
            return page;
        }

		#endregion  BasicMethod
	}
}
