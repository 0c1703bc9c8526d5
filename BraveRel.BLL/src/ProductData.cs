/*
 * Wraps the data-access ProductData class so callers can read product rows either as DataTables or
 * as lists of ProductData models. Every query and write is forwarded to one DAL object created in
 * the constructor, and the write and existence methods have overloads that pass a SqlTransaction
 * through unchanged. Save checks whether the model's Id already exists and then calls Update or
 * Add. The list-returning methods fetch a DataTable from the DAL and hand it to DataTableToList,
 * which builds one model per row by parsing each cell's text into numbers, Guids, dates and flags.
 * GetPageData and the paged GetModelList also return the total count the DAL reports through its
 * out argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 产品数据
    /// </summary>
    public class ProductData
    {
        /// <summary>
        /// The only data-access object this class uses. It is assigned once in a constructor and is
        /// readonly, so every call on one instance goes through the same DAL object.
        /// </summary>
        private readonly BraveRel.DAL.ProductData dal;

        #region  构造函数
        /// <summary>
        /// Uses the DAL's parameterless constructor, so the DAL decides which database is reached.
        /// </summary>
        public ProductData()
        {
            dal = new BraveRel.DAL.ProductData();
        }
        /// <summary>
        /// dbName is passed straight to the DAL constructor; this class neither reads it nor checks
        /// it.
        /// </summary>
        public ProductData(string dbName)
        {
            dal = new BraveRel.DAL.ProductData(dbName);
        }

        #endregion

        #region  基本方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can leave it out. Save
            // passes its own tran here so the check and the write it chooses share the same
            // transaction argument.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is handed to the DAL as a raw condition string; this layer does not build it
            // or inspect it.
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductData model)
        {
            // Delegates with tran set to null, so neither the existence check nor the Add or
            // Update that follows is given a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductData model, SqlTransaction tran)
        {
            // The Id alone decides the path. If a record with model.Id exists, that row is updated;
            // any other Id, including the model's default, goes to Add. The existence check is
            // given tran too, so it sees rows written earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.ProductData model)
        {
            // Save never reaches this overload. It always calls the two-argument Add, passing its
            // tran even when that is null.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductData model)
        {
            // Save goes through Update(model, tran) instead, so changes here do not affect Save.
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新对象字段
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed to the DAL unchanged as text. This layer builds
            // neither, so the caller is responsible for their content.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新对象字段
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
            // Deletes by primary key without a transaction and returns the DAL's bool unchanged.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 删除列表
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids reaches the DAL as a single string; the DAL defines how it is separated and
            // parsed.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 删除列表
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this overload returns the DAL's int result instead of
            // a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductData GetModel(long Id)
        {
            // Reads one model directly from the DAL by Id; unlike the strWhere overload below, it
            // does not go through DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductData GetModel(string strWhere)
        {
            // Loads every row that matches strWhere and keeps only the first. When several rows
            // match, the order dal.GetList returns them in decides which one is chosen.
            List<BraveRel.Model.ProductData> modelList = GetModelList(strWhere);
            // If no row matches, null is returned rather than an empty model.
            if (modelList.Count > 0)
            {
                return modelList[0];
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
            // Returns the table without mapping it to models.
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
        public virtual List<BraveRel.Model.ProductData> GetModelList()
        {
            // Passes an empty condition string, the same call GetAllList makes through
            // GetList(string). The rows are then mapped by DataTableToList, which returns null
            // when the DAL returns no table.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductData> GetModelList(string strWhere)
        {
            // There is no null check here, so a null table from the DAL reaches the caller as a
            // null list.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every column by name. Whatever columns the DAL returns for
            // fileNames must therefore include each column it reads, or the DataRow lookup throws
            // an ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得分页数据集合
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">out Counts</param>
        public virtual List<BraveRel.Model.ProductData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL call itself, because an out argument must be set on
            // any normal return. It therefore holds the DAL's total even when dt comes back null.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Because dt is checked first, this overload returns an empty list where
            // DataTableToList would return null.
            if (dt != null)
            {
                return DataTableToList(dt);
            }
            return new List<BraveRel.Model.ProductData>();
        }
        /// <summary>
        /// 将DataTable转换成List[实体]
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductData> DataTableToList(DataTable dt)
        {
            // The list is created before the null test, so it is discarded when dt is null. A
            // non-null table with zero rows returns this empty list.
            List<BraveRel.Model.ProductData> modelList = new List<BraveRel.Model.ProductData>();
            // A null table gives null, not an empty list. Callers that need a list must handle
            // this: GetPageData uses ??, and the paged GetModelList checks dt before calling.
            if (dt == null)
            {
                return null;
            }
            // Rows are mapped in table order, so the list keeps the order of the DAL's result.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ProductData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row gets a new model. Any column whose cell is empty or NULL leaves
                    // that property at the model's default value.
                    model = new BraveRel.Model.ProductData();
                    // DBNull's ToString gives an empty string, so this test skips NULL cells as
                    // well as empty text. Any other text that is not a valid long makes long.Parse
                    // throw FormatException, which aborts the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns are copied without an empty test, so a NULL cell becomes an
                    // empty string rather than null.
                    model.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                    }
                    if (dt.Rows[n]["LabelId"].ToString() != "")
                    {
                        model.LabelId = long.Parse(dt.Rows[n]["LabelId"].ToString());
                    }
                    model.Keyword = dt.Rows[n]["Keyword"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse also throws OverflowException for values outside the int
                        // range; for example, the text 3000000000 fails here even though it is
                        // numeric.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The time is parsed from the cell's text, formatted with millisecond
                        // precision and parsed again. The stored value therefore never has finer
                        // precision than milliseconds, and the fff pattern truncates rather than
                        // rounds: a parsed 10:15:30.1234567 is stored as 10:15:30.123.
                        string paraTemV2 = Convert.ToDateTime(dt.Rows[n]["CreateTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        model.CreateTime = Convert.ToDateTime(paraTemV2);
                    }
                    // This pattern is repeated for every flag column. Only "1" or "true" in any
                    // casing sets the flag to true. Any other non-empty text, such as "0", "False"
                    // or "yes", sets it to false, and an empty or NULL cell leaves the default.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid throws FormatException on text that is not a valid Guid form;
                        // NULL cells never get here because of the empty test.
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["IsHomeShow"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsHomeShow"].ToString() == "1") || (dt.Rows[n]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            model.IsHomeShow = true;
                        }
                        else
                        {
                            model.IsHomeShow = false;
                        }
                    }
                    if (dt.Rows[n]["HomeOrderIndex"].ToString() != "")
                    {
                        model.HomeOrderIndex = int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
                    }
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    model.ImgHash = dt.Rows[n]["ImgHash"].ToString();
                    if (dt.Rows[n]["IsUnit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit"].ToString() == "1") || (dt.Rows[n]["IsUnit"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit = true;
                        }
                        else
                        {
                            model.IsUnit = false;
                        }
                    }
                    if (dt.Rows[n]["IsUnit1"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit1"].ToString() == "1") || (dt.Rows[n]["IsUnit1"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit1 = true;
                        }
                        else
                        {
                            model.IsUnit1 = false;
                        }
                    }
                    if (dt.Rows[n]["Unit1Id"].ToString() != "")
                    {
                        model.Unit1Id = long.Parse(dt.Rows[n]["Unit1Id"].ToString());
                    }
                    if (dt.Rows[n]["Conversion1"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, the same culture the cell's
                        // ToString used to produce the text. A value such as 2.5 therefore
                        // round-trips whether the culture's decimal separator is a dot or a comma.
                        model.Conversion1 = decimal.Parse(dt.Rows[n]["Conversion1"].ToString());
                    }
                    if (dt.Rows[n]["IsUnit2"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit2"].ToString() == "1") || (dt.Rows[n]["IsUnit2"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit2 = true;
                        }
                        else
                        {
                            model.IsUnit2 = false;
                        }
                    }
                    if (dt.Rows[n]["Unit2Id"].ToString() != "")
                    {
                        model.Unit2Id = long.Parse(dt.Rows[n]["Unit2Id"].ToString());
                    }
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    if (dt.Rows[n]["Conversion2"].ToString() != "")
                    {
                        model.Conversion2 = decimal.Parse(dt.Rows[n]["Conversion2"].ToString());
                    }
                    if (dt.Rows[n]["PackingId"].ToString() != "")
                    {
                        model.PackingId = long.Parse(dt.Rows[n]["PackingId"].ToString());
                    }
                    if (dt.Rows[n]["Weight"].ToString() != "")
                    {
                        model.Weight = decimal.Parse(dt.Rows[n]["Weight"].ToString());
                    }
                    if (dt.Rows[n]["IsSurpassSale"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSurpassSale"].ToString() == "1") || (dt.Rows[n]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            model.IsSurpassSale = true;
                        }
                        else
                        {
                            model.IsSurpassSale = false;
                        }
                    }
                    if (dt.Rows[n]["IsAutoSoldout"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsAutoSoldout"].ToString() == "1") || (dt.Rows[n]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            model.IsAutoSoldout = true;
                        }
                        else
                        {
                            model.IsAutoSoldout = false;
                        }
                    }
                    if (dt.Rows[n]["IsMatch"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsMatch"].ToString() == "1") || (dt.Rows[n]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            model.IsMatch = true;
                        }
                        else
                        {
                            model.IsMatch = false;
                        }
                    }
                    if (dt.Rows[n]["IsSalesPresell"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSalesPresell"].ToString() == "1") || (dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            model.IsSalesPresell = true;
                        }
                        else
                        {
                            model.IsSalesPresell = false;
                        }
                    }
                    if (dt.Rows[n]["AttributionTemplateId"].ToString() != "")
                    {
                        model.AttributionTemplateId = long.Parse(dt.Rows[n]["AttributionTemplateId"].ToString());
                    }
                    model.Keyword2 = dt.Rows[n]["Keyword2"].ToString();
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                        // The same Guid is also written to ProductCustomerId, so both properties
                        // hold the same value. When the CustomerId cell is empty, neither property
                        // is set.
                        model.ProductCustomerId = model.CustomerId;
                    }
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.MultipleCategoryId = dt.Rows[n]["MultipleCategoryId"].ToString();
                    if (dt.Rows[n]["AuditState"].ToString() != "")
                    {
                        model.AuditState = int.Parse(dt.Rows[n]["AuditState"].ToString());
                    }
                    model.Auditor = dt.Rows[n]["Auditor"].ToString();
                    if (dt.Rows[n]["AuditTime"].ToString() != "")
                    {
                        // AuditTime is parsed directly with DateTime.Parse and keeps whatever
                        // precision its text carries; it skips the millisecond reformatting that
                        // CreateTime goes through.
                        model.AuditTime = DateTime.Parse(dt.Rows[n]["AuditTime"].ToString());
                    }
                    model.AuditRemark = dt.Rows[n]["AuditRemark"].ToString();
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = new Guid(dt.Rows[n]["SupplierId"].ToString());
                    }
                    if (dt.Rows[n]["CustomType"].ToString() != "")
                    {
                        model.CustomType = int.Parse(dt.Rows[n]["CustomType"].ToString());
                    }
                    model.Barcode = dt.Rows[n]["Barcode"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsPointProduct"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointProduct"].ToString() == "1") || (dt.Rows[n]["IsPointProduct"].ToString().ToLower() == "true"))
                        {
                            model.IsPointProduct = true;
                        }
                        else
                        {
                            model.IsPointProduct = false;
                        }
                    }
                    model.PointLabelId = dt.Rows[n]["PointLabelId"].ToString();
                    if (dt.Rows[n]["PointValue"].ToString() != "")
                    {
                        model.PointValue = int.Parse(dt.Rows[n]["PointValue"].ToString());
                    }
                    if (dt.Rows[n]["PointStockQty"].ToString() != "")
                    {
                        model.PointStockQty = int.Parse(dt.Rows[n]["PointStockQty"].ToString());
                    }
                    if (dt.Rows[n]["IsPointAgency"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointAgency"].ToString() == "1") || (dt.Rows[n]["IsPointAgency"].ToString().ToLower() == "true"))
                        {
                            model.IsPointAgency = true;
                        }
                        else
                        {
                            model.IsPointAgency = false;
                        }
                    }
                    if (dt.Rows[n]["IsPointNormal"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointNormal"].ToString() == "1") || (dt.Rows[n]["IsPointNormal"].ToString().ToLower() == "true"))
                        {
                            model.IsPointNormal = true;
                        }
                        else
                        {
                            model.IsPointNormal = false;
                        }
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsPointRegister"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointRegister"].ToString() == "1") || (dt.Rows[n]["IsPointRegister"].ToString().ToLower() == "true"))
                        {
                            model.IsPointRegister = true;
                        }
                        else
                        {
                            model.IsPointRegister = false;
                        }
                    }
                    if (dt.Rows[n]["IsPointDistribution"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointDistribution"].ToString() == "1") || (dt.Rows[n]["IsPointDistribution"].ToString().ToLower() == "true"))
                        {
                            model.IsPointDistribution = true;
                        }
                        else
                        {
                            model.IsPointDistribution = false;
                        }
                    }
                    if (dt.Rows[n]["PointCustomerId"].ToString() != "")
                    {
                        model.PointCustomerId = new Guid(dt.Rows[n]["PointCustomerId"].ToString());
                    }
                    if (dt.Rows[n]["LoadingFee"].ToString() != "")
                    {
                        model.LoadingFee = decimal.Parse(dt.Rows[n]["LoadingFee"].ToString());
                    }
                    if (dt.Rows[n]["LoadingFee1"].ToString() != "")
                    {
                        model.LoadingFee1 = decimal.Parse(dt.Rows[n]["LoadingFee1"].ToString());
                    }
                    if (dt.Rows[n]["LoadingFee2"].ToString() != "")
                    {
                        model.LoadingFee2 = decimal.Parse(dt.Rows[n]["LoadingFee2"].ToString());
                    }
                    if (dt.Rows[n]["IsPutaway"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPutaway"].ToString() == "1") || (dt.Rows[n]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            model.IsPutaway = true;
                        }
                        else
                        {
                            model.IsPutaway = false;
                        }
                    }
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["IsToDropship"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsToDropship"].ToString() == "1") || (dt.Rows[n]["IsToDropship"].ToString().ToLower() == "true"))
                        {
                            model.IsToDropship = true;
                        }
                        else
                        {
                            model.IsToDropship = false;
                        }
                    }
                    if (dt.Rows[n]["IsFromSupply"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsFromSupply"].ToString() == "1") || (dt.Rows[n]["IsFromSupply"].ToString().ToLower() == "true"))
                        {
                            model.IsFromSupply = true;
                        }
                        else
                        {
                            model.IsFromSupply = false;
                        }
                    }
                    if (dt.Rows[n]["IsSupplyPutawayDown"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSupplyPutawayDown"].ToString() == "1") || (dt.Rows[n]["IsSupplyPutawayDown"].ToString().ToLower() == "true"))
                        {
                            model.IsSupplyPutawayDown = true;
                        }
                        else
                        {
                            model.IsSupplyPutawayDown = false;
                        }
                    }
                    if (dt.Rows[n]["IsWarranty"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsWarranty"].ToString() == "1") || (dt.Rows[n]["IsWarranty"].ToString().ToLower() == "true"))
                        {
                            model.IsWarranty = true;
                        }
                        else
                        {
                            model.IsWarranty = false;
                        }
                    }
                    if (dt.Rows[n]["WarrantyType"].ToString() != "")
                    {
                        model.WarrantyType = int.Parse(dt.Rows[n]["WarrantyType"].ToString());
                    }
                    if (dt.Rows[n]["WarrantyTime"].ToString() != "")
                    {
                        model.WarrantyTime = decimal.Parse(dt.Rows[n]["WarrantyTime"].ToString());
                    }
                    if (dt.Rows[n]["IsSpot"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSpot"].ToString() == "1") || (dt.Rows[n]["IsSpot"].ToString().ToLower() == "true"))
                        {
                            model.IsSpot = true;
                        }
                        else
                        {
                            model.IsSpot = false;
                        }
                    }
                    if (dt.Rows[n]["SpotTime"].ToString() != "")
                    {
                        model.SpotTime = decimal.Parse(dt.Rows[n]["SpotTime"].ToString());
                    }
                    if (dt.Rows[n]["IsLead"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsLead"].ToString() == "1") || (dt.Rows[n]["IsLead"].ToString().ToLower() == "true"))
                        {
                            model.IsLead = true;
                        }
                        else
                        {
                            model.IsLead = false;
                        }
                    }
                    if (dt.Rows[n]["LeadTime"].ToString() != "")
                    {
                        model.LeadTime = decimal.Parse(dt.Rows[n]["LeadTime"].ToString());
                    }
                    model.VRUrl = dt.Rows[n]["VRUrl"].ToString();
                    if (dt.Rows[n]["SupplyPutawayDownFlag"].ToString() != "")
                    {
                        if ((dt.Rows[n]["SupplyPutawayDownFlag"].ToString() == "1") || (dt.Rows[n]["SupplyPutawayDownFlag"].ToString().ToLower() == "true"))
                        {
                            model.SupplyPutawayDownFlag = true;
                        }
                        else
                        {
                            model.SupplyPutawayDownFlag = false;
                        }
                    }
                    if (dt.Rows[n]["SupplyPutawayDownTime"].ToString() != "")
                    {
                        // Like AuditTime, this time is parsed once from the cell's text without
                        // reformatting.
                        model.SupplyPutawayDownTime = DateTime.Parse(dt.Rows[n]["SupplyPutawayDownTime"].ToString());
                    }
                    if (dt.Rows[n]["SupplyPutawayDownIsRead"].ToString() != "")
                    {
                        if ((dt.Rows[n]["SupplyPutawayDownIsRead"].ToString() == "1") || (dt.Rows[n]["SupplyPutawayDownIsRead"].ToString().ToLower() == "true"))
                        {
                            model.SupplyPutawayDownIsRead = true;
                        }
                        else
                        {
                            model.SupplyPutawayDownIsRead = false;
                        }
                    }
                    model.ShopCategoryId = dt.Rows[n]["ShopCategoryId"].ToString();
                    // The commission, delivery and price columns below follow the same
                    // skip-if-empty-then-parse pattern. A new column mapped here must be present
                    // in every table passed in, or the name lookup throws.
                    if (dt.Rows[n]["CommissionPercent"].ToString() != "")
                    {
                        model.CommissionPercent = decimal.Parse(dt.Rows[n]["CommissionPercent"].ToString());
                    }
                    if (dt.Rows[n]["CommissionAmount"].ToString() != "")
                    {
                        model.CommissionAmount = decimal.Parse(dt.Rows[n]["CommissionAmount"].ToString());
                    }
                    if (dt.Rows[n]["DeliverSaleQty"].ToString() != "")
                    {
                        model.DeliverSaleQty = decimal.Parse(dt.Rows[n]["DeliverSaleQty"].ToString());
                    }
                    if (dt.Rows[n]["DeliverStockQty"].ToString() != "")
                    {
                        model.DeliverStockQty = decimal.Parse(dt.Rows[n]["DeliverStockQty"].ToString());
                    }
                    if (dt.Rows[n]["DeliverVirtualSaleQty"].ToString() != "")
                    {
                        model.DeliverVirtualSaleQty = decimal.Parse(dt.Rows[n]["DeliverVirtualSaleQty"].ToString());
                    }
                    if (dt.Rows[n]["MarketPriceCalType"].ToString() != "")
                    {
                        model.MarketPriceCalType = int.Parse(dt.Rows[n]["MarketPriceCalType"].ToString());
                    }
                    if (dt.Rows[n]["PriceProfit"].ToString() != "")
                    {
                        model.PriceProfit = decimal.Parse(dt.Rows[n]["PriceProfit"].ToString());
                    }
                    if (dt.Rows[n]["PriceMultiple"].ToString() != "")
                    {
                        model.PriceMultiple = decimal.Parse(dt.Rows[n]["PriceMultiple"].ToString());
                    }
                    // The model is added only after every column has been read. A parse failure on
                    // any column throws out of the method, so no partial list is ever returned.
                    modelList.Add(model);
                }
            }
            // Holds one model per row and is empty when the table had no rows.
            return modelList;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Passes an empty condition to GetList(string) and returns the table unmapped.
            return GetList("");
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">out Counts</param>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL; this overload returns the page as a table without
            // mapping it.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        /// <param name="fldName">要显示的字段列表 * 返回所有字段</param>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">out Counts</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The result stays a table. DataTableToList needs every column it reads, so a table
            // narrowed by fldName would not map to models.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得免登录分页数据集合
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        public virtual PageData<BraveRel.Model.ProductData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // A new PageData is filled from one paged query. Its Items receive the mapped rows and
            // its RecordCount receives the DAL's total.
            PageData<BraveRel.Model.ProductData> model = new PageData<BraveRel.Model.ProductData>();
            int Counts = 0;
            // Counts comes from the DAL's out argument, not from the number of rows on this page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // ?? turns a null result from DataTableToList into an empty list, so a missing table
            // still yields a page with no items and the recorded count.
            List<BraveRel.Model.ProductData> details = DataTableToList(dt) ?? new List<BraveRel.Model.ProductData>();
            foreach (var item in details)
            {
                model.Items.Add(item);
            }
            // RecordCount is the DAL's total, which can differ from the number of items added
            // above.
            model.RecordCount = Counts;

            return model;
        }
        #endregion  基本方法


    }
}
