/*
 * Reads shop visit activity. Three stored procedures run through NewBaseDal.RunProcedure and
 * return DataSets: recent shop activity, paged history over a number of days, and paged history
 * for one visitor. Two inline COUNT queries return the visits to a shop within a day and the
 * distinct products a visitor recorded for a manufacturer. Errors go to ExceptionHandler; the
 * DataSet methods then return null with a count of 0, and the count methods return 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class VisitShopRecordDal : VisitShopRecord
    {
        /// <summary>
        /// 查询门店动态(最近5天)
        /// </summary>
        /// <param name="Day">天数</param>
        /// <param name="ManufacturersId">厂商id</param>
        /// <returns></returns>
        public DataSet GetShopBusiness(int Day, Guid ManufacturersId)
        {
            try
            {
                SqlParameter[] storedProcParameters = new SqlParameter[]{

                        new SqlParameter("@Day", SqlDbType.Int),              
                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100)

                    };
                storedProcParameters[0].Value = Day;
                // The Guid is sent as text because the procedure parameter is VarChar(100).
                storedProcParameters[1].Value = ManufacturersId.ToString();

                return NewBaseDal.RunProcedure("Proc_ShopBusiness", storedProcParameters, "ds", 5);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 查询门店动态历史
        /// </summary>
        /// <param name="Day">天数</param>
        /// <param name="ManufacturersId">厂商id</param>
        /// <param name="OrderBy">排序字段和方式</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">每一页的大小</param>
        /// <param name="Counts">总数</param>
        /// <returns></returns>
        public DataSet GetShopBusinessHistory(int Day, Guid ManufacturersId, string OrderBy, int PageIndex, int PageSize, out int Counts)
        {
            try
            {
                // Counts is preset because an out parameter must be assigned on every path; the
                // real total comes from the @Counts output parameter through RunProcedure.
                Counts = 0;
                SqlParameter[] storedProcParameters = new SqlParameter[]{

                        new SqlParameter("@Day", SqlDbType.Int),              
                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                        new SqlParameter("@OrderByFld", SqlDbType.VarChar,1000),  
                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                        new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                        new SqlParameter("@Counts",SqlDbType.Int)

                    };
                storedProcParameters[0].Value = Day;
                storedProcParameters[1].Value = ManufacturersId.ToString();
                storedProcParameters[2].Value = OrderBy;
                // The int page values go into VarChar parameters and are sent as text.
                storedProcParameters[3].Value = PageIndex;
                storedProcParameters[4].Value = PageSize;
                // @Counts is the only output parameter; the others are inputs.
                storedProcParameters[5].Direction = ParameterDirection.Output;

                return NewBaseDal.RunProcedure("Proc_ShopBusinessHistory", storedProcParameters, "ds", out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 查询门店动态历史(拜访称)
        /// </summary>
        /// <param name="VisitorId">拜访商Id</param>
        /// <param name="ManufacturersId">厂商id</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">每一页的大小</param>
        /// <param name="Counts">总数</param>
        /// <returns></returns>
        public DataSet GetShopBusinessVisitor(Guid VisitorId, Guid ManufacturersId, int PageIndex, int PageSize, out int Counts)
        {
            try
            {
                Counts = 0;
                SqlParameter[] storedProcParameters = new SqlParameter[]{

                        new SqlParameter("@VisitorId", SqlDbType.VarChar,100),              
                        new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                        new SqlParameter("@pageIndex", SqlDbType.VarChar, 50),
                        new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                        new SqlParameter("@Counts",SqlDbType.Int)

                    };
                // Both Guids are sent as text to match the VarChar(100) parameters.
                storedProcParameters[0].Value = VisitorId.ToString();
                storedProcParameters[1].Value = ManufacturersId.ToString();
                storedProcParameters[2].Value = PageIndex;
                storedProcParameters[3].Value = PageSize;
                storedProcParameters[4].Direction = ParameterDirection.Output;

                return NewBaseDal.RunProcedure("Proc_ShopBusinessVisitor", storedProcParameters, "ds", out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 查询门店拜访人数
        /// </summary>
        /// <param name="shopId">门店Id</param>
        /// <param name="visitDate">拜访时间</param>
        /// <returns></returns>
        public Int32 GetVisitShopCount(long shopId, DateTime visitDate)
        {
            Int32 result = 0;
            try
            {
                // The window runs from visitDate to the same time on the next day, and BETWEEN
                // includes both ends. If visitDate has a time of day, the window starts there, not
                // at midnight. Both DateTime values are written into the SQL as text in the
                // current culture's default format.
                string sql = string.Format("SELECT COUNT(1) FROM VisitShopRecord WHERE ShopId={0} AND CreateTime BETWEEN '{1}' AND '{2}'", 
                    shopId, visitDate, visitDate.AddDays(1));
                object countObj = NewBaseDal.GetSingle(sql);
                // A null scalar leaves the result at 0.
                if (countObj != null)
                {
                    result = Transform.TransInt32(countObj);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        /// <summary>
        /// 查询门店拜访商品数量
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="visitorId">门店Id</param>
        /// <returns></returns>
        public Int32 GetVisitSKUQty(Guid manufacturersId, Guid visitorId)
        {
            Int32 result = 0;
            try
            {
                // Counts the distinct products the visitor recorded for this manufacturer that
                // still exist in ProductData; the LEFT JOIN with "is not null" keeps only matched
                // products. Because of GROUP BY, no match gives no row rather than a 0 count, and
                // the null check below keeps the result at 0.
                string sql = string.Format(@"SELECT COUNT(DISTINCT ProductId) FROM VisitProductRecord
                                LEFT JOIN ProductData on ProductData.Id = ProductId
                                WHERE ProductData.id is not null AND ManufacturersId='{0}' AND VisitorId='{1}'
                                GROUP BY VisitorId,ManufacturersId", manufacturersId, visitorId);
                object countObj = NewBaseDal.GetSingle(sql);
                if (countObj != null)
                {
                    result = Transform.TransInt32(countObj);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
    }
}
