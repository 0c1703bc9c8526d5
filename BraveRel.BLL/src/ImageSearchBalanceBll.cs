/*
 * Checks and decrements a manufacturer's remaining image-search quota, which is held in that
 * manufacturer's released ImageSearchBalance row. When the quota has run out, it texts the
 * manufacturer's admin phone, throttled by the SMS send log.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class ImageSearchBalanceBll:ImageSearchBalance
    {
        /// <summary>
        /// 剩余条数是否可用
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="aid">供货商或经销商Id</param>
        /// <returns></returns>
        public bool IsRemaining(Guid mid,Guid aid)
        {
            // Only the balance row with Release=1 is considered; if there is no such row, the
            // result is no quota and no reminder.
            BraveRel.Model.ImageSearchBalance model = GetModel(string.Format("[ManufacturersId]='{0}' AND [Release]=1", mid));
            if (model==null)
            {
                return false;
            }
            #region 次数耗尽时，给管理员发送短信提醒
            // Example: with SurplusQty 0, a reminder is sent unless the newest SMS log entry with
            // this action code is less than a day old, so repeated checks send a text at most
            // about once a day.
            if (model.SurplusQty < 1)
            {
                AccountBll accountBll = new AccountBll();
                LoginData adminLoginData = accountBll.GetManufacturerInfo(mid);
                var logBll = new SMSLogBll(adminLoginData.DBName);
                //检查短信发送日志，如果1天内未发送过短信提醒，则继续提醒
                var sendlog = logBll.GetModel(string.Format("ActionCode='{0}' AND ManufacturersId='{1}' Order by SendTime desc ", "SMSToImageSearchNumber", mid));
                if (sendlog==null || sendlog.SendTime < DateTime.Now.AddDays(-1))
                {
                    SMSBll smsBll = new SMSBll(adminLoginData.DBName);
                    // A failed send is only logged; the method still goes on to return the quota
                    // result.
                    var res = smsBll.SendSMS(mid, mid, "SMSToImageSearchNumber", adminLoginData.Phone, "", "搜图功能使用次数已耗尽，请及时充值。");
                    if (!res.Result)
                    {
                        ExceptionHandler.HandleException(string.Format("搜图次数耗尽短信发送失败，厂家Id：{0}", mid));
                    }
                }
            }
            #endregion
            // Returns false when the count is 0 or negative, whether or not a reminder went out.
            return model.SurplusQty>0;
        }

        /// <summary>
        /// 扣除搜图次数
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="aid">供货商或经销商Id</param>
        public void DeductingPrintNumber(Guid mid, Guid aid)
        {
            // Errors are logged and swallowed, and the void return gives callers no sign that the
            // deduction did not happen.
            try
            {
                var model = GetModel(string.Format("[ManufacturersId]='{0}' AND [Release]=1",mid));
                if (model == null)
                {
                    ExceptionHandler.HandleException(string.Format("搜图次数扣减失败，厂家搜图信息不存在，厂家Id：{0}",mid));
                    return;
                }
                // The count is read, decremented in memory and written back; nothing here stops it
                // from going below zero.
                model.SurplusQty -= 1;//搜图次数扣减
                if (!Update(model))
                {
                    ExceptionHandler.HandleException(string.Format("搜图次数扣减失败，数据库操作失败，厂家Id：{0}",mid));
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex,string.Format("搜图次数扣减异常，厂家Id：{0}", mid));
            }
        }
    }
}
