/*
 * Reads shops a WeChat user has visited, a single shop by id, and the earliest visit record that
 * matches a condition. The two shop queries add a Distance column in kilometres, computed in SQL
 * from the caller's coordinates. The formula uses an Earth radius of 6378: the longitude
 * difference is scaled by the cosine of the mean latitude, both degree differences are converted
 * to kilometres, and the two legs are combined with Pythagoras. GetList and
 * GetFirstShopVisitRecord catch exceptions and return null. GetViewList lets them reach the
 * caller.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.DAL
{
    /// <summary>
    /// 微信最近访问的小店列表
    /// </summary>
    public class WXSmallShopVisitRecentDal : WXSmallShopVisitRecent
    {
        /// <summary>
        /// Holds the key given to the dbkey constructor, or an empty string otherwise.
        /// </summary>
        private string _dbName;
        public WXSmallShopVisitRecentDal()
        {
            _dbName = "";
        }
        public WXSmallShopVisitRecentDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取微信小店访问记录
        /// </summary>
        public virtual DataTable GetList(string quarazoId, string wxOpenId, float longitude, float latitude)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                longitude = longitude == 0 ? 0 : longitude;
                latitude = latitude == 0 ? 0 : latitude;

                // Worked example: a caller at longitude 116.0, latitude 40.0 and a shop at 116.1,
                // 40.0. The east-west leg is 0.1·π·6378/180·cos 40° ≈ 11.13·0.766 ≈ 8.53. The
                // north-south leg is 0. So Distance ≈ 8.53 km. A caller at 0,0 gets distances from
                // that point.
                var distanceSql = string.Format(",SQRT(( (({0}-CAST(WXSmallShopInfo.longitude as float))*PI()*6378*cos((({1}+CAST(WXSmallShopInfo.latitude as float))/2)*PI()/180)/180) * (({0}-CAST(WXSmallShopInfo.longitude as float))*PI()*6378*cos ((({1}+CAST(WXSmallShopInfo.latitude as float))/2)*PI()/180)/180)) \r\n                                    + ( (({1}-CAST(WXSmallShopInfo.latitude as float))*PI()*6378/180) * (({1}-CAST(WXSmallShopInfo.latitude as float))*PI()*6378/180) ) ) as Distance", longitude, latitude);

                // {1} is the open id with single quotes doubled, and {2} is the Distance column. A
                // visit must match both the shop id and the shop's CustomerId. A shop is kept only
                // if it is its own manufacturer or its customer exists in CustomerData. ComPanyId
                // is null when no CompanyData row matches.
                sb.AppendFormat(@"SELECT   dbo.WXSmallShopInfo.Id, dbo.WXSmallShopInfo.ManufacturersId, dbo.WXSmallShopInfo.CustomerId,dbo.WXSmallShopInfo.ShopName, 
                dbo.WXSmallShopInfo.ShopAddress, dbo.WXSmallShopInfo.Longitude,dbo.WXSmallShopInfo.Latitude, dbo.WXSmallShopInfo.BusinessHours, dbo.WXSmallShopInfo.Phone,
                ISNULL(dbo.WXSmallShopInfo.Linkman,'') Linkman, ISNULL(dbo.WXSmallShopInfo.Other,'') Other, dbo.WXSmallShopInfo.Description,dbo.WXSmallShopInfo.SortNumber, dbo.WXSmallShopInfo.CreateTime,AppLogoImg,CompanyData.Id ComPanyId {2} 
                FROM WXSmallShopInfo 
                INNER JOIN WXSmallShopVisitRecent ON ShopId=WXSmallShopInfo.Id and WXSmallShopVisitRecent.ManufacturersId = WXSmallShopInfo.CustomerId
                LEFT JOIN CompanyData ON CompanyData.ManufacturersId=WXSmallShopInfo.CustomerId
                WHERE WXSmallShopVisitRecent.WxOpenId='{1}' 
                AND (WXSmallShopInfo.CustomerId = WXSmallShopInfo.ManufacturersId OR Exists(select 1 from CustomerData where Id = WXSmallShopInfo.CustomerId))", quarazoId, (wxOpenId ?? "").Replace("'", "''"), distanceSql);

                return Query(sb.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the same columns and Distance for one shop picked by its numeric id. There is no
        /// try/catch here, so database errors propagate to the caller.
        /// </summary>
        public DataTable GetViewList(Int64 shopId,float longitude,float latitude)
        {
            StringBuilder sb = new StringBuilder();
            longitude = longitude == 0 ? 0 : longitude;
            latitude = latitude == 0 ? 0 : latitude;

            var distanceSql = string.Format(@",SQRT(( (({0}-CAST(WXSmallShopInfo.longitude as float))*PI()*6378*cos((({1}+CAST(WXSmallShopInfo.latitude as float))/2)*PI()/180)/180) * (({0}-CAST(WXSmallShopInfo.longitude as float))*PI()*6378*cos ((({1}+CAST(WXSmallShopInfo.latitude as float))/2)*PI()/180)/180)) 
                                    + ( (({1}-CAST(WXSmallShopInfo.latitude as float))*PI()*6378/180) * (({1}-CAST(WXSmallShopInfo.latitude as float))*PI()*6378/180) ) ) as Distance", longitude, latitude);

            sb.AppendFormat(@"SELECT   dbo.WXSmallShopInfo.Id, dbo.WXSmallShopInfo.ManufacturersId, dbo.WXSmallShopInfo.CustomerId,dbo.WXSmallShopInfo.ShopName, 
                dbo.WXSmallShopInfo.ShopAddress, dbo.WXSmallShopInfo.Longitude,dbo.WXSmallShopInfo.Latitude, dbo.WXSmallShopInfo.BusinessHours, dbo.WXSmallShopInfo.Phone,
                ISNULL(dbo.WXSmallShopInfo.Linkman,'') Linkman, ISNULL(dbo.WXSmallShopInfo.Other,'') Other, dbo.WXSmallShopInfo.Description,dbo.WXSmallShopInfo.SortNumber, dbo.WXSmallShopInfo.CreateTime,AppLogoImg,CompanyData.Id ComPanyId {1} 
                FROM WXSmallShopInfo
                LEFT JOIN CompanyData ON CompanyData.ManufacturersId=WXSmallShopInfo.CustomerId
                WHERE WXSmallShopInfo.Id='{0}'", shopId, distanceSql);

            return Query(sb.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取首次访问记录
        /// </summary>
        public DataTable GetFirstShopVisitRecord(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // row_number over CreateTime, combined with TOP 1 ordered by rn, yields the
                // earliest-created visit that matches the condition.
                strSql.Append(" select Top 1 WXSmallShopVisitRecent.*, row_number()over(order by [CreateTime]) rn ");
                strSql.Append(" from [dbo].[WXSmallShopVisitRecent] ");
                if (!string.IsNullOrEmpty(where))
                {
                    // The condition is inserted verbatim and must not repeat the WHERE keyword. A
                    // null or empty value returns the earliest visit overall.
                    strSql.AppendFormat("where {0}", where);
                }
                strSql.Append(" order by rn ");
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }

}
