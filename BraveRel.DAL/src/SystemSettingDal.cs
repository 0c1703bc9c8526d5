/*
 * Reads and writes per-customer rows of the SystemSetting table, keyed by a Code and a CustomerId
 * GUID, and turns their string columns into booleans, decimals or models. Most lookups build a
 * filter string for the base class's GetList, while GetModelByCode1 runs a parameterized query
 * through Query. Changing the AllowPriceName setting runs in one transaction with two mid-table
 * data access objects, created on each call from the stored database name. Several readers treat a
 * missing or empty value as true.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BraveRel.DAL
{
    public class SystemSettingDal : SystemSetting
    {
        /// <summary>
        /// Database name handed to the mid-table data access objects in UpdateAllowPriceName; it is
        /// empty when the parameterless constructor is used.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Product_level_midDal
        /// </summary>
        private Product_level_midDal plmidDal;

        /// <summary>
        /// Product_customer_midDal
        /// </summary>
        private Product_customer_midDal pcmidDal;

        public SystemSettingDal()
        {
            this._dbName = "";
        }

        /// <param name="dbName"></param>
        public SystemSettingDal(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
        }

        /// <summary>
        /// 装取模型数据信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetModelByCode(string code, Guid quarazoDataId)
        {
            // Single quotes in the code are doubled so the value stays inside its quoted literal
            // in the filter. Only the first matching row's Value is returned, and no row gives an
            // empty string, which the callers below rely on for their defaults.
            var dt = this.GetList(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", (code ?? string.Empty).Replace("'", "''"), quarazoDataId));
            var list = dt.DataTableToList<Model.SystemSetting>();

            return null != list && 0 < list.Count ? list[0].Value : string.Empty;
        }

        /// <summary>
        /// 装取模型数据信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public Model.SystemSetting GetModelByCode1(string code, Guid quarazoDataId)
        {
            BraveRel.Model.SystemSetting modelData = null;

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select *  ");
                strSql.Append("  from SystemSetting ");
                strSql.Append(" where Code=@Code AND CustomerId=@CustomerId ");
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.VarChar,50),
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16)
			                                   };
                parameters[0].Value = code;
                parameters[1].Value = quarazoDataId;

                // Unlike GetModelByCode, the values go in as parameters. Both a missing row and a
                // handled exception leave the result null.
                DataSet ds = this.Query(strSql.ToString(), parameters);
                if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    modelData = ds.Tables[0].Rows[0].DataRowToModel<Model.SystemSetting>();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return modelData;
        }

        /// <summary>
        /// 更新允许销售名称
        /// </summary>
        /// <param name="value"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool UpdateAllowPriceName(bool value, Guid quarazoDataId)
        {
            this.plmidDal = new Product_level_midDal(this._dbName);
            this.pcmidDal = new Product_customer_midDal(this._dbName);

            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The bool is formatted into the Value column as "True" or "False", the
                        // text IsUsePriceName later reads back.
                        Update(string.Format("[Value]='{0}'", value)
                            , string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "AllowPriceName", quarazoDataId), trans);

                        // Turning the setting off also clears IsAllowPriceName in both mid tables
                        // for this manufacturer. All three updates share the transaction, so if
                        // any of them throws, the whole change is rolled back.
                        if (value == false)
                        {
                            this.plmidDal.Update("[IsAllowPriceName]=0", string.Format("[ManufacturersId]='{0}'", quarazoDataId), trans);
                            this.pcmidDal.Update("[IsAllowPriceName]=0", string.Format("[ManufacturersId]='{0}'", quarazoDataId), trans);
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        // The exception is handled here and not rethrown, so callers see only a
                        // false result.
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 手工打款信息
        /// </summary>
        /// <returns></returns>
        public bool AllowPayType(Guid affidataId)
        {
            return GetModelByCode("AllowPayType",affidataId).TransBool();
        }

        /// <summary>
        /// 销售价格设置
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool SalePriceSetting(Guid quarazoDataId)
        {
            string setting = GetModelByCode("SalePriceSetting", quarazoDataId);
            // A missing or empty value counts as true; otherwise only a case-insensitive "true"
            // does. For example, "True" gives true, while "1" or "yes" gives false.
            return String.IsNullOrEmpty(setting) || "true".ToLower().Equals(setting.ToLower());
        }

        /// <summary>
        /// 市场价格设置
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public Tuple<bool, decimal> MarketPriceSetting(Guid quarazoDataId)
        {
            var setting = true;
            var rate = default(decimal);

            // The row is read directly instead of through GetModelByCode because Value2, holding
            // the rate, is needed as well.
            var dt = this.GetList(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "MarketPriceSetting", quarazoDataId));
            var list = dt.DataTableToList< Model.SystemSetting>();

            if (null != list && list.Count > 0)
            {
                var item = list[0];

                // The flag follows the same rule as SalePriceSetting: empty means true, otherwise
                // only a case-insensitive "true" counts.
                setting = string.IsNullOrEmpty(item.Value) || "true".ToLower().Equals(item.Value.ToLower());
                rate = item.Value2.TransDecimal();
            }

            // With no matching row, the result is (true, 0).
            return new Tuple<bool, decimal>(setting, rate);
        }

        /// <summary>
        /// 是否使用价格名称
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool IsUsePriceName(Guid quarazoDataId)
        {
            // Reads the flag stored by UpdateAllowPriceName; with no row, TransBool receives an
            // empty string.
            return GetModelByCode("AllowPriceName", quarazoDataId).TransBool();
        }
    }
}
