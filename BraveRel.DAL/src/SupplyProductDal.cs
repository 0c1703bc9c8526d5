/*
 * Reads and writes ProductData rows and their related units, spec names, spec values, spec data,
 * attachments, category links, level links and distribution logs. Work goes through BaseDal
 * instances, either as SQL text built here or as stored procedure calls. The simple reads and
 * deletes each use a fresh BaseDal from NewBaseDal, and after ExceptionHandler.HandleException
 * they turn exceptions into null, false or 0. The copy methods UploadProductToDropShip,
 * ApplyProduct and ApplyProductLog each open one SqlConnection and start one SqlTransaction. They
 * delete the target rows by Id, batch-insert DataTables, pass that transaction to every write, and
 * commit once at the end. Comma-separated Id text is normalised by ToIdList before it is placed
 * into any IN clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 产品数据访问类:ProductData
    /// </summary>
    public partial class SupplyProductDal
    {
        /// <summary>
        /// ProductDataDal used by the upload and removal methods. Each of them assigns a new
        /// instance here before use, so the field only holds whichever one was created last and
        /// carries no state from one call to the next.
        /// </summary>
        ProductDataDal proDal;

        /// <summary>
        /// Every read of this property constructs a new BaseDal for the name SupplyDB, so each
        /// query or batch call in this class gets its own instance. Transactional steps are tied
        /// together only by the SqlTransaction passed to them, not by a shared BaseDal.
        /// </summary>
        private BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("SupplyDB");
            }
        }

        #region  BasicMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // strWhere is appended verbatim after WHERE, so it must be a complete SQL condition; a
            // blank or whitespace-only value returns every row. A null strWhere makes Trim throw,
            // which lands in the catch. Failures go to ExceptionHandler.HandleException and then
            // null is returned, so callers must check for null rather than expect an empty table.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the DataSet is returned, because this query produces a
                // single result set.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// 查询数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Example: top=10, fileNames="Id,Name", strWhere="" and orderBy="Id desc" build
            // "select  top 10 Id,Name FROM  ProductData  order by Id desc". A top of zero or below
            // omits TOP, so every matching row comes back.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ProductData ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so orderBy must always hold a valid sort
                // expression.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual Model.ProductData GetModel(long Id)
        {
            // Fetches by the parameterised @Id and maps only the first row into a new ProductData.
            // No match returns null, and a query or parse failure also returns null through the
            // catch. Each column is read with ToString, so a DBNull becomes an empty string, and
            // the != "" checks then leave that property at the model's default instead of calling
            // Parse on it.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The selected column list must cover every name read from the row below. Reading
                // a column that was not selected makes the DataRow indexer throw
                // ArgumentException, which ends in the catch with null.
                strSql.Append("select Id, ModelNum, CategoryId, UnitId, BrandId, LabelId, Keyword, OrderIndex, Description, CreateTime, Release, ManufacturersId, IsHomeShow, HomeOrderIndex, ImgName, ImgHash, IsUnit, IsUnit1, Unit1Id, Conversion1, IsUnit2, Unit2Id, AffiliationId, Conversion2, PackingId, Weight, IsSurpassSale, IsAutoSoldout, IsMatch, IsSalesPresell, AttributionTemplateId, Keyword2, CustomerId, ProductCode, MultipleCategoryId, AuditState, Auditor, AuditTime, AuditRemark, SupplierId, CustomType, Barcode, MarketPrice, IsPointProduct, PointLabelId, PointValue, PointStockQty, IsPointAgency, IsPointNormal, CostPrice, IsPointRegister, IsPointDistribution, PointCustomerId, LoadingFee, LoadingFee1, LoadingFee2, IsPutaway, Name ");
                strSql.Append(" ,IsToDropship,IsFromSupply,IsSupplyPutawayDown,IsWarranty,WarrantyType,WarrantyTime,IsSpot,SpotTime,IsLead,LeadTime ");
                strSql.Append("  from ProductData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                Model.ProductData model = new Model.ProductData();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    model.ModelNum = ds.Tables[0].Rows[0]["ModelNum"].ToString();
                    if (ds.Tables[0].Rows[0]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(ds.Tables[0].Rows[0]["BrandId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LabelId"].ToString() != "")
                    {
                        model.LabelId = long.Parse(ds.Tables[0].Rows[0]["LabelId"].ToString());
                    }
                    model.Keyword = ds.Tables[0].Rows[0]["Keyword"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse and decimal.Parse use the current culture, the same
                        // culture that ToString used to render the value from the row, so the text
                        // round-trips.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Boolean columns accept "1" or a case-insensitive "true". A bit column
                        // renders as "True" or "False", so ToLower is what lets the second test
                        // match. Any other non-empty text, such as "0" or "False", sets false. The
                        // same rule repeats for every Is… column below.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid throws FormatException on text that is not a GUID. That ends
                        // the whole mapping in the catch, returning null rather than a partially
                        // filled model; the same holds for CustomerId, SupplierId and
                        // PointCustomerId.
                        model.ManufacturersId = new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsHomeShow"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsHomeShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            model.IsHomeShow = true;
                        }
                        else
                        {
                            model.IsHomeShow = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["HomeOrderIndex"].ToString() != "")
                    {
                        model.HomeOrderIndex = int.Parse(ds.Tables[0].Rows[0]["HomeOrderIndex"].ToString());
                    }
                    model.ImgName = ds.Tables[0].Rows[0]["ImgName"].ToString();
                    model.ImgHash = ds.Tables[0].Rows[0]["ImgHash"].ToString();
                    if (ds.Tables[0].Rows[0]["IsUnit"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUnit"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUnit"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit = true;
                        }
                        else
                        {
                            model.IsUnit = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsUnit1"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUnit1"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUnit1"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit1 = true;
                        }
                        else
                        {
                            model.IsUnit1 = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["Unit1Id"].ToString() != "")
                    {
                        model.Unit1Id = long.Parse(ds.Tables[0].Rows[0]["Unit1Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Conversion1"].ToString() != "")
                    {
                        // Conversion1, Conversion2, Weight, the prices, the loading fees and the
                        // warranty, spot and lead times are all parsed as decimal. Their int-typed
                        // neighbours use int.Parse, so a fractional value in one of those int
                        // columns would throw.
                        model.Conversion1 = decimal.Parse(ds.Tables[0].Rows[0]["Conversion1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsUnit2"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUnit2"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUnit2"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit2 = true;
                        }
                        else
                        {
                            model.IsUnit2 = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["Unit2Id"].ToString() != "")
                    {
                        model.Unit2Id = long.Parse(ds.Tables[0].Rows[0]["Unit2Id"].ToString());
                    }
                    model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
                    if (ds.Tables[0].Rows[0]["Conversion2"].ToString() != "")
                    {
                        model.Conversion2 = decimal.Parse(ds.Tables[0].Rows[0]["Conversion2"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PackingId"].ToString() != "")
                    {
                        model.PackingId = long.Parse(ds.Tables[0].Rows[0]["PackingId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Weight"].ToString() != "")
                    {
                        model.Weight = decimal.Parse(ds.Tables[0].Rows[0]["Weight"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            model.IsSurpassSale = true;
                        }
                        else
                        {
                            model.IsSurpassSale = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            model.IsAutoSoldout = true;
                        }
                        else
                        {
                            model.IsAutoSoldout = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsMatch"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsMatch"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            model.IsMatch = true;
                        }
                        else
                        {
                            model.IsMatch = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsSalesPresell"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSalesPresell"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            model.IsSalesPresell = true;
                        }
                        else
                        {
                            model.IsSalesPresell = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString() != "")
                    {
                        model.AttributionTemplateId = long.Parse(ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString());
                    }
                    model.Keyword2 = ds.Tables[0].Rows[0]["Keyword2"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                        // ProductCustomerId mirrors CustomerId, and like it stays at its default
                        // when the CustomerId column is empty.
                        model.ProductCustomerId = model.CustomerId;
                    }
                    model.ProductCode = ds.Tables[0].Rows[0]["ProductCode"].ToString();
                    model.MultipleCategoryId = ds.Tables[0].Rows[0]["MultipleCategoryId"].ToString();
                    if (ds.Tables[0].Rows[0]["AuditState"].ToString() != "")
                    {
                        model.AuditState = int.Parse(ds.Tables[0].Rows[0]["AuditState"].ToString());
                    }
                    model.Auditor = ds.Tables[0].Rows[0]["Auditor"].ToString();
                    if (ds.Tables[0].Rows[0]["AuditTime"].ToString() != "")
                    {
                        model.AuditTime = DateTime.Parse(ds.Tables[0].Rows[0]["AuditTime"].ToString());
                    }
                    model.AuditRemark = ds.Tables[0].Rows[0]["AuditRemark"].ToString();
                    if (ds.Tables[0].Rows[0]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = new Guid(ds.Tables[0].Rows[0]["SupplierId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomType"].ToString() != "")
                    {
                        model.CustomType = int.Parse(ds.Tables[0].Rows[0]["CustomType"].ToString());
                    }
                    model.Barcode = ds.Tables[0].Rows[0]["Barcode"].ToString();
                    if (ds.Tables[0].Rows[0]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(ds.Tables[0].Rows[0]["MarketPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPointProduct"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPointProduct"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointProduct"].ToString().ToLower() == "true"))
                        {
                            model.IsPointProduct = true;
                        }
                        else
                        {
                            model.IsPointProduct = false;
                        }
                    }
                    model.PointLabelId = ds.Tables[0].Rows[0]["PointLabelId"].ToString();
                    if (ds.Tables[0].Rows[0]["PointValue"].ToString() != "")
                    {
                        model.PointValue = int.Parse(ds.Tables[0].Rows[0]["PointValue"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PointStockQty"].ToString() != "")
                    {
                        model.PointStockQty = int.Parse(ds.Tables[0].Rows[0]["PointStockQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPointAgency"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPointAgency"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointAgency"].ToString().ToLower() == "true"))
                        {
                            model.IsPointAgency = true;
                        }
                        else
                        {
                            model.IsPointAgency = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsPointNormal"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPointNormal"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointNormal"].ToString().ToLower() == "true"))
                        {
                            model.IsPointNormal = true;
                        }
                        else
                        {
                            model.IsPointNormal = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(ds.Tables[0].Rows[0]["CostPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPointRegister"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPointRegister"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointRegister"].ToString().ToLower() == "true"))
                        {
                            model.IsPointRegister = true;
                        }
                        else
                        {
                            model.IsPointRegister = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsPointDistribution"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPointDistribution"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointDistribution"].ToString().ToLower() == "true"))
                        {
                            model.IsPointDistribution = true;
                        }
                        else
                        {
                            model.IsPointDistribution = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["PointCustomerId"].ToString() != "")
                    {
                        model.PointCustomerId = new Guid(ds.Tables[0].Rows[0]["PointCustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LoadingFee"].ToString() != "")
                    {
                        model.LoadingFee = decimal.Parse(ds.Tables[0].Rows[0]["LoadingFee"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LoadingFee1"].ToString() != "")
                    {
                        model.LoadingFee1 = decimal.Parse(ds.Tables[0].Rows[0]["LoadingFee1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LoadingFee2"].ToString() != "")
                    {
                        model.LoadingFee2 = decimal.Parse(ds.Tables[0].Rows[0]["LoadingFee2"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPutaway"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsPutaway"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            model.IsPutaway = true;
                        }
                        else
                        {
                            model.IsPutaway = false;
                        }
                    }
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["IsToDropship"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsToDropship"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsToDropship"].ToString().ToLower() == "true"))
                        {
                            model.IsToDropship = true;
                        }
                        else
                        {
                            model.IsToDropship = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsFromSupply"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsFromSupply"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsFromSupply"].ToString().ToLower() == "true"))
                        {
                            model.IsFromSupply = true;
                        }
                        else
                        {
                            model.IsFromSupply = false;
                        }
                    }

                    if (ds.Tables[0].Rows[0]["IsSupplyPutawayDown"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSupplyPutawayDown"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSupplyPutawayDown"].ToString().ToLower() == "true"))
                        {
                            model.IsSupplyPutawayDown = true;
                        }
                        else
                        {
                            model.IsSupplyPutawayDown = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsWarranty"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsWarranty"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsWarranty"].ToString().ToLower() == "true"))
                        {
                            model.IsWarranty = true;
                        }
                        else
                        {
                            model.IsWarranty = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["WarrantyType"].ToString() != "")
                    {
                        model.WarrantyType = int.Parse(ds.Tables[0].Rows[0]["WarrantyType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["WarrantyTime"].ToString() != "")
                    {
                        model.WarrantyTime = decimal.Parse(ds.Tables[0].Rows[0]["WarrantyTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsSpot"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsSpot"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSpot"].ToString().ToLower() == "true"))
                        {
                            model.IsSpot = true;
                        }
                        else
                        {
                            model.IsSpot = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["SpotTime"].ToString() != "")
                    {
                        model.SpotTime = decimal.Parse(ds.Tables[0].Rows[0]["SpotTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsLead"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsLead"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsLead"].ToString().ToLower() == "true"))
                        {
                            model.IsLead = true;
                        }
                        else
                        {
                            model.IsLead = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["LeadTime"].ToString() != "")
                    {
                        model.LeadTime = decimal.Parse(ds.Tables[0].Rows[0]["LeadTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // A missing row yields null, which the caller cannot tell apart from a failure
                    // caught below.
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Overload without a transaction, passing null for the transaction argument of the
            // two-argument form.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Returns true only when at least one row was affected, so an Id that does not exist
            // gives false, the same result as a caught failure. DelteFromDropShip(long) relies on
            // this to stop before touching related tables.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is normalised by ToIdList before it goes into the IN list, so " 4, 9,,15 "
            // becomes "4,9,15". A non-numeric entry makes long.Parse throw, and the catch turns
            // that into false with nothing deleted.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductData ");
                strSql.Append(" where ID in (" + ToIdList(ids) + ")  ");

                // An empty parameter array is passed because the Ids are already in the SQL text.
                // True means at least one listed row was removed, not that all of them were.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件参数删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件参数删除一条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // where is inserted after WHERE as given, and the affected row count is returned, with
            // 0 also standing for a caught failure. UploadProductToDropShip calls this inside its
            // transaction to clear rows before re-inserting them.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ProductData ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        #endregion  BasicMethod

        public DataTable GetProductInfoList(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, bool IsShowSKU, long GuestLevelId, string ProWhereJson, string PorOrderByJson, int PageIndex, int PageSize, out int Counts)
        {
            // Calls Proc_ProductInfoList for one page of product rows plus the total count. Values
            // are assigned by array index, so the declaration order above must stay in step with
            // the assignments; here index 3 is @GuestLevelId. The Guids travel in their string
            // form. On failure Counts is 0 and null is returned.
            try
            {
                // ProWhereJson passes through SQLHelper.whereSQLFilterKeyWord before it is sent,
                // while PorOrderByJson is sent as received.
                ProWhereJson = SQLHelper.whereSQLFilterKeyWord(ProWhereJson);
                Counts = 0;
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@IsShowSKU", SqlDbType.Bit,1),
                    new SqlParameter("@GuestLevelId", SqlDbType.BigInt),
                    new SqlParameter("@ProWhereJson", SqlDbType.VarChar,1000000),
					new SqlParameter("@PorOrderByJson", SqlDbType.VarChar,1000000),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = ManufacturersId.ToString();
                parameters[1].Value = CustomerId.ToString();
                parameters[2].Value = IsShowSKU;
                parameters[3].Value = GuestLevelId;
                parameters[4].Value = ProWhereJson;
                parameters[5].Value = PorOrderByJson;
                parameters[6].Value = PageIndex;
                parameters[7].Value = PageSize;
                // @Counts is the only parameter marked Output, which lets the procedure write the
                // total row count back; RunProcedure's out argument delivers it to Counts.
                parameters[8].Direction = ParameterDirection.Output;

                DataSet ds = NewBaseDal.RunProcedure("Proc_ProductInfoList", parameters, "ds", out Counts);
                // Returns the first result table, or null when no DataSet or no table came back.
                return (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 供应链分货
        /// </summary>
        public DataTable GetSCProductInfoList(Guid ManufacturersId, Guid CustomerId, bool IsShowSKU, string ProWhereJson, string PorOrderByJson, int PageIndex, int PageSize, out int Counts)
        {
            // Same shape as GetProductInfoList, but it calls Proc_AllProductInfoList and has no
            // @GuestLevelId. Every later index is therefore one lower: ProWhereJson is index 3 and
            // @Counts is index 7.
            try
            {
                ProWhereJson = SQLHelper.whereSQLFilterKeyWord(ProWhereJson);
                Counts = 0;
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
					new SqlParameter("@IsShowSKU", SqlDbType.Bit,1),
                    new SqlParameter("@ProWhereJson", SqlDbType.VarChar,1000000),
					new SqlParameter("@PorOrderByJson", SqlDbType.VarChar,1000000),
					new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@pageSize", SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = ManufacturersId.ToString();
                parameters[1].Value = CustomerId.ToString();
                parameters[2].Value = IsShowSKU;
                parameters[3].Value = ProWhereJson;
                parameters[4].Value = PorOrderByJson;
                parameters[5].Value = PageIndex;
                parameters[6].Value = PageSize;
                parameters[7].Direction = ParameterDirection.Output;

                DataSet ds = NewBaseDal.RunProcedure("Proc_AllProductInfoList", parameters, "ds", out Counts);
                return (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获得规格参数组合ID
        /// </summary>
        public DataTable GetSpecProductId(string @where, int Spencount, bool isAgency)
        {
            // Returns the ProductId values whose rows in the chosen spec view match where exactly
            // Spencount times. Example: if the filter matches three rows for product 7 and two for
            // product 8, a Spencount of 2 returns only product 8. There is no try here, so query
            // errors, and a null where failing in ToString, reach the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT [ProductId]");

            // isAgency picks View_ProductSpec_MultiLevel instead of View_ProductSpec, so both
            // views must expose ProductId and whatever columns where refers to.
            if (isAgency)
            {
                strSql.Append(" FROM  View_ProductSpec_MultiLevel ");
            }
            else
            {
                strSql.Append(" FROM  View_ProductSpec ");
            }

            if (@where.ToString() != "")
            {
                strSql.Append(string.Format(" where {0} ", where));
                strSql.Append(string.Format(" GROUP BY [ProductId] HAVING COUNT(ProductId) = {0}",Spencount));
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            else
            {
                // An empty where returns null without querying, so callers must handle null as
                // well as an empty table.
                return null;
            }
        }

        public int GetProductCount(string where)
        {
            // A null or empty where counts every row. There is no catch, so query failures reach
            // the caller. The scalar result is converted from its string form by
            // Transform.TransInt32.
            string sql = "SELECT COUNT(1) FROM ProductData ";
            if (!string.IsNullOrEmpty(where))
            {
                sql += " WHERE " + where;
            }
            return Transform.TransInt32(NewBaseDal.GetSingle(sql).ToString());
        }
        public int GetProductCount(string where, bool isShowSKU)
        {
            // With isShowSKU false, the count is of distinct AffiliationId values, so rows sharing
            // an AffiliationId count once; five rows spread over two AffiliationIds give 2.
            // COUNT(DISTINCT) skips NULLs, so rows with a NULL AffiliationId are not counted in
            // that mode.
            string sql = "SELECT COUNT(1) FROM ProductData ";
            if (!isShowSKU)
                sql = "SELECT COUNT(distinct AffiliationId) FROM ProductData ";
            if (!string.IsNullOrEmpty(where))
            {
                sql += " WHERE " + where;
            }
            return Transform.TransInt32(NewBaseDal.GetSingle(sql).ToString());
        }

        /// <summary>
        /// 上传商品到分销商
        /// </summary>
        public bool UploadProductToDropShip(string ids, Guid manufacturersId)
        {
            // Copies the listed products, their Product_level_mid rows and the matching
            // AttachmentData rows, read through ProductDataDal, Product_level_mid and
            // AttachmentDataDal. They are written into the tables reached through NewBaseDal,
            // replacing rows already there for the same Ids. All deletes and inserts share one
            // transaction. isToDropship=1 is written through ProductDataDal only after the commit,
            // outside that transaction.
            proDal = new ProductDataDal();
            Product_level_mid proLevMidDal = new Product_level_mid();
            AttachmentDataDal attDal = new AttachmentDataDal();
            try
            {
                // Null or empty ids means there is nothing to copy, and the method reports
                // success.
                if (string.IsNullOrEmpty(ids))
                    return true;

                // Normalising once here means every IN clause below uses the same list of parsed
                // longs. A non-numeric entry throws and is caught, returning false.
                string idList = ToIdList(ids);
                DataTable proDs = proDal.GetList(@"Id IN (" + idList + ")");
                DataTable proMid = proLevMidDal.GetList(@"ProductId IN (" + idList + ")");
                // Attachments are read only for this manufacturersId and Category values 1, 2 and
                // 43. The delete further down, however, removes every AttachmentData row for these
                // Ids, whatever its manufacturer or category.
                DataTable attDs = attDal.GetList(string.Format(@" ManufacturersId='{0}' AND ItemId IN ({1}) AND Category IN (
                    {2},{3},{4})", manufacturersId, idList, 1, 2, 43));

                // A null product or attachment table aborts before the connection opens. A null or
                // empty proMid does not abort; it only skips the level step.
                if (proDs == null || attDs == null)
                    return false;

                // The connection uses NewBaseDal's connection string, and every write below is
                // given tran. Leaving the using blocks without Commit, including through an
                // exception, disposes the SqlTransaction, which rolls it back.
                using (SqlConnection conn = new SqlConnection(NewBaseDal.ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        //先删后加
                        this.DeleteByWhere("Id IN (" + idList + ")", tran);
                        //批量添加ProductData分销商表
                        if (!NewBaseDal.ExecuteSqlBatchTran(proDs, "ProductData", tran))
                        {
                            // A failed ProductData insert also rolls back the delete just before
                            // it, so the target keeps its old rows.
                            tran.Rollback();
                            return false;
                        }

                        //批量添加Product_level_mid
                        if (proMid != null && proMid.Rows.Count > 0)
                        {
                            // Existing level rows for these Ids are removed only when there are
                            // new ones to insert. When none were read, the old Product_level_mid
                            // rows in the target stay as they are.
                            NewBaseDal.ExecuteSqlTran(tran, "DELETE FROM Product_level_mid WHERE ProductId IN (" + idList + ")", new SqlParameter[0]);
                            if (!NewBaseDal.ExecuteSqlBatchTran(proMid, "Product_level_mid", tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        //批量添加AttachmentData
                        NewBaseDal.ExecuteSqlTran(tran, "DELETE FROM AttachmentData WHERE ItemId IN (" + idList + ")", new SqlParameter[0]);
                        if (!NewBaseDal.ExecuteSqlBatchTran(attDs, "AttachmentData", tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        // Commit happens only after all three copies succeed; every false return
                        // above has already rolled back.
                        tran.Commit();
                    }
                }

                //更改上传状态
                proDal.Update("isToDropship=1", "Id IN (" + idList + ")");
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached only from the catch, so any exception yields false. An exception from the
            // post-commit Update lands here too, reporting false although the copied rows are
            // already committed.
            return false;
        }

        /// <summary>
        /// 删除已经分配的产品
        /// </summary>
        public bool DelteFromDropShip(long id)
        {
            // Removes the product from ProductData through Delete, then its ShopProduct and
            // AttachmentData rows, then clears isToDropship through ProductDataDal. These steps
            // are separate statements with no shared transaction. A missing ProductData row stops
            // everything at the first step with false.
            proDal = new ProductDataDal();

            try
            {
                if (!this.Delete(id))
                    return false;

                // id is a long, so formatting it into the SQL text produces only an optional minus
                // sign and digits.
                NewBaseDal.ExecuteSql(string.Format("Delete FROM ShopProduct WHERE ProductId={0}", id));
                NewBaseDal.ExecuteSql(string.Format("Delete FROM AttachmentData WHERE ItemId={0}", id));
                proDal.Update("isToDropship=0", string.Format("Id={0}", id));
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        /// <summary>
        /// 删除已经分配的产品
        /// </summary>
        public bool DelteFromDropShip(string idStr)
        {
            // Same sequence as the single-Id overload, applied to a comma-separated list. idList
            // is already normalised, and DeleteList normalises it again, which leaves it
            // unchanged.
            proDal = new ProductDataDal();

            try
            {
                string idList = ToIdList(idStr);
                // Returns false only when none of the listed rows existed. If just some existed,
                // the later deletes and the flag update still run for the whole list.
                if (!this.DeleteList(idList))
                    return false;

                NewBaseDal.ExecuteSql("Delete FROM ShopProduct WHERE ProductId IN (" + idList + ")");
                NewBaseDal.ExecuteSql("Delete FROM AttachmentData WHERE ItemId IN (" + idList + ")");
                proDal.Update("isToDropship=0", "Id IN (" + idList + ")");
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }


        /// <summary>
        /// 申请商品写入数据库
        /// </summary>
        public bool ApplyProduct(string dbName, List<Model.ProductData> proList, List<Model.UnitData> unitList, List<Model.ProductSpecName> specNameList, List<Model.ProductSpecValue> specValueList, List<Model.ProductSpecData> specDataList, List<Model.AttachmentData> attachmentList, List<Model.Product_Category_mid> proCateList)
        {
            // Writes an applied product set into the database named by dbName: products, units,
            // spec names, spec values, spec data, attachments and category links, each list first
            // turned into a DataTable. ProductData rows are only inserted. The other tables have
            // matching rows deleted first so the insert replaces them; attachments and category
            // links are matched by product Id. Any failed insert rolls back and returns false.
            UnitDataDal unitDal = new UnitDataDal(dbName);
            ProductSpecName proSpecNameDal = new ProductSpecName(dbName);
            ProductSpecValue proSpecValueDal = new ProductSpecValue(dbName);
            ProductSpecData proSpecDataDal = new ProductSpecData(dbName);
            AttachmentDataDal attachmentDal = new AttachmentDataDal(dbName);
            Product_Category_mid product_Category_midDal = new Product_Category_mid(dbName);

            try
            {
                DataTable proDt = DataTableHelper.ListToDataTable<Model.ProductData>(proList);
                DataTable unitDt = DataTableHelper.ListToDataTable<Model.UnitData>(unitList);
                DataTable proSpecNameDt = DataTableHelper.ListToDataTable<Model.ProductSpecName>(specNameList);
                DataTable proSpecValueDt = DataTableHelper.ListToDataTable<Model.ProductSpecValue>(specValueList);
                DataTable proSpecDataDt = DataTableHelper.ListToDataTable<Model.ProductSpecData>(specDataList);
                DataTable attachmentDt = DataTableHelper.ListToDataTable<Model.AttachmentData>(attachmentList);
                DataTable proCategoryDt = DataTableHelper.ListToDataTable<Model.Product_Category_mid>(proCateList);

                // The filter 1=0 matches no rows, so this returns an empty table carrying only the
                // ProductSpecData column schema. It is used below to copy the exact column
                // spelling.
                DataTable proSpecMidDt = proSpecDataDal.GetList("1=0");
                //供应商商品数据同步字段转变，操作上传分销商品表中不存在的字段
                proDt.Columns.Remove("SupplyPutawayDownFlag");
                // DataColumnCollection.Remove throws ArgumentException when a name is absent, so
                // proDt must contain all three columns. That exception is caught by the outer
                // catch before any connection is opened.
                proDt.Columns.Remove("SupplyPutawayDownTime");
                proDt.Columns.Remove("SupplyPutawayDownIsRead");
                // The transaction belongs to a connection built from unitDal's connection string
                // for dbName. Every delete and batch insert below is given tran, and the single
                // Commit comes only after the last step.
                using (SqlConnection conn = new SqlConnection(unitDal.ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        try
                        {
                            //添加商品
                            if (!NewBaseDal.ExecuteSqlBatchTran(proDt, "ProductData", tran))
                            {
                                tran.Rollback();
                                return false;
                            }

                            //添加单位
                            unitDal.DeleteByWhere(@"Id IN (" + string.Join(",", unitList.Select(t => t.Id)) + ")", tran);
                            // Units with the incoming Ids are deleted just before being inserted
                            // again, so applying the same units twice replaces them rather than
                            // adding a second copy.
                            if (!NewBaseDal.ExecuteSqlBatchTran(unitDt, "UnitData", tran))
                            {
                                tran.Rollback();
                                return false;
                            }

                            //添加规格名称
                            if (specNameList.Count > 0)
                            {
                                // The spec name, spec value and spec data steps run only when
                                // their lists have entries, so existing rows are left alone for an
                                // empty list.
                                proSpecNameDal.DeleteByWhere(@"Id IN (" + string.Join(",", specNameList.Select(t => t.Id)) + ")", tran);
                                if (proSpecNameDt != null && !NewBaseDal.ExecuteSqlBatchTran(proSpecNameDt, "ProductSpecName", tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }


                            //添加规格值
                            if (specValueList.Count > 0)
                            {
                                proSpecValueDal.DeleteByWhere(@"Id IN (" + string.Join(",", specValueList.Select(t => t.Id)) + ")", tran);
                                if (proSpecValueDt != null && !NewBaseDal.ExecuteSqlBatchTran(proSpecValueDt, "ProductSpecValue", tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }

                            //添加商品规格
                            if (specDataList.Count > 0)
                            {
                                proSpecDataDal.DeleteByWhere(@"Id IN (" + string.Join(",", specDataList.Select(t => t.Id)) + ")", tran);
                                // For each incoming column, the first schema column whose name
                                // matches case-insensitively supplies its exact spelling, and the
                                // loop stops there. Incoming columns with no match keep their
                                // names. For example, a column named productid takes whatever
                                // casing the table schema uses.
                                foreach (DataColumn dc in proSpecDataDt.Columns)
                                {
                                    foreach (DataColumn cc in proSpecMidDt.Columns)
                                    {
                                        if (dc.ColumnName.ToLower() == cc.ColumnName.ToLower())
                                        {
                                            dc.ColumnName = cc.ColumnName;
                                            break;
                                        }
                                    }
                                }
                                if (proSpecDataDt != null && !NewBaseDal.ExecuteSqlBatchTran(proSpecDataDt, "ProductSpecData", tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }

                            //添加图片
                            attachmentDal.DeleteByWhere(@"ItemId IN (" + string.Join(",", proList.Select(t => t.Id)) + ")", tran);
                            // Attachments and category links are cleared by product Id rather than
                            // by their own Ids, so every existing attachment or category link for
                            // these products is replaced by the incoming set.
                            if (attachmentDt != null && !NewBaseDal.ExecuteSqlBatchTran(attachmentDt, "AttachmentData", tran))
                            {
                                tran.Rollback();
                                return false;
                            }

                            //添加类目
                            product_Category_midDal.DeleteByWhere(@"ProductId IN (" + string.Join(",", proList.Select(t => t.Id)) + ")", tran);
                            if (proCategoryDt != null && !NewBaseDal.ExecuteSqlBatchTran(proCategoryDt, "Product_Category_mid", tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                            // Reached only after every step above succeeded, so the whole
                            // application is committed at once.
                            tran.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // An exception inside the transaction rolls back and then falls
                            // through to the final return false.
                            tran.Rollback();
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures before the transaction starts, such as list conversion, column
                // removal or opening the connection.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// 申请商品记录分销信息
        /// </summary>
        public bool ApplyProductLog(List<Model.ProductDistribution> list)
        {
            // Replaces distribution log rows in one transaction. It deletes rows matching
            // list[0]'s ManufacturersId and CustomerId with any listed ProductId, then
            // batch-inserts the whole list. The pair comes from the first entry only, so entries
            // with a different pair are inserted without their old rows being cleared.
            ProductDistribution proDistribution = new ProductDistribution();

            // Opening the connection and starting the transaction sit outside the try, so failures
            // there reach the caller instead of returning false.
            using (SqlConnection conn = new SqlConnection(this.NewBaseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // An empty list returns true before any write; the transaction is then
                        // disposed uncommitted, with nothing to undo.
                        if (list.Count == 0)
                            return true;

                        DataTable proDistributionDt = DataTableHelper.ListToDataTable<Model.ProductDistribution>(list);

                        proDistribution.DeleteByWhere(string.Format(" ManufacturersId='{0}' AND CustomerId='{1}' AND ProductId IN ({2})",
                            list[0].ManufacturersId, list[0].CustomerId, string.Join(",", list.Select(t => t.ProductId))), tran);
                        if (!NewBaseDal.ExecuteSqlBatchTran(proDistributionDt, "ProductDistribution", tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            // Reached after the catch has rolled back and reported the exception.
            return false;
        }
        /// <summary>
        /// 批量添加分销等级
        /// </summary>
        public bool BathAdd(List<Model.Product_level_mid> list)
        {
            try
            {
                // Inserts the list through the two-argument ExecuteSqlBatchTran, with no
                // transaction from the caller and no delete beforehand; any exception gives false.
                DataTable dt = DataTableHelper.ListToDataTable<Model.Product_level_mid>(list);
                return NewBaseDal.ExecuteSqlBatchTran(dt, "Product_level_mid");
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 将逗号分隔的ID串转换为数字ID列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Splits on commas, drops empty entries, trims and parses each piece as a long, then
            // rejoins with commas: " 3, 7,,12" gives "3,7,12", and null gives "". A non-numeric
            // piece throws FormatException, and a piece beyond long's range throws
            // OverflowException; both surface in the callers' catch blocks. The output holds only
            // parsed long values and commas, ready for an IN list.
            return string.Join(",", (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => long.Parse(s.Trim())));
        }
    }
}
