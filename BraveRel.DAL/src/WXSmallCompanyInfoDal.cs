/*
 * Saves, deletes and checks mini program company records, and keeps their attachments in step
 * through a second data object. Save and Delete each open their own connection and transaction and
 * pass that transaction to the base-class row methods and to the attachment methods. They commit
 * only after every write succeeds, so a record and its attachments change together or not at all.
 * On an exception they hand it to ExceptionHandler, roll back and return false rather than
 * throwing. AdvCheck only reads, counting a manufacturer's records of the Authenticate type.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 小程序之公司信息
    /// </summary>
    public class WXSmallCompanyInfoDal : WXSmallCompanyInfo
    {

        /// <summary>
        /// Attachment data object; the dbkey constructor gives it the same dbkey as this object.
        /// </summary>
        WXSmallAttachment attachmentDal;

        public WXSmallCompanyInfoDal()
        {
            attachmentDal = new WXSmallAttachment();
        }

        public WXSmallCompanyInfoDal(string dbkey)
            : base(dbkey)
        {
            attachmentDal = new WXSmallAttachment(dbkey);
        }


        /// <summary>
        /// 保存小程序,isUpdate为true时，更新小程序 否则为新增
        /// </summary>
        public bool Save(Model.WXSmallCompanyInfo infoItem, List<Model.WXSmallAttachment> attachmentList, bool isUpdate)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // An update whose Id Exists does not find returns false before anything is
                        // written.
                        if (isUpdate && !Exists(infoItem.Id))
                        {
                            return false;
                        }
                        if (isUpdate)
                        {
                            Update(infoItem, tran);
                            // Each attachment whose Id already exists is updated and any other is
                            // inserted; attachments that are not in the list are left as they are.
                            for (int i = 0; i < attachmentList.Count(); i++)
                            {
                                if (attachmentDal.Exists(  attachmentList[i].Id))
                                {
                                    attachmentDal.Update(attachmentList[i], tran);
                                }
                                else
                                {
                                    attachmentDal.Add(attachmentList[i], tran);
                                }
                            }
                        }
                        else
                        {
                            // Insert mode adds the record and every attachment with no existence
                            // checks.
                            Add(infoItem, tran);
                            for (int i = 0; i < attachmentList.Count(); i++)
                            {
                                attachmentDal.Add(attachmentList[i], tran);
                            }
                        }
                        // The commit is reached only after all writes succeed, so result becomes
                        // true only here.
                        tran.Commit();
                        result = true;
                    }
                    catch (System.Exception ex)
                    {
                        // Any failing write lands here, and the rollback undoes the earlier writes
                        // in this transaction.
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }

                conn.Close();
            }
            return result;

        }


        /// <summary>
        /// 根据小程序Id和厂商,删除小程序
        /// </summary>
        public bool Delete(long wXSmallCompanyInfoId, System.Guid manuId)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The record must match both the Id and the manufacturer, so a
                        // manufacturer cannot delete another manufacturer's record.
                        string cSql = "SELECT COUNT(0) FROM WXSmallCompanyInfo WHERE [Id]=@Id AND [ManufacturersId]=@ManufacturersId";
                        // A count of 0, from a wrong manufacturer or a missing Id, rolls back and
                        // returns false with nothing deleted.
                        if (int.Parse(QueryTran(cSql, tran, new SqlParameter("@Id", wXSmallCompanyInfoId), new SqlParameter("@ManufacturersId", manuId)).Tables[0].Rows[0][0].ToString()) == 0)
                        {
                            tran.Rollback();
                            return false;
                        }
                        // The record and its attachments, matched by ItemId and ManufacturersId,
                        // are removed in one transaction.
                        Delete(wXSmallCompanyInfoId, tran);
                        attachmentDal.DeleteByWhere(string.Format("[ItemId]={0} AND [ManufacturersId]='{1}'", wXSmallCompanyInfoId, manuId), tran);
                        tran.Commit();
                        result = true;
                    }
                    catch (System.Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 查看一个厂商是否没有认证类型的小程序
        /// </summary>
        public bool AdvCheck(System.Guid manuId)
        {
            // Type is compared with the integer value of WXSamllTypeEnum.Authenticate.
            string cSql = string.Format("SELECT COUNT(0) FROM WXSmallCompanyInfo WHERE [Type]={0} AND [ManufacturersId]='{1}'", (int)WXSamllTypeEnum.Authenticate, manuId);
            int count = int.Parse(Query(cSql).Tables[0].Rows[0][0].ToString());
            // Returns true only when the manufacturer has no such record; a count of 1 gives
            // false.
            if (count != 0)
            {
                return false;
            }
            return true;
        }

    }
}
