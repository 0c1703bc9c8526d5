/*
 * Records each visitor login together with a customer role, and lets a later step overwrite that
 * role on the newest record. AddVisitLoginRecord derives the role from the manufacturer's released
 * distribution level and the customer's distribution membership. UpdateLatestRecordCustomerRole
 * finds the newest record through GetLatestRecord and changes only its CustomerRole.
 */
using System;
using System.Linq;
using BraveRel.BLL;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 访客登录信息
    /// </summary>
    public class VisitorLoginRecordBll : VisitorLoginRecord
    {
        /// <summary>
        /// Kept next to the DAL so that the helper BLLs built in AddVisitLoginRecord open the same
        /// database; the parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName;
        private DAL.VisitorLoginRecordDal dal;
        /// <summary>
        /// 构造方法
        /// </summary>
        public VisitorLoginRecordBll()
        {
            _dbName = "";
            dal = new DAL.VisitorLoginRecordDal();
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public VisitorLoginRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new DAL.VisitorLoginRecordDal(_dbName);
        }


        /// <summary>
        /// 添加访客登录信息
        /// </summary>
        /// <returns></returns>
        public bool AddVisitLoginRecord(Guid affidataId, Guid customerId, string account, Model.Enum.LoginSource source)
        {
            var mod = new Model.VisitorLoginRecord
            {
                ManufacturersId = affidataId,
                CustomerId = customerId,
                Account = account,
                LoginSource = (int)source,
                LoginTime = DateTime.Now,
            };
            // The role stays 0 unless the customer's LevelId equals the manufacturer's released
            // distribution level. It becomes 1 when it does, and 2 when the customer also has a
            // distribution member record under its ParentId that is released, has AuditState 1 and
            // has UseState 1.
            mod.CustomerRole = 0;
            var levelMod = new LevelDataBll(_dbName).GetModel(string.Format("ManufacturersId='{0}' AND (LevelCode='distribution') AND Release=1 ", affidataId));
            // A level with Id 0 counts the same as no level found, so the role stays 0.
            if (levelMod != null && levelMod.Id != 0)
            {
                var cusMod = new CustomerDataBll(_dbName).GetModel(customerId);
                if (cusMod != null && cusMod.LevelId == levelMod.Id)//客户等级为分销商
                {
                    mod.BindDisMemeberId = cusMod.DistributionMemberId;
                    mod.CustomerRole = 1;
                    var disModel = new DistributionMemberBll(_dbName).GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", cusMod.Id, cusMod.ParentId));
                    if (disModel != null && disModel.UseState == 1)
                    {
                        mod.CustomerRole = 2;
                    }
                }
            }
            return dal.Add(mod);
        }

        /// <summary>
        /// 获取一条最新登录信息
        /// </summary>
        public Model.VisitorLoginRecord GetLatestRecord(Guid customerId, int source)
        {
            // Returns the first row the DAL gives back, or null when it gives none.
            return Comm.DataTableHelper.DataTableToList<Model.VisitorLoginRecord>(dal.GetLatestRecord(customerId, source)).FirstOrDefault();
        }

        /// <summary>
        /// 更新最新一条客户角色--注册时选择身份的时候更新
        /// </summary>
        public bool UpdateLatestRecordCustomerRole(Guid customerId, int source, int role)
        {
            var mod = GetLatestRecord(customerId, source);
            if (mod == null)
            {
                return false;
            }
            // Only CustomerRole changes, matched by the record's Id; the method returns false when
            // the customer has no record for that source.
            return dal.Update(string.Format("CustomerRole = {0}", role),string.Format("Id = '{0}'", mod.Id));
        }
    }
}
