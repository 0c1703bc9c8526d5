/*
 * Handles bank accounts: banning or unbanning an account, listing the accounts for a manufacturer,
 * and deleting an account only when no proceeds record refers to it. The work goes through a
 * BankAccountDataDal built with the database key. Delete also opens a ProceedsDataDal to check for
 * references before it removes anything.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 银行账号信息业务处理
    /// </summary>
    public class BankAccountDataBll : BankAccountData
    {
        private string _dbName;
        private BraveRel.DAL.BankAccountDataDal bankAccountDal;
        /// <summary>
        /// Created inside Delete on each call, so it stays null until Delete runs.
        /// </summary>
        private BraveRel.DAL.ProceedsDataDal proceedsDal;

        public BankAccountDataBll()
        {
            _dbName = "";
            bankAccountDal = new BraveRel.DAL.BankAccountDataDal();
        }

        public BankAccountDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            bankAccountDal = new BraveRel.DAL.BankAccountDataDal(dbName);
        }

        /// <summary>
        /// 禁用，启用账号
        /// </summary>
        /// <param name="id">账号ID</param>
        /// <returns></returns>
        public bool UpdateBan(long id, bool banState)
        {
            // Writes IsBan as 1 or 0, and only on a row whose Release is 1. For an unknown id or a
            // row with Release 0, the update filter matches no row.
            return bankAccountDal.Update(string.Format("[IsBan]={0}", banState ? 1 : 0), string.Format("[Id]={0} AND [Release]=1", id));
        }

        /// <summary>
        /// 获取银行账号信息
        /// </summary>
        /// <returns></returns>
        public List<BraveRel.Model.BankAccountData> GetBankAccount(string DbName, string MID)
        {
            // The database comes from the DbName argument and not from _dbName, and both it and
            // MID are passed to GeBankAccount.
            DataTable list = new BraveRel.DAL.BankAccountDataDal(DbName).GeBankAccount(DbName, MID);
            if (list != null && list.Rows.Count > 0)
            {
                List<BraveRel.Model.BankAccountData> datalist = new List<BraveRel.Model.BankAccountData>();
                BraveRel.Model.BankAccountData model;
                foreach (DataRow row in list.Rows)
                {
                    model = new BraveRel.Model.BankAccountData();
                    // Columns are copied one by one. Guid.Parse and Convert.ToBoolean throw on a
                    // value they cannot read, and nothing here catches that.
                    model.Id = Transform.TransInt64(row["Id"].ToString());
                    model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
                    model.Name = row["Name"].ToString();
                    model.BankName = row["BankName"].ToString();
                    model.BankAccount = row["BankAccount"].ToString();
                    model.IsDefault = Convert.ToBoolean(row["IsDefault"].ToString());
                    model.IsBan = Convert.ToBoolean(row["IsBan"].ToString());
                    model.Release = Convert.ToBoolean(row["Release"].ToString());
                    datalist.Add(model);
                }
                return datalist;
            }
            else
            {
                // An empty result gives null rather than an empty list, so callers have to check
                // for null.
                return null;
            }
        }

        /// <summary>
        /// 删除账号
        /// </summary>
        /// <param name="banId">账号ID</param>
        /// <returns></returns>
        public ReturnData Delete(long banId)
        {
            proceedsDal = new ProceedsDataDal(_dbName);
            ReturnData result = new ReturnData() { Message = "删除失败", Result = false };

            // The reference check comes before the delete, so an account still used by a proceeds
            // record, matched on bankAccountId, is kept.
            if (proceedsDal.Exists(string.Format("bankAccountId={0}", banId)))
            {
                result.Message = "付款记录中存在使用改账号的记录，不能删除";
                return result;
            }

            // Only Result reflects the delete; Message keeps its initial text whether the delete
            // succeeded or not.
            result.Result = bankAccountDal.Delete(banId);
            return result;
        }
    }
}
