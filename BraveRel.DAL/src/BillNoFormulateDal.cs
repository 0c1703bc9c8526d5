/*
 * Produces bill numbers for a QuarazoDataId and BillType and advances the stored counter behind
 * them. GetNoFunc first builds fallback numbers from a per-type prefix, the date and a random or
 * millisecond part. It replaces them with prefix, split, date and a zero-padded serial when a
 * released formula row with a serial type, digit count and prefix exists. UpdateSetting writes the
 * advanced SerialIndex and SerialDate back to that row. GetBillNoAndUpdate ties both together in a
 * caller's transaction: lock the row, read it, compute numbers from a clone, then advance the
 * stored counter by the count issued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using System.Text;
using BraveRel.Model.Enum;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 订单号公式表
    /// </summary>
    public class BillNoFormulateDal : BillNoFormulate
    {	

        public BillNoFormulateDal() { }
        string _dbName = "";
        public BillNoFormulateDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }

        /// <summary>
        /// 获取订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public string GetNoFunc(Guid quarazoDataId, BillType billType)
        {
            //延时300ms产生新的订单号
            Utility.SleepTime(300);
            // Asks for a single number and falls back to an empty string when the list is null or
            // empty.
            IList<string> noList = GetNoFunc(quarazoDataId, billType, 1);
            if (noList != null && noList.Count > 0)
            {
                return noList[0];
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 获取订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="billType"></param>
        /// <param name="noCount">订单数量</param>
        /// <returns></returns>
        public IList<string> GetNoFunc(Guid quarazoDataId, BillType billType, int noCount)
        {
            // GetModel never returns null here: with no matching row it returns a blank model,
            // whose field values then decide whether the formula branch runs.
            Model.BillNoFormulate item = GetModel(string.Format("[QuarazoDataId]='{0}' AND [BillType]={1}", quarazoDataId, (int)billType));
            return GetNoFunc(quarazoDataId, item, billType, noCount);
        }
        /// <summary>
        /// 获取订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="item"></param>
        /// <param name="billType"></param>
        /// <param name="noCount">订单数量</param>
        /// <returns></returns>
        public IList<string> GetNoFunc(Guid quarazoDataId, Model.BillNoFormulate item, BillType billType, int noCount)
        {
            IList<string> billNoList = new List<string>();
            // Any noCount of 1 or less, including 0 and negatives, yields exactly one number.
            int no = noCount <= 1 ? 1 : noCount;
            DateTime dateedit = DateTime.Now;
            // Starts as GUID text, which a type with no case below keeps for every entry; after
            // the loop it holds the last number built, which the catch reuses.
            string billNo = Guid.NewGuid().ToString();
            for (int i = 0; i < no; i++)
            {
                switch (billType)
                {
                    case BillType.询价单:
                        // Most types combine a two-letter prefix, today's yyyyMMdd and six
                        // characters from GenerateUniqueNumber(6), drawn anew for each number.
                        billNo = "DH-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.出库单:
                        billNo = "CK-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.入库单:
                        // 入库单 and 盘库单 use a millisecond timestamp instead. dateedit moves forward
                        // 1 ms per iteration so numbers within one call differ: a start at
                        // millisecond 500 with noCount 2 gives endings 501 and 502.
                        dateedit = dateedit.AddMilliseconds(1);
                        billNo = "RK-" + dateedit.ToString("yyyyMMdd-HHmmssfff");
                        break;
                    case BillType.配货单:
                        billNo = "ZF-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.盘库单:
                        dateedit = dateedit.AddMilliseconds(1);
                        billNo = "PK-" + dateedit.ToString("yyyyMMdd-HHmmssfff");
                        break;
                    case BillType.调拨单:
                        billNo = "DB-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.退货单:
                        billNo = "TH-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.采购单:
                        billNo = "PO-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.导入单:
                        billNo = "RP-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.寄售单:
                        billNo = "JS-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.存货单:
                        billNo = "HB-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.财务处置单:
                        billNo = "CZ-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    case BillType.结费单:
                        billNo = "JF-" + DateTime.Now.ToString("yyyyMMdd") + "-" + GetRandomId.GenerateUniqueNumber(6);
                        break;
                    default:
                        break;
                }
                billNoList.Add(billNo);
            }
            DateTime date_default = DateTime.MinValue, updateTime = DateTime.MinValue;
            try
            {
                // Without a formula row, or with one that is unreleased or lacks a serial type,
                // digit count or prefix, the fallback numbers stand.
                if (item == null)
                {
                    return billNoList;
                }
                if (!item.release || item.SerialType == 0 || item.SerialDigit == 0 || string.IsNullOrWhiteSpace(item.Prefix))
                {
                    return billNoList;
                }
                // From here the fallback list is discarded and every number follows the formula.
                billNoList = new List<string>();
                long index = 1;
                string dateIncrement = DateTime.Now.ToString("yyyyMMdd");
                // DateType chooses the date part: 1 gives yyyy, 2 yyyyMM, 4 yyMMdd, and 3 or any
                // other value keeps yyyyMMdd.
                switch (item.DateType)
                {
                    case 1:
                        dateIncrement = DateTime.Now.ToString("yyyy");
                        break;
                    case 2:
                        dateIncrement = DateTime.Now.ToString("yyyyMM");
                        break;
                    case 3:
                        dateIncrement = DateTime.Now.ToString("yyyyMMdd");
                        break;
                    case 4:
                        dateIncrement = DateTime.Now.ToString("yyMMdd");
                        break;
                    default:
                        break;
                }
                // SerialType sets the reset period: 3 yearly, 2 monthly, 1 daily. If SerialDate
                // moved forward one period still falls on or before the start of the current
                // period, the last number came from an earlier period and the counter restarts.
                // For a monthly counter last used in an earlier month, adding a month gives at
                // most this month's first day, so it resets; one used this month lands in next
                // month and does not. Other SerialType values never reset.
                switch (item.SerialType)
                {
                    case 3:
                        item.SerialDate = item.SerialDate.AddYears(1);
                        date_default = new DateTime(item.SerialDate.Year, 1, 1);
                        updateTime = new DateTime(DateTime.Now.Year, 1, 1);
                        if (date_default <= updateTime)
                        {
                            // A reset leaves SerialIndex at -1 when SerialInitValue is 0 and at 0
                            // otherwise, so after the increment below the period's first number is
                            // 0 or 1.
                            if (item.SerialInitValue == 0)
                            {
                                item.SerialIndex = -1;
                            }
                            else
                            {
                                item.SerialIndex = 0;
                            }
                        }
                        break;
                    case 2:
                        item.SerialDate = item.SerialDate.AddMonths(1);
                        date_default = new DateTime(item.SerialDate.Year, item.SerialDate.Month, 1);
                        updateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        if (date_default <= updateTime)
                        {
                            if (item.SerialInitValue == 0)
                            {
                                item.SerialIndex = -1;
                            }
                            else
                            {
                                item.SerialIndex = 0;
                            }
                        }
                        break;
                    case 1:
                        item.SerialDate = item.SerialDate.AddDays(1);
                        date_default = new DateTime(item.SerialDate.Year, item.SerialDate.Month, item.SerialDate.Day);
                        updateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        if (date_default <= updateTime)
                        {
                            if (item.SerialInitValue == 0)
                            {
                                item.SerialIndex = -1;
                            }
                            else
                            {
                                item.SerialIndex = 0;
                            }
                        }
                        break;
                }
                // item is changed in place (SerialIndex and SerialDate), which is why
                // GetBillNoAndUpdate passes a clone here.
                index = ++item.SerialIndex;
                // Example: Prefix "SO", Split "-", DateType 2, SerialDigit 4 and a stored
                // SerialIndex of 41 with no reset give "SO-" + yyyyMM + "-0042". PadLeft only
                // widens, so an index longer than SerialDigit stays whole.
                billNoList.Add(item.Prefix + item.Split + dateIncrement + item.Split + index.ToString().PadLeft(item.SerialDigit, '0'));
                if (no <= 1)
                {
                    return billNoList;
                }
                for (int i = 1; i < no; i++)
                {
                    // Later numbers count on from index without touching item.SerialIndex again,
                    // so item reflects only the first number of the batch.
                    index++;
                    billNoList.Add(item.Prefix + item.Split + dateIncrement + item.Split + index.ToString().PadLeft(item.SerialDigit, '0'));
                }
                return billNoList;
            }
            catch (Exception ex)
            {
                // On an error the message is logged and the last fallback number is added to
                // whatever list exists at that point.
                BraveRel.Comm.LogHelper.Write("生成单号异常 " + ex.Message);
                billNoList.Add(billNo);
                return billNoList;
            }

        }
        /// <summary>
        /// 更新订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public bool UpdateSetting(Guid quarazoDataId, BillType billType)
        {
            // Advances by one number and passes no transaction.
            return UpdateSetting(quarazoDataId, billType, null);
        }
        /// <summary>
        /// 更新订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="billType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool UpdateSetting(Guid quarazoDataId, BillType billType, SqlTransaction tran)
        {
            Model.BillNoFormulate item = GetModel(string.Format("[QuarazoDataId]='{0}' AND [BillType]={1}", quarazoDataId, (int)billType));
            return UpdateSetting(quarazoDataId, item, billType, 1,tran);
        }
        /// <summary>
        /// 更新订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="item"></param>
        /// <param name="billType"></param>
        /// <param name="noCount">订单数量</param>
        /// <returns></returns>
        public bool UpdateSetting(Guid quarazoDataId, Model.BillNoFormulate item, BillType billType, int noCount, SqlTransaction tran)
        {
            // A missing or unreleased row, or one without a serial type, is left untouched and
            // reported as false.
            if (item == null)
            {
                return false;
            }
            if (!item.release || item.SerialType == 0)
            {
                return false;
            }
            int no = noCount <= 1 ? 1 : noCount;
            for (int i = 0; i < no; i++)
            {
                // Each issued number advances SerialIndex by one and writes the row once.
                item.SerialIndex++;
                DateTime date_default = DateTime.MinValue;
                switch (item.SerialType)
                {
                    // The same period check as in GetNoFunc, but a reset stores SerialInitValue
                    // itself rather than -1 or 0.
                    case 3:
                        item.SerialDate = item.SerialDate.AddYears(1);
                        date_default = new DateTime(item.SerialDate.Year, 1, 1);
                        if (date_default <= new DateTime(DateTime.Now.Year, 1, 1))
                        {
                            item.SerialIndex = item.SerialInitValue;
                        }
                        break;
                    case 2:
                        item.SerialDate = item.SerialDate.AddMonths(1);
                        date_default = new DateTime(item.SerialDate.Year, item.SerialDate.Month, 1);
                        if (date_default <= new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1))
                        {
                            item.SerialIndex = item.SerialInitValue;
                        }
                        break;
                    case 1:
                        item.SerialDate = item.SerialDate.AddDays(1);
                        date_default = new DateTime(item.SerialDate.Year, item.SerialDate.Month, item.SerialDate.Day);
                        if (date_default <= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
                        {
                            item.SerialIndex = item.SerialInitValue;
                        }
                        break;
                }
                // SerialDate becomes the current time, so on later iterations of this loop the
                // moved-forward date lies past the current period's start and no further reset
                // happens.
                item.SerialDate = DateTime.Now;
                // The UPDATE targets the row matching QuarazoDataId and BillType within tran; the
                // first failure stops the loop with false, and earlier writes are left to whoever
                // owns the transaction.
                if (!Update(string.Format("[SerialIndex]={0},[SerialDate]='{1}'", item.SerialIndex, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), string.Format("[QuarazoDataId]='{0}' AND [BillType]={1}", quarazoDataId, (int)billType), tran))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 获取BillNoAndUpdate
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public string GetBillNoAndUpdate(Guid quarazoDataId, BillType billType, SqlTransaction tran)
        {
            // Asks for one number in tran and falls back to an empty string when the list is null
            // or empty.
            IList<string> noList = GetBillNoAndUpdate(quarazoDataId, billType, 1, tran);
            if (noList != null && noList.Count > 0)
            {
                return noList[0];
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 获取订单号
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="billType"></param>
        /// <param name="noCount">订单数量</param>
        /// <returns></returns>
        public IList<string> GetBillNoAndUpdate(Guid quarazoDataId, BillType billType, int noCount, SqlTransaction tran)
        {
            // Without a transaction, a stored formula row (Id > 0) yields an empty list, so
            // formula numbers are only issued inside a transaction; otherwise fallback numbers are
            // returned and nothing is written.
            if (tran == null)
            {
                Model.BillNoFormulate item1 = GetModel(string.Format("[QuarazoDataId]='{0}' AND [BillType]={1}", quarazoDataId, (int)billType));
                if (item1 != null && item1.Id > 0)
                {
                    return new List<string>();
                }

                return GetNoFunc(quarazoDataId, null, billType, noCount);
            }
            try
            {
                // Writing QuarazoDataId onto itself changes no value. Done in tran before the
                // read, it makes SQL Server hold a lock on the matching row until the transaction
                // ends, so concurrent callers read and advance the counter one at a time.
                Update(string.Format("[QuarazoDataId]='{0}'", quarazoDataId), string.Format("[QuarazoDataId]='{0}' AND [BillType]={1}", quarazoDataId, (int)billType), tran);
                Model.BillNoFormulate item = GetModel(string.Format("[QuarazoDataId]='{0}' AND [BillType]={1}", quarazoDataId, (int)billType), tran);
                // GetNoFunc moves SerialIndex and SerialDate on the object it gets; the clone
                // keeps item at the stored values, so UpdateSetting advances from them by the
                // number of bills issued.
                Model.BillNoFormulate citem = Utility.Clone<Model.BillNoFormulate>(item);
                IList<string> readNoList = GetNoFunc(quarazoDataId, citem, billType, noCount);
                if (item != null && item.release && item.SerialType != 0)
                {
                    // If writing the counter fails, no numbers are returned; the caller decides
                    // whether to roll back tran.
                    if (!UpdateSetting(quarazoDataId, item, billType, readNoList.Count, tran))
                    {
                        return new List<string>();
                    }
                }
                return readNoList;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString() + "订单号生成失败");
                // Failures return null, unlike the empty list on a failed update, so callers must
                // handle both.
                return null;
            }
        }

        /// <summary>
        /// 获取订单号
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public Model.BillNoFormulate GetModel(string where)
        {
            // Returns the first matching row, or a new blank model when none matches, so callers
            // tell a stored row by its Id, as GetBillNoAndUpdate does with Id > 0.
            IList<Model.BillNoFormulate> list = DataTableHelper.DataTableToList<Model.BillNoFormulate>(GetList(where));
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return new Model.BillNoFormulate();
        }

        /// <summary>
        /// Same as GetModel(where) but reads through tran, so it sees the row as that transaction
        /// has locked or changed it.
        /// </summary>
        public Model.BillNoFormulate GetModel(string where, SqlTransaction tran)
        {
            IList<Model.BillNoFormulate> list = DataTableHelper.DataTableToList<Model.BillNoFormulate>(GetList(where, tran));
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return new Model.BillNoFormulate();
        }
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM BillNoFormulate ");
                // strWhere must not be null; Trim would throw, and the catch turns that into a
                // null table.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // QueryTran runs the select within tran.
                return this.QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
