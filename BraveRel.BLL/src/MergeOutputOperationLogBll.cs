/*
 * Records one operation on a merged outbound order as a log row. Each constructor creates a
 * data-access object bound to either the default or a named database. InsertLog turns its
 * arguments into a MergeOutputOperationLog model, hands it to that object's Add and returns Add's
 * result. The message text depends on the operation type, while the page position and the action
 * and controller names come from Utility at the moment of the call.
 */
using System;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
   /// <summary>
    /// 合并出库单操作日志表
    /// </summary>
    public class MergeOutputOperationLogBll : MergeOutputOperationLog
    {
        private string _dbName = "";
        private readonly MergeOutputOperationLogDal mergeoutputoperationlogDal;
        public MergeOutputOperationLogBll() : base()
        {
            this.mergeoutputoperationlogDal = new MergeOutputOperationLogDal();
        }
        public MergeOutputOperationLogBll(string dbName): base(dbName)
        {
            _dbName = dbName;
            this.mergeoutputoperationlogDal = new MergeOutputOperationLogDal(dbName);
        }

        /// <summary>
        /// 插入日志
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <param name="mergeoutputId"></param>
        /// <param name="billopType"></param>
        /// <param name="logisticsnoroutputno">物流单号或出库单</param>
        /// <returns></returns>
        public bool InsertLog(Guid manufacturersId, Guid quarazoDataId, string userAccount, Guid mergeoutputId, BillOpType billopType, string logisticsnoroutputno)
        {
            // Only the four operation types below set a message; for any other BillOpType msg
            // stays empty and the row is still written.
            string msg = "";
            // The same logisticsnoroutputno argument fills every message. The create and cancel
            // cases label it an outbound order number, and the deliver and confirm-receipt cases
            // label it a logistics number, so the caller must pass the kind that matches
            // billopType.
            switch (billopType)
            {
                case BillOpType.CreateMergeOutput:
                    msg = string.Format("生成合并出库单，出库单号:{0}", logisticsnoroutputno);
                    break;
                case BillOpType.CancelMergeOutput:
                    msg = string.Format("取消出库，出库单号:{0}", logisticsnoroutputno);
                    break;
                case BillOpType.Deliver:
                    msg = string.Format("发货，物流单号:{0}", logisticsnoroutputno);
                    break;
                case BillOpType.ConfirmGoods:
                    msg = string.Format("确认收货，物流单号:{0}", logisticsnoroutputno);
                    break;
            }
            BraveRel.Model.MergeOutputOperationLog model = new BraveRel.Model.MergeOutputOperationLog()
            {
                Id = Guid.NewGuid(),
                ManufacturersId = manufacturersId,
                CustomerId = quarazoDataId,
                MergeOutputId = mergeoutputId,
                Position = Utility.GetPositionName(),
                ActionName = Utility.GetActionName(),
                ControllersName = Utility.GetControllersName(),
                BillType = 12,
                OpType = (int)billopType,
                OpTypeName = BillOpTypeName.ToName(billopType),
                Message = msg,
                CreateTime = DateTime.Now,
                Creater = userAccount
            };
            return mergeoutputoperationlogDal.Add(model);
        }
    }
}
