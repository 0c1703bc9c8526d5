/*
 * Lists shops from WXSmallShopInfo around a location, nearest first when coordinates are known.
 * Both list methods assemble one SQL string, quote text values through SqlSafe, run it with the
 * base Query and return the first table, logging any exception and returning null. Distance is a
 * flat-earth approximation in kilometres computed inside SQL. A zero longitude or latitude turns
 * this off, and every row then reports a Distance of 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ShopAddressDal : ShopAddress
    {
        private string _dbName;

        public ShopAddressDal() : base() { _dbName = ""; }
        public ShopAddressDal(string dbName) : base(dbName) { _dbName = dbName; }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null is returned
        /// as null, which string.Format then renders as empty.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 拉取附近Top
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="longitude">经度</param>
        /// <param name="latitude">纬度</param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        public DataTable GetList(string manufacturersId, string customerId, float longitude, float latitude, int topShop)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // A zero in either coordinate is treated as no location: the query lists up to
                // topShop shops with Distance 0 and no ORDER BY.
                if (longitude == 0 || latitude == 0)
                {
                    strSql.Append(string.Format(" select top {0}  0 as Distance,Phone,ISNULL(Linkman,'') Linkman, ShopName,ShopAddress as Address,Longitude,Latitude,convert(varchar,WXSmallShopInfo.Id) as ShopId,CustomerId,'' LogoImgName from WXSmallShopInfo ", topShop));

                    // A customer Id narrows the list to that customer's shops; otherwise all shops
                    // of the manufacturer are listed.
                    if (!string.IsNullOrEmpty(customerId))
                    {
                        strSql.Append(string.Format(@" where  WXSmallShopInfo.CustomerId='{0}' ", SqlSafe(customerId)));
                    }
                    else
                    {
                        strSql.Append(string.Format(@" where WXSmallShopInfo.ManufacturersId='{0}' ", SqlSafe(manufacturersId)));
                    }
                }
                else
                {
                    string SqlWhere = string.Format(" WXSmallShopInfo.ManufacturersId='{0}' ", SqlSafe(manufacturersId));
                    if (!string.IsNullOrEmpty(customerId))
                    {
                        SqlWhere = string.Format(" WXSmallShopInfo.CustomerId='{0}' ", SqlSafe(customerId));
                    }
                    strSql.Append(string.Format(" select top {0} CONVERT(decimal(13,2),shop.Distance) as Distance,shop.Phone,ISNULL(shop.Linkman,'') Linkman,shop.ShopName,shop.ShopAddress as Address,shop.Longitude,shop.Latitude,convert(varchar,WXSmallShopInfo.Id) as ShopId,WXSmallShopInfo.CustomerId,'' LogoImgName from ( ", topShop));
                    strSql.Append(@" select *,sqrt( ");
                    // Distance in km with an Earth radius of 6378: the east offset is
                    // Δlon·π·6378·cos(mean latitude)/180, the north offset is Δlat·π·6378/180, and
                    // Distance is the square root of the sum of their squares. For Δlat 0.01° at
                    // the same longitude this gives 0.01·111.32 ≈ 1.11 km.
                    strSql.Append(string.Format(@" ( (({0}-longitude)*PI()*6378*cos((({1}+latitude)/2)*PI()/180)/180) * (({2}-longitude)*PI()*6378*cos ((({3}+latitude)/2)*PI()/180)/180)) +",
                 longitude, latitude, longitude, latitude));
                    strSql.Append(string.Format(@" ( (({0}-latitude)*PI()*6378/180) * (({1}-latitude)*PI()*6378/180) ) ) as Distance from WXSmallShopInfo where {2} )" +
               " shop", latitude, latitude, SqlWhere));
                    // The computed rows are joined back to WXSmallShopInfo by Id and sorted
                    // ascending, so TOP keeps the nearest shops; the outer select rounds Distance
                    // to two decimals.
                    strSql.Append(" inner join WXSmallShopInfo on shop.Id=WXSmallShopInfo.Id " + "order by Distance ");
                }
                if (!string.IsNullOrEmpty(strSql.ToString()))
                {
                    return Query(strSql.ToString()).Tables[0];
                }
                else
                {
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
        /// 拉取附近Top
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="longitude">经度</param>
        /// <param name="latitude">纬度</param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        public DataTable GetListAll(string manufacturersId, string customerId, float longitude, float latitude, int topShop)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" select top {0} ", topShop);
                // ShopIndex ranks shops for the final sort: 1 when CustomerId equals
                // ManufacturersId and coordinates are set, 2 for such a shop whose coordinates are
                // both '0', and 3 and 4 for the same two cases on other customers' shops.
                strSql.Append(@" (Case When WXSmallShopInfo.CustomerId = WXSmallShopInfo.ManufacturersId
                                   Then(Case When WXSmallShopInfo.Longitude = '0' and WXSmallShopInfo.Latitude = '0'  Then 2 Else 1 End)
                                   Else(Case When WXSmallShopInfo.Longitude = '0' and WXSmallShopInfo.Latitude = '0'  Then 4 Else 3 End)
                               end) as ShopIndex,");
                // Without a location no WHERE is added, so all shops are ranked, Distance is 0 and
                // only ShopIndex orders them.
                if (longitude == 0 || latitude == 0)
                {
                    strSql.Append(@"  0 as Distance,Phone,Linkman, ShopName,ShopAddress as Address,Longitude,Latitude,convert(varchar,WXSmallShopInfo.Id) as ShopId from WXSmallShopInfo ");
                }
                else
                {
                    // With a location, shops that would rank 4 (other customers' shops without
                    // coordinates) are dropped, and so are shops whose customer has IsBan = 1 in
                    // CustomerData.
                    string SqlWhere = @" 1=1 
                    and not exists(select 1 from WXSmallShopInfo b where Id=a.Id and Longitude = '0' and Latitude = '0' and CustomerId <> ManufacturersId) 
                    and not exists(select 1 from CustomerData where IsBan = 1 and a.CustomerId=CustomerData.Id) ";
                    strSql.Append(@" CONVERT(decimal(13,2),shop.Distance) as Distance,shop.Phone,shop.Linkman,shop.ShopName,shop.ShopAddress as Address,shop.Longitude,shop.Latitude,convert(varchar,WXSmallShopInfo.Id) as ShopId from ( ");
                    strSql.Append(@" select *,sqrt( ");
                    strSql.Append(string.Format(@" ( (({0}-longitude)*PI()*6378*cos((({1}+latitude)/2)*PI()/180)/180) * (({2}-longitude)*PI()*6378*cos ((({3}+latitude)/2)*PI()/180)/180)) +",
                 longitude, latitude, longitude, latitude));
                    strSql.Append(string.Format(@" ( (({0}-latitude)*PI()*6378/180) * (({1}-latitude)*PI()*6378/180) ) ) as Distance from WXSmallShopInfo a where {2} )" +
               " shop", latitude, latitude, SqlWhere));
                    strSql.Append(@" inner join WXSmallShopInfo on shop.Id=WXSmallShopInfo.Id ");
                }
                // Sorting by ShopIndex first means a distant rank-1 shop still comes before a
                // nearby rank-3 shop.
                strSql.Append(" order by ShopIndex, Distance ");
                if (!string.IsNullOrEmpty(strSql.ToString()))
                {
                    return Query(strSql.ToString()).Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
