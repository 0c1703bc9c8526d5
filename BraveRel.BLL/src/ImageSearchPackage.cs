/*
 * Business logic for package rows keyed by a Guid Id, each with a name, content text, money
 * amount, quantity and sort number per manufacturer and customer. Most methods forward their
 * arguments unchanged to the DAL object in dal. Because the class declares no constructor, that
 * object always comes from the DAL's parameterless constructor. Save picks Update or Add from an
 * Exists check on the Guid, passing the same tran to the check and to the write. Model readers
 * convert the DAL's DataTables through DataTableToList, and GetPageData wraps one converted page
 * with the DAL's record count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类 图搜套餐
	/// </summary>	
	public class ImageSearchPackage
	{
	    /// <summary>
	    /// Built once per instance and never replaced, because no constructor here assigns it.
	    /// </summary>
	    private readonly BraveRel.DAL.ImageSearchPackage dal =new BraveRel.DAL.ImageSearchPackage();

        #region 基本方法

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public  virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null and reaches the DAL as given. Save passes its own tran here so
            // the check and the write share it.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public  virtual bool Exists(string where)
        {
            return dal.Exists( where);
        }
			
		/// <summary>
		/// 添加或修改
		/// </summary>
        public virtual bool Save(BraveRel.Model.ImageSearchPackage model)
		{
            // Hands Save a null tran, so neither the check nor the write receives a transaction
            // from this layer.
            return Save(model, null);
		}

		/// <summary>
		/// 添加或修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.ImageSearchPackage model, SqlTransaction tran)
		{
			// The choice rests on the Guid Id alone: a found Id is updated and any other is
			// inserted. The existence check is given tran too, so it sees rows written earlier in
			// that transaction.
			if (Exists(model.Id, tran))
			{
                return Update(model,tran);
			}
			else
			{
                return Add(model,tran);
			}
		}
		
		/// <summary>
		/// 增加
		/// </summary>
        public virtual bool Add(BraveRel.Model.ImageSearchPackage model)
		{
            // Calls the DAL overload without a transaction parameter, which is a different call
            // from the dal.Add(model, null) that Save(model) makes.
            return dal.Add(model);
		}

        /// <summary>
        /// 增加
        /// </summary>
        public virtual bool Add(BraveRel.Model.ImageSearchPackage model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
			
		/// <summary>
		/// 更新
		/// </summary>
        public virtual bool Update(BraveRel.Model.ImageSearchPackage model)
		{
            return dal.Update(model);
		}

		/// <summary>
		/// 更新
		/// </summary>
        public virtual bool Update(BraveRel.Model.ImageSearchPackage model, SqlTransaction tran)
		{
            return dal.Update(model, tran);
		}

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="setAttSql">要更新的属性和值 如：UserId=1,UserName='11'</param>
        /// <param name="where">where条件  如：UserId=1</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL exactly as passed; nothing here inspects them.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
			
		/// <summary>
		/// 删除
		/// </summary>
        public virtual bool Delete(System.Guid Id )
		{
            return dal.Delete(Id);
		}

		/// <summary>
		/// 删除
		/// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
		{
            return dal.Delete(Id, tran);
		}

		/// <summary>
        /// 批量删除
		/// </summary>
        public virtual bool DeleteList(string ids)
		{
            return dal.DeleteList(ids);
		}

		/// <summary>
		/// 批量删除
		/// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            return dal.DeleteList(ids, tran);
		}

        /// <summary>
        /// 删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  基本方法


        #region 扩展方法
        public virtual BraveRel.Model.ImageSearchPackage GetModel(System.Guid Id)
        {
            return dal.GetModel(Id);
        }
        public virtual BraveRel.Model.ImageSearchPackage GetModel(string strWhere)
        {
            // Every matching package is converted and only the first is kept: with four matches,
            // four models are built and models[0] is returned; with none, the result is null. The
            // order is the one in the DAL's table.
            List<BraveRel.Model.ImageSearchPackage> models = GetModelList(strWhere);
            return models.Count > 0 ? models[0] : null;
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// Goes straight to dal.GetList instead of the virtual GetList(string), so an override of
        /// that method does not reach here.
        /// </summary>
        public virtual List<BraveRel.Model.ImageSearchPackage> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.ImageSearchPackage> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// fileNames can narrow the columns fetched, but DataTableToList needs all thirteen columns
        /// it reads by name, such as PackageContent and SortNumber. If any is missing, the DataRow
        /// indexer throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ImageSearchPackage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.ImageSearchPackage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Returns one model per row in table order, and an empty list for an empty table. Typed
        /// columns are parsed only when their text is non-empty, so DBNull leaves the model's
        /// starting value; string columns are copied as text.
        /// </summary>
        public virtual List<BraveRel.Model.ImageSearchPackage> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ImageSearchPackage> modelList = new List<BraveRel.Model.ImageSearchPackage>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ImageSearchPackage model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ImageSearchPackage();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not a Guid, which
                        // aborts the conversion of every row.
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
                    // DBNull.ToString() returns an empty string, so a null name or content becomes
                    // "" here rather than null.
                    model.PackageName = dt.Rows[n]["PackageName"].ToString();
                    model.PackageContent = dt.Rows[n]["PackageContent"].ToString();
                    if (dt.Rows[n]["Money"].ToString() != "")
                    {
                        // decimal.Parse keeps the digits after the point as written: "12.50" gives
                        // 12.50, not 12.5. Text that is not a number throws FormatException.
                        model.Money = decimal.Parse(dt.Rows[n]["Money"].ToString());
                    }
                    if (dt.Rows[n]["Qty"].ToString() != "")
                    {
                        // int.Parse throws FormatException for text like 3.5, and
                        // OverflowException past the Int32 range.
                        model.Qty = int.Parse(dt.Rows[n]["Qty"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreatedDate"].ToString() != "")
                    {
                        model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // True only for "1" or any casing of "true": "TRUE" matches after ToLower,
                        // "0" or "no" give false, and empty text leaves Release as it was.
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

        public virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string), so overriding it changes this method's result too.
            return GetList("");
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页实体数据
        /// </summary>
        public virtual PageData<BraveRel.Model.ImageSearchPackage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ImageSearchPackage> pageData = new PageData<BraveRel.Model.ImageSearchPackage>();
            int RecordCount = 0;
            // Fetches one page through the virtual GetList, converts it and appends the models to
            // pageData.Items in row order.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
            foreach (var model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }

            // Set from the DAL's out count, not from Items.Count.
            pageData.RecordCount = RecordCount;
            return pageData;
        }
        #endregion 扩展方法
    }
}
