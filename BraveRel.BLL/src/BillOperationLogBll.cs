/*
 * Builds one operation-log record for a bill and stores it through a BillOperationLog instance
 * created with the same database name as this object. The caller supplies the bill identity, type,
 * operation and message; a new Guid, the calling method's signature and the current local time are
 * filled in here.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using System.Diagnostics;
using System.Reflection;

namespace BraveRel.BLL
{
    public class BillOperationLogBll:BillOperationLog
    {
        private string _dbName;
        private BillOperationLog billOperationLog;
        public BillOperationLogBll()
        {
            _dbName = "";
            billOperationLog = new BillOperationLog();
        }

        public BillOperationLogBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            billOperationLog = new BillOperationLog(dbName);
        }
        /// 添加单据操作记录
        public bool AddBillOperationLog(Guid ManufacturersId, Guid customerId, long orderId, BillType billType, BillOpType opType, string webserviceName, String Creater, String RawUrl, string mssage)
        {
            bool op = true;
            try
            {
                BraveRel.Model.BillOperationLog model = new BraveRel.Model.BillOperationLog();
                // Frame 0 is this method, so frame 1 is whoever called AddBillOperationLog; that
                // method's MethodBase text, with its parameters, becomes ActionName.
                MethodBase method = new StackTrace(true).GetFrame(1).GetMethod();
                model.Id = Guid.NewGuid();
                model.ManufacturersId = ManufacturersId;
                model.CustomerId = customerId;
                model.OrderId = orderId;
                model.Position = RawUrl;
                model.ActionName = method.ToString();
                model.ControllersName = webserviceName;
                model.BillType = (int)billType;
                model.OpType = (int)opType;
                model.OpTypeName = BillOpTypeName.ToName(opType);
                model.Message = mssage;
                model.CreateTime = DateTime.Now;
                model.Creater = Creater;
                op = billOperationLog.Add(model);
            }
            catch (Exception ex)
            {
                // On any exception the error goes to ExceptionHandler and the method returns the
                // initial value of op, which is true.
                ExceptionHandler.HandleException(ex);
            }

            return op;
        }

    }
}
