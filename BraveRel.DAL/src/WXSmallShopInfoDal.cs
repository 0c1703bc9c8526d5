/*
 * Data access for the WeChat small-shop table. It can read one shop by a caller-written condition,
 * create a shop record for a customer when none exists, and list shops from the
 * View_WXSmallShopInfo view or from two stored procedures with paging. Query helpers come from the
 * base class, and the dbkey constructor passes its key on to it. Every method catches exceptions,
 * hands them to ExceptionHandler.HandleException and returns a fallback instead of throwing: null
 * for a model or table, false for the setter, and 0 for out counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 微信小店信息表
    /// </summary>
    public class WXSmallShopInfoDal : WXSmallShopInfo
    {
        /// <summary>
        /// Holds the key given to the dbkey constructor, or an empty string when the parameterless
        /// constructor is used.
        /// </summary>
        private string _dbName;
        public WXSmallShopInfoDal()
        {
            _dbName = "";
        }
        public WXSmallShopInfoDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取微信小店信息
        /// </summary>
        public Model.WXSmallShopInfo GetModelDB(string fileNames, string where)
        {
            Model.WXSmallShopInfo model = null;

            try
            {
                StringBuilder strSql = new StringBuilder();
                // A null or empty fileNames selects every column. Otherwise the text is placed
                // verbatim as the column list.
                strSql.Append("SELECT " + (string.IsNullOrEmpty(fileNames) ? " * " : fileNames));
                strSql.Append("  FROM WXSmallShopInfo ");
                // The condition is inserted as given, so the caller must pass a complete SQL
                // predicate without the WHERE keyword.
                strSql.AppendFormat(" WHERE {0} ", where);

                DataSet ds = Query(strSql.ToString());
                if (ds != null && ds.Tables != null)
                {
                    DataTable dt = ds.Tables[0];
                    // Only the first row is mapped, so any further matches are ignored. With no
                    // match, the method returns null.
                    if (dt.Rows != null && dt.Rows.Count > 0)
                    {
                        model = DataTableHelper.DataRowToModel<Model.WXSmallShopInfo>(dt.Rows[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return model;
        }

        /// <summary>
        /// 设置微信小店信息
        /// </summary>
        public bool SetWxSmallShopInfo(Guid manufacturersId, Guid affidataId, Model.CustomerData cuModel)
        {
            bool result;
            try
            {
                result = false;

                // An existing shop for this customer returns true straight away, and the power
                // check is skipped in that case.
                if (!Exists(string.Format("CustomerId = '{0}'", cuModel.Id)))
                {
                    // When NonStandardCheckPower reports true for this manufacturer, no shop is
                    // created and the method returns false.
                    if (new AccountDal().NonStandardCheckPower(manufacturersId, 912))
                    {
                        return false;
                    }

                    // The new shop's ManufacturersId is the customer's ParentId, not the
                    // manufacturersId argument, which only feeds the power check. The coordinates
                    // start as the text "0", and the distance queries in WXSmallShopVisitRecentDal
                    // cast that text to float.
                    Model.WXSmallShopInfo shopmodel = new Model.WXSmallShopInfo()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = cuModel.ParentId,
                        CustomerId = cuModel.Id,
                        ShopName = cuModel.CustomerName + "的店",
                        ShopAddress = string.Empty,
                        Longitude = "0",
                        Latitude = "0",
                        Phone = cuModel.LinkmanPhone,
                        Linkman = cuModel.CustomerName,
                        CreateTime = DateTime.Now
                    };

                    // The result is whatever Add reports for the insert.
                    result = Add(shopmodel);
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 获取微信小店信息视图表列表
        /// </summary>
        public DataTable GetListView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition is passed through whereSQLFilterKeyWord before paging.
                // GetListByPager then reads all columns of View_WXSmallShopInfo and fills Counts.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_WXSmallShopInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取微信小店信息视图表列表(不分页)
        /// </summary>
        public DataTable GetListView(string strWhere, string orderBy)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select * ");
                strSql.Append(" FROM View_WXSmallShopInfo ");
                // A null orderBy makes Trim throw. The catch turns that into a null result. An
                // empty condition or empty order simply drops its clause.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by  " + orderBy);
                }

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取全部报表数据
        /// </summary>
        public DataTable GetWXSmallShopInfoPage(Guid manufacturersId, Guid quarazoDataId,Guid StaffId, string wheres, string orderby, int pageSize, int pageIndex, out int count)
        {
            try
            {
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                count = 0;
                // The ids are sent as strings. Page size and page index are int values placed in
                // VarChar parameters. The procedure binds all of them by name.
                SqlParameter[] parameters = {
                    new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                    new SqlParameter("@StaffId",SqlDbType.VarChar,100),
                    new SqlParameter("@Wheres",SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderBys",SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                    new SqlParameter("@Counts",SqlDbType.Int)
                    };

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = StaffId.ToString();
                parameters[3].Value = wheres;
                parameters[4].Value = orderby;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                // Only @Counts is an output parameter. The count reaches the caller through
                // RunProcedure's out argument, and a failure leaves it at 0 through the catch.
                parameters[7].Direction = System.Data.ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_View_WXSmallShopInfo", parameters, "ds", out count);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                count = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取全部申请报表数据
        /// </summary>
        public DataTable GetWXSmallShopInfoApplyPage(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, string orderby, int pageSize, int pageIndex, out int count)
        {
            try
            {
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                count = 0;
                SqlParameter[] parameters = {
                    new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                    new SqlParameter("@StaffId",SqlDbType.VarChar,100),
                    new SqlParameter("@Wheres",SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderBys",SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                    new SqlParameter("@Counts",SqlDbType.Int)
                    };

                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                parameters[2].Value = StaffId.ToString();
                parameters[3].Value = wheres;
                parameters[4].Value = orderby;
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                parameters[7].Direction = System.Data.ParameterDirection.Output;
                // Same parameter set and flow as GetWXSmallShopInfoPage. Only the stored procedure
                // name differs.
                DataSet ds = RunProcedure("Proc_View_WXSmallShopInfoApply", parameters, "ds", out count);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                count = 0;
                return null;
            }
        }
    }
}
