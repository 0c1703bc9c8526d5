/*
 * Reads and recalculates the whole-house prices stored per set, level and product. The list
 * overload compares new level prices with old ones. For each entry that is new or whose OrderPrice
 * changed, it calls the single overload, which runs Proc_LevelPrice_Update_WholeHouse inside the
 * caller's transaction when one is given. Failures come back as false rather than exceptions,
 * leaving commit or rollback to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using System.Data;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class WholeHouseProductDal : WholeHouseProduct
    {
        private string _dbName;

        public WholeHouseProductDal() : base()
        {
            _dbName = "";
        }

        public WholeHouseProductDal(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取设置的全屋套系设置的产品尺寸价格
        /// </summary>
        /// <param name="wId"></param>
        /// <param name="levelId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        public DataTable GetWholeHouseSettingPrice(long wId, long levelId, string productIds)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select * from Product_level_wholehouse_mid ");
                strSql.AppendFormat(" where WId = {0} and levelId = {1} ", wId, levelId);
                if (!string.IsNullOrEmpty(productIds))
                {
                    List<string> ids = new List<string>();
                    // Each comma-separated piece is trimmed of spaces and single quotes and kept
                    // only if it parses as a long. For example, 1, '2',x becomes 1,2 and the
                    // clause ProductId in (1,2).
                    foreach (string id in productIds.Split(','))
                    {
                        long value;
                        if (long.TryParse(id.Trim().Trim('\''), out value))
                            ids.Add(value.ToString());
                    }
                    // If no piece parses, the list becomes NULL, and ProductId in (NULL) matches
                    // no row. An empty productIds adds no product filter at all.
                    strSql.AppendFormat(" and ProductId in ({0}) ", ids.Count > 0 ? string.Join(",", ids) : "NULL");
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 重新合成全屋产品价格
        /// </summary>
        /// <param name="manufacturersId">生产厂家ID</param>
        /// <param name="quarazoDataId"></param>
        /// <param name="productList"></param>
        /// <param name="list"></param>
        /// <param name="oldlist"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ResetWholeHouseSettingPrice(Guid manufacturersId, Guid quarazoDataId, IList<Model.ProductData> productList, IList<Model.Product_level_mid> list, IList<Model.Product_level_mid> oldlist, SqlTransaction tran)
        {

            // No products means nothing to recalculate, which counts as success.
            if (productList == null || productList.Count <= 0)
            {
                return true;
            }

            // Null lists are treated as empty, so a null new list recalculates nothing, and a null
            // old list makes every new entry count as changed.
            list = list ?? new List<Model.Product_level_mid>();
            oldlist = oldlist ?? new List<Model.Product_level_mid>();

            // GroupJoin plus SelectMany with DefaultIfEmpty acts as a left join on ProductId and
            // LevelId. Each new entry pairs with each old entry of the same key, or with null if
            // there is none. Old entries missing from the new list produce no pair.
            foreach (var item in list.GroupJoin(oldlist, levelmid => new { ProductId = levelmid.ProductId, LevelId = levelmid.LevelId }, oldlevelmid => new { ProductId = oldlevelmid.ProductId, LevelId = oldlevelmid.LevelId }, (levelmid, leftlevelmid) => new { levelmid, leftlevelmid }).SelectMany(a => a.leftlevelmid.DefaultIfEmpty(), (a, oldlevelmid) => new { a.levelmid, oldlevelmid }))
            {

                // For example, new (P1, L1, 100) against old (P1, L1, 100) is skipped, while new
                // (P1, L2, 120) with no old match is recalculated. The first failed recalculation
                // stops the loop with false.
                if (item.oldlevelmid == null || item.oldlevelmid == null || (item.levelmid.OrderPrice != item.oldlevelmid.OrderPrice))
                {

                    //更新某产品某等级的全屋定制成品价格
                    if (!this.ResetWholeHouseSettingPrice(quarazoDataId, item.levelmid.LevelId, item.levelmid.ProductId, tran))
                        return false;
                }

            }

            return true;
        }

        /// <summary>
        /// 重新合成全屋产品价格
        /// </summary>
        /// <param name="QuarazoDataId"></param>
        /// <param name="levelId"></param>
        /// <param name="productId"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool ResetWholeHouseSettingPrice(Guid QuarazoDataId, long levelId, long productId, SqlTransaction trans)
        {
            bool result = true;
            try
            {
                SqlParameter[] parms = {
				    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
				    new SqlParameter("@LevelId",SqlDbType.BigInt),
                    new SqlParameter("@ProductId",SqlDbType.BigInt)
				    };
                parms[0].Value = QuarazoDataId.ToString();
                parms[1].Value = levelId.ToString();
                parms[2].Value = productId.ToString();
                // With a transaction, the procedure runs as part of the caller's work and commits
                // or rolls back with it; with null, the overload without a transaction is used.
                if (trans != null)
                    RunProcedureOutDataSet(trans, "Proc_LevelPrice_Update_WholeHouse", parms);
                else
                    RunProcedureOutDataSet("Proc_LevelPrice_Update_WholeHouse", parms);
            }
            catch (Exception ex)
            {
                // The exception is handled here and turned into false, which the list overload
                // passes up without rolling back.
                result = false;
                //出现异常
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
    }
}
