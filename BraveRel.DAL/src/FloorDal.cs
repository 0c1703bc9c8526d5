/*
 * Reads decoration floor data and rewrites the store-template settings of floors. Detail data
 * comes from either a draft or a live stored procedure, and image data comes from SQL that joins
 * FloorDetail to Floor. UpdateAgencyShopTemplate sets a new template on the ApplyTo 1, FloorClass
 * 7 rows of every manufacturer except the given one, in both FloorDraft and Floor. It then inserts
 * a FloorClass 7 row for manufacturers that have none, all in one transaction. The read methods
 * return null on failure, and GetFloorDetailListByItemId also returns null when nothing matches.
 */
using System;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 装修商品信息数据表操作
    /// </summary>
    public class FloorDal : Floor
    {
        string _dbName = "";

        /// <summary>
        /// Assigned a new FloorDal on the same key at the start of UpdateAgencyShopTemplate.
        /// </summary>
        private FloorDal FloorDraftDal;

        public FloorDal()
        {
            _dbName = "";
        }

        public FloorDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取装修商品详情数据
        /// </summary>
        /// <param name="flag">0:获取全部装修数据.1:获取PC端装修不包括 商品搜索栏和自定义模块数据 .2:获取只用于手机端装修搜索栏数据.3:获取只用于手机端自定义模块</param>
        /// <param name="isDraft">是否获取草稿数据(用于预览)</param>
        public DataTable GetFloorDetailDataList(Guid manufacturersId, Guid affidataId, Guid customerId, bool isAgency, int applyTo, long floorId, int type, int flag,bool isDraft, int PresellSeachFlag)
        {
            try
            {
                DataSet ds = null;
                // Nine parameters are built, but @PresellSeachFlag goes only to the live
                // procedure.
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
					new SqlParameter("@AffidataId",SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                    new SqlParameter("@IsAgency",SqlDbType.Bit,2),
                    new SqlParameter("@ApplyTo",SqlDbType.Int,2),
                    new SqlParameter("@FloorId",SqlDbType.BigInt,20),
                    new SqlParameter("@Type",SqlDbType.Int,2),
                    new SqlParameter("@Flag",SqlDbType.Int,2),
                    new SqlParameter("@PresellSeachFlag",SqlDbType.Int,2)
                };
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = affidataId.ToString();
                parameters[2].Value = customerId.ToString();
                parameters[3].Value = isAgency;
                parameters[4].Value = applyTo;
                parameters[5].Value = floorId;
                parameters[6].Value = type;
                parameters[7].Value = flag;
                parameters[8].Value = PresellSeachFlag;

                if (isDraft)
                {
                    // The draft procedure receives the same parameters minus @PresellSeachFlag,
                    // filtered out by name, so it gets eight.
                    ds = RunProcedureOutDataSet("Proc_GetFloorDraft", parameters.Where(t => t.ParameterName != "@PresellSeachFlag").ToArray());
                }
                else
                {
                    ds = RunProcedureOutDataSet("Proc_GetFloor", parameters);
                }
                // Returns the first result table, or null when the procedure returns no tables.
                if (ds != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }



        /// <summary>
        /// 获取首页实时编辑图片地址
        /// </summary>
        public DataTable GetFloorDetailImgList(Guid affidataId, int applyTo, int floorClass)
        {
            try
            {
                // affidataId is matched against Floor.ManufacturersId. Because the where clause
                // tests Floor columns, the left join keeps only details whose floor exists.
                string strSql = string.Format(@"select Floor.Id as FloorId,Floor.ManufacturersId,Floor.FloorClass,
  FloorDetail.Id as FloorDetailId, FloorDetail.ImgUrl as ImgName 
  from FloorDetail 
  left join Floor on Floor.Id = FloorDetail.FloorId 
  where 1 = 1 
  and Floor.ManufacturersId = '{0}' 
  and Floor.ApplyTo = {1} 
  and Floor.FloorClass = {2} ", affidataId, applyTo, floorClass);
                // Takes the first table directly; any exception yields null.
                return Query(strSql.ToString()).Tables[0];

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 装修店铺模板
        /// </summary>
        /// <param name="MID">供应商ID</param>
        /// <param name="updateTemplateId">需要更新的模板ID</param>
        public bool UpdateAgencyShopTemplate(Guid MID, int updateTemplateId)
        {
            FloorDraftDal = new FloorDal(_dbName);
            bool result = false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Both branches run one batch of two UPDATEs, FloorDraft first and then
                        // Floor, on the ApplyTo 1, FloorClass 7 rows of every manufacturer other
                        // than MID.
                        if (updateTemplateId == 17)
                        {
                            //需要更新的模板ID为17时，同时设置SortNumber = -2
                            string updateShopTemplateSql = string.Format(@"
                            UPDATE [dbo].[FloorDraft] SET TemplateId = '{1}',SortNumber=-2 WHERE ManufacturersId <> '{0}' AND ApplyTo=1 and FloorClass = 7
                            UPDATE [dbo].[Floor] SET TemplateId = '{1}',SortNumber=-2 WHERE ManufacturersId <> '{0}' AND ApplyTo=1 and FloorClass = 7", MID, updateTemplateId);

                            ExecuteSqlTran(trans, updateShopTemplateSql);
                        }
                        else
                        {
                            //需更新的模板ID不为17时，直接改变模板ID
                            string updateShopTemplateSql = string.Format(@"
                            UPDATE [dbo].[FloorDraft] SET TemplateId = '{1}' WHERE ManufacturersId <> '{0}' AND ApplyTo=1 and FloorClass = 7
                            UPDATE [dbo].[Floor] SET TemplateId = '{1}' WHERE ManufacturersId <> '{0}' AND ApplyTo=1 and FloorClass = 7", MID, updateTemplateId);

                            ExecuteSqlTran(trans, updateShopTemplateSql);
                        }

                        // 为尚无店铺信息模块的供应商插入模板
                        string insertShopTemplateSqlFormat = @"INSERT INTO {2} 
	(Id, ManufacturersId, [FloorClass],[FloorName],[IsShowFloorName],[Alignment],[IsShowFloor],[TemplateId],[ImgUrl],[LinkUrl],[ApplyTo],[SortNumber],[CreateTime],[DisplayNum],[Type],[ParameterFloorId],[IsSameManuShopTemplate])
SELECT CONVERT(bigint, CONVERT(varbinary, CAST(N'0x' + replace(newid(),'-','') AS char),1)) as Id,
	C.ManufacturersId,7,'店铺信息',0,'M',1,'{1}','','',1,-2,GETDATE(),0,0,0,0
FROM(
	SELECT B.ManufacturersId, LEFT(FloorClassStr,LEN(FloorClassStr)-1) FloorClassStr
	FROM ( 
		 SELECT ManufacturersId, (SELECT CAST(FloorClass as varchar)+',' FROM {2} WHERE ManufacturersId=A.ManufacturersId  FOR XML PATH('')) AS FloorClassStr 
		 FROM {2} A  
		 WHERE ManufacturersId <> '{0}' AND ApplyTo = 1
		 GROUP BY ManufacturersId 
	) B
	WHERE FloorClassStr not like '%7%'
) C";
                        // {2} is the table name, so one template serves both tables. For each
                        // manufacturer other than MID that has ApplyTo 1 rows, FOR XML PATH joins
                        // its FloorClass values from rows of any ApplyTo into a string such as
                        // "1,3,5,". LEFT trims the trailing comma, and when the result does not
                        // contain 7 a "店铺信息" row is inserted with FloorClass 7, the new
                        // TemplateId, ApplyTo 1 and SortNumber -2. Its bigint Id is converted from
                        // a NEWID value.
                        string insertShopTemplateSql = string.Format(insertShopTemplateSqlFormat, MID, updateTemplateId, "[dbo].[FloorDraft]");

                        ExecuteSqlTran(trans, insertShopTemplateSql);

                        // Same insert against Floor; running it after the updates means the new
                        // rows already carry the new template.
                        insertShopTemplateSql = string.Format(insertShopTemplateSqlFormat, MID, updateTemplateId, "[dbo].[Floor]");

                        ExecuteSqlTran(trans, insertShopTemplateSql);

                        // Updates and inserts on both tables become visible together.
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure rolls back every statement and returns false.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return result;
                    }
                    finally
                    {
                        // Closes the connection after either a commit or a rollback.
                        conn.Close();
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// 通过where条件获取装修图片地址以及对应的banner集合
        /// </summary>
        public DataTable GetFloorDetailListByItemId(string where)
        {
            try
            {
                // A non-empty where is appended as given after "where"; an empty one returns every
                // FloorDetail row that has a matching Floor through the inner join.
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select FloorDetail.FloorId,FloorDetail.ItemId, FloorDetail.ImgUrl, Floor.FloorClass, Floor.ManufacturersId, Floor.FloorName, Floor.ApplyTo ");
                strSql.Append(" from FloorDetail ");
                strSql.Append(" INNER JOIN Floor on Floor.Id = FloorDetail.FloorId ");
                if (!string.IsNullOrEmpty(where))
                {
                    strSql.AppendFormat(" where {0}", where);
                }
                DataTable dt = Query(strSql.ToString()).Tables[0];
                // Zero rows return null, the same as a failure, so callers cannot tell an empty
                // result from an error.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
    }
}
