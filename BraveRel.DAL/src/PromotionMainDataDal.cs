/*
 * Data access for promotion main records. It provides a transactional delete that also removes the
 * attachment rows whose ItemId is the record's id, a transactional update and a row count with an
 * optional caller-supplied filter. The database key given to the constructor is kept in _dbName
 * and handed to the attachment helper, so that helper is built against the same database key. Each
 * transactional method opens its own connection, commits on success, and on any exception rolls
 * back, logs through ExceptionHandler and returns false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// PromotionMainData数据访问类
    /// 包含扩展方法
    /// </summary>
    public class PromotionMainDataDal : PromotionMainData
    {
        /// <summary>
        /// 数据库实例对象，当做为租户时会用到
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Recreated on every DeleteWithSeries call, so no helper state carries over between calls.
        /// </summary>
        private AttachmentOtherData attachmentOtherDal;
        private PromotionDataDal promotionDal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PromotionMainDataDal()
        {
            _dbName = "";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbName">数据库的Key，用于指向指定数据库的连接对象</param>
        public PromotionMainDataDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 删除数据及扩展属性附件
        /// </summary>
        /// <param name="id">商品ID</param>
        /// <returns>成功返回true</returns>
        public bool DeleteWithSeries(Guid id)
        {
            attachmentOtherDal = new AttachmentOtherData(_dbName);
            bool success = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The main row and its attachments share trans. If deleting the
                        // attachments fails, the main row's delete is undone too.
                        Delete(id, trans);
                        // Attachments are matched by ItemId equal to the promotion's Guid, which
                        // is formatted into the condition text.
                        attachmentOtherDal.DeleteByWhere(string.Format("[ItemId]='{0}'", id), trans);
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return success;
        }

        /// <summary>
        /// 修改促销主数据
        /// </summary>
        /// <param name="item">促销主数据</param>
        /// <returns>成功返回true</returns>
        public bool UpdateWithPromotion(Model.PromotionMainData item)
        {
            promotionDal = new PromotionDataDal(_dbName);
            bool success = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Only the main record is written, under its own single-statement
                        // transaction.
                        Update(item, trans);
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return success;
        }

        #region 获得总记录数
        /// <summary>
        /// 获得总记录数
        /// </summary>
        public int GetPromotionMainCount(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(Id) ");
                strSql.Append(" FROM PromotionMainData ");
                // A blank or whitespace-only filter counts every row. A null filter throws on
                // Trim, which the catch below turns into 0. Any other filter is appended to the
                // SQL as raw text.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                DataTable dt = Query(strSql.ToString()).Tables[0];
                if (dt != null && dt.Rows != null)
                {
                    // count(Id) yields exactly one row, and its first cell is converted with
                    // TransInt32.
                    return dt.Rows[0][0].TransInt32();
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Errors are logged and reported as a count of zero, so callers cannot tell a
                // failure from an empty result.
                return 0;
            }
        }
        #endregion
    }
}
