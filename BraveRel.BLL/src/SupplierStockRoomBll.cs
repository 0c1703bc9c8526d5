/*
 * Business layer for supplier stock rooms. It checks several conditions before deleting a room and
 * switches which room is a customer's default.
 */
namespace BraveRel.BLL
{	
	using System;
	using Model;
	using Comm;
	using DAL;

	public class SupplierStockRoomBll : SupplierStockRoom
    {
        private string _dbName;
        private SupplierStockRoomDal _dal;

        public SupplierStockRoomBll()
        {
            _dbName = "";
            _dal = new SupplierStockRoomDal();
        }

        public SupplierStockRoomBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new SupplierStockRoomDal(_dbName);
        }

        public ReturnData DeleteRoom(Guid Id)
        {
            ReturnData rd = new ReturnData();
            DAL.SupplierStock supplierStockBll = new DAL.SupplierStock(_dbName);
            DAL.SupplierStockIn dal = new DAL.SupplierStockIn(_dbName);
            // The checks run in order: default room, stock rows that reference the room, then
            // stock-in bills that reference it. The first match sets Message and returns with
            // Result left at its default. Delete is called only when none of them match.
            var model = GetModel(Id);
            if (model.IsDefault)
            {
                rd.Message = "不能删除默认仓库";
                return rd;
            }
            else if (supplierStockBll.Exists(string.Format("[roomId]='{0}'", Id)))
            {
                rd.Message = "存在商品存放该仓库，不能删除";
                return rd;
            }
            else if (dal.Exists(string.Format("[roomId]='{0}'", Id)))
            {
                rd.Message = "存在入库单使用该仓库，不能删除";
                return rd;
            }
            else
            {
                rd.Result = Delete(Id);
            }
            return rd;
        }
        /// <summary>
        /// 修改默认仓库
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="QuarazoDataId"></param>
        /// <returns></returns>
        public bool UpdateDefault(Guid Id, Guid QuarazoDataId)
        {
            // Two statements run as one batch. The first clears IsDefault on every room of the
            // customer, then the second sets it on the chosen room, leaving a single default.
            // Success means ExecuteSql reported more than zero rows. Example: a customer with
            // three rooms clears three rows, then sets one.
            string sql = string.Format(@"UPDATE SupplierStockRoom SET IsDefault=0 WHERE CustomerId='{0}'
                            UPDATE SupplierStockRoom SET IsDefault=1 WHERE Id='{1}'", QuarazoDataId, Id);
            return _dal.ExecuteSql(sql) > 0;
        }
    }
}
