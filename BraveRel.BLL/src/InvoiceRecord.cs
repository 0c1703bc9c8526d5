/*
 * Business-layer class for invoice records that sends every query and write through one DAL object
 * made in the constructor. DAL reads return DataTable objects. DataTableToList maps each row onto
 * a model column by column, and GetModelList, GetModel by condition and GetPageData all pass
 * through it. Save first asks Exists inside the given transaction and then calls Update or Add.
 * Every method is virtual, and methods such as Save and GetPageData call other virtual members, so
 * an override changes those callers as well.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类InvoiceRecord 的摘要说明。

	/// </summary>
	public class InvoiceRecord
	{
		/// <summary>
		/// Single DAL instance shared by all methods of this object.
		/// </summary>
		private readonly BraveRel.DAL.InvoiceRecord dal;
		
		public InvoiceRecord()
		{
			dal = new BraveRel.DAL.InvoiceRecord();
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录


		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// tran defaults to null; supplying the same transaction used by a following write
			// keeps the check and the write together.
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
		public virtual bool Save(BraveRel.Model.InvoiceRecord model)
		{
			// A null transaction is passed, so no transaction spans the check and the write.
			return Save(model, null);
		}

		/// <summary>
		/// 保存一条数据

		/// </summary>
		public virtual bool Save(BraveRel.Model.InvoiceRecord model, SqlTransaction tran)
		{
			// Existing Id leads to Update, unknown Id to Add; each of the two calls receives the
			// same tran. Save calls the virtual Exists, Update and Add, so overrides of those take
			// effect here.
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
		public virtual bool Add(BraveRel.Model.InvoiceRecord model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据

		/// </summary>
		public virtual bool Add(BraveRel.Model.InvoiceRecord model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.InvoiceRecord model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 修改一条数据


		/// </summary>
		public virtual bool Update(BraveRel.Model.InvoiceRecord model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新一条数据

		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// Both strings are forwarded as given; nothing here validates them.
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新一条数据

		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
		public virtual bool Delete(Guid Id, SqlTransaction tran)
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
		/// 批量删除数据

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
			// Returns the DAL's int result, unlike the bool-returning delete methods.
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
		public virtual BraveRel.Model.InvoiceRecord GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，根据条件
		/// </summary>
		public virtual BraveRel.Model.InvoiceRecord GetModel(string strWhere)
		{
			// Every matching row is converted before the first is taken. For example, two matches
			// for one OrderNo condition return whichever row the DAL put first.
			List<BraveRel.Model.InvoiceRecord> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				// Null signals "no match", so callers must test for it.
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
		public virtual List<BraveRel.Model.InvoiceRecord> GetModelList()
		{
			// Uses the DAL directly, so overriding GetList(string) does not change this method,
			// whereas GetAllList calls GetList(string) and does pick up such an override.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表


		/// </summary>
		public virtual List<BraveRel.Model.InvoiceRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据


		/// </summary>
		public virtual List<BraveRel.Model.InvoiceRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The columns named in fileNames must cover every column DataTableToList reads, or
			// reading a missing column throws.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual List<BraveRel.Model.InvoiceRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 把表转换成列表


		/// </summary>
		public virtual List<BraveRel.Model.InvoiceRecord> DataTableToList(DataTable dt)
		{
			// The result starts empty and gets exactly one model per row.
			List<BraveRel.Model.InvoiceRecord> modelList = new List<BraveRel.Model.InvoiceRecord>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.InvoiceRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.InvoiceRecord();
					// DBNull prints as an empty string, so a NULL Id leaves the model default;
					// malformed Guid text throws FormatException.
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
					// Text columns such as OrderNo, Title and TaxesNo are copied directly, turning
					// NULL into an empty string.
					model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
					// The SMSRechargeId Guid is parsed only when present, so a NULL value leaves
					// the model's default.
					if (dt.Rows[n]["SMSRechargeId"].ToString() != "")
					{
						model.SMSRechargeId = Guid.Parse(dt.Rows[n]["SMSRechargeId"].ToString());
					}
					model.Title = dt.Rows[n]["Title"].ToString();
					model.TaxesNo = dt.Rows[n]["TaxesNo"].ToString();
					model.InvoiceContent = dt.Rows[n]["InvoiceContent"].ToString();
					if (dt.Rows[n]["InvoiceAmount"].ToString() != "")
					{
						// decimal.Parse reads the text using the current thread culture.
						model.InvoiceAmount = decimal.Parse(dt.Rows[n]["InvoiceAmount"].ToString());
					}
					model.Recipients = dt.Rows[n]["Recipients"].ToString();
					model.Mobile = dt.Rows[n]["Mobile"].ToString();
					// Province, City and Area are each parsed with int.Parse only when non-empty,
					// so text that is not an integer throws FormatException.
					if (dt.Rows[n]["Province"].ToString() != "")
					{
						model.Province = int.Parse(dt.Rows[n]["Province"].ToString());
					}
					if (dt.Rows[n]["City"].ToString() != "")
					{
						model.City = int.Parse(dt.Rows[n]["City"].ToString());
					}
					if (dt.Rows[n]["Area"].ToString() != "")
					{
						model.Area = int.Parse(dt.Rows[n]["Area"].ToString());
					}
					model.Adress = dt.Rows[n]["Adress"].ToString();
					if (dt.Rows[n]["State"].ToString() != "")
					{
						model.State = int.Parse(dt.Rows[n]["State"].ToString());
					}
					if (dt.Rows[n]["InvoiceType"].ToString() != "")
					{
						model.InvoiceType = int.Parse(dt.Rows[n]["InvoiceType"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// Only "1", or "true" in any letter case, sets true. Other non-empty text,
						// such as "0", sets false, and an empty value leaves the default.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					model.Remark = dt.Rows[n]["Remark"].ToString();
					model.Creater = dt.Rows[n]["Creater"].ToString();
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						// CreateTime and ModifierDate below are parsed with DateTime.Parse under
						// the current thread culture and are skipped when NULL.
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Modifier = dt.Rows[n]["Modifier"].ToString();
					if (dt.Rows[n]["ModifierDate"].ToString() != "")
					{
						model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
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
			// Passes an empty condition through the virtual GetList(string).
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out  Counts);
		}

		/// <summary>
		/// 分页获取数据列表

		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// fldName goes to the DAL with the paging arguments.
			return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

		#endregion  BasicMethod

		#region ExtensionMethod
		/// <summary>
		/// 分页获取视图记录列表

		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.InvoiceRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
			// Creates the page container and fills Items from the converted rows of one page.
			BraveRel.Model.PageData<BraveRel.Model.InvoiceRecord> model = new BraveRel.Model.PageData<BraveRel.Model.InvoiceRecord>();
			int Counts = 0;
			DataTable dt = GetList(strWhere, orderBy, pageSize,pageIndex, out Counts);
			foreach (BraveRel.Model.InvoiceRecord m in DataTableToList(dt))
			{
				model.Items.Add(m);
			}
			// RecordCount is the Counts value the DAL wrote to the out parameter, independent of
			// Items.Count.
			model.RecordCount = Counts;
			return model;
		}

		#endregion  ExtensionMethod
	}
}
