/*
 * Data access for notices in SysNotice. It deletes a notice together with its read records and
 * attachment rows in one transaction, and it counts notices and a user's reads. It also lists
 * notices paged, either from View_SysNotice or from a join that marks each notice read or unread
 * for one customer. Several methods splice caller-supplied SQL fragments straight into the query
 * text. Only GetListFromView(wheres, ...) first passes its filter through
 * SQLHelper.whereSQLFilterKeyWord.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using System.Data;
using System.Data.SqlClient;
using System.Collections;


namespace BraveRel.DAL
{
    public class SysNoticeDal : SysNotice
    {
        /// <summary>
        /// Kept so that the helper DALs built in DeleteWithSeries open the same database; it is
        /// empty when the parameterless constructor is used.
        /// </summary>
        string _dbName;
        AttachmentOtherData attachmentOtherDal;
        SysNoticeReadDal sysNoticeReadDal;

        public SysNoticeDal()
        {
            _dbName = "";
        }
        public SysNoticeDal(string dbName) : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 删除指定的sysNotice及其子记录
        /// </summary>
        /// <param name="sysNoticeId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool DeleteWithSeries(Guid sysNoticeId, Guid quarazoDataId)
        {
            // Both helpers are created anew on each call with _dbName, replacing any earlier
            // instances in the fields.
            sysNoticeReadDal = new SysNoticeReadDal(_dbName);
            attachmentOtherDal = new AttachmentOtherData(_dbName);
            bool flag = false;
            //事务处理
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // All three deletes share trans, so they either commit together or are rolled back
                // together on any exception. The deletes run in this order: the notice itself, its
                // SysNoticeRead rows, then attachment rows matched by quarazoDataId as
                // ManufacturersId, the notice id as ItemId and the Notice category.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        Delete(sysNoticeId, trans);
                        sysNoticeReadDal.DeleteByWhere(String.Format("[SysNoticeId]='{0}'", sysNoticeId), trans);
                        attachmentOtherDal.DeleteByWhere(String.Format("ManufacturersId='{0}' AND [ItemId]='{1}' AND [Category]={2}", quarazoDataId, sysNoticeId, (int)SynCateoryEnum.Notice), trans);
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        // Rolled back after logging; flag stays false, so callers see false for
                        // any failure.
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return flag;
        }
        /// <summary>
        /// 获取指定条件的SysNotice记录
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public int GetCount(string whereStr)
        {
            // WHERE is always emitted, so whereStr must be a non-empty SQL condition.
            string sql = String.Format(@"SELECT COUNT(0) FROM [SysNotice] WHERE {0}", whereStr);
            return Transform.TransInt32(GetSingle(sql).ToString());
        }

        /// <summary>
        /// 获取指定用户已阅读的SysNotice记录
        /// </summary>
        /// <param name="whereForSysNotice"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetReadCount(string whereForSysNotice, Guid userId)
        {
            // Counts only userId's read rows, limited to notices that match whereForSysNotice.
            string sql = String.Format(@"SELECT  COUNT(0) FROM [SysNoticeRead] WHERE [CustomerId]='{0}' AND [SysNoticeId] IN (SELECT [Id] FROM [SysNotice] WHERE {1})", userId, whereForSysNotice);
            return Transform.TransInt32(GetSingle(sql).ToString());
        }

        /// <summary>
        /// 获取系统公告
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListFromView(string wheres, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The filter is cleaned by whereSQLFilterKeyWord before paging; the customer
                // overload below skips this step.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);

                return base.GetListByPager("View_SysNotice", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获取系统公告(无敏感词过滤)
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListFromView(Guid customerId, string wheres, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                //先获取[CustomerId] 对应的公告是否被查看过
                string selCond = @"(select *,(CASE WHEN SNR.SNR_SysNoticeId is NULL THEN convert(bit,0) ELSE convert(bit,1) END) as IsRead from SysNotice ";
                // Builds a derived table t from every SysNotice row left-joined to this customer's
                // SysNoticeRead rows. IsRead is 1 when a read row exists and 0 otherwise. wheres
                // and orderBy apply to t, so they can refer to IsRead.
                selCond += @" left join ";
                selCond += @" (select SysNoticeId as SNR_SysNoticeId from SysNoticeRead where CustomerId = '{0}') as SNR ";
                selCond += @" on SysNotice.Id = SNR.SNR_SysNoticeId) t ";
                // {0} is the only placeholder and receives the customer Guid.
                selCond = String.Format(selCond, customerId);
                return base.GetListByPager(selCond, "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 查询出simple系统公告
        /// </summary>
        /// <param name="strWhere">查询条件，type=1 and affdataid==？and whatever</param>
        /// <param name="orderBy">列名 排序规则</param>
        /// <returns></returns>
        public IList<Model.SysNotice> GetSysSimpleList(string strWhere, string orderBy)
        {
            // Only Id and Title are selected, so only those columns come from the database. Both
            // the filter and the ordering are optional.
            string strSql = "select Id,Title from [SysNotice]";
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql += string.Format(" where {0}", strWhere);
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                strSql += string.Format(" order by {0}", orderBy);
            }
            return DataTableHelper.DataTableToList<Model.SysNotice>(Query(strSql).Tables[0]);
        }
    }
}
