/*
 * Business layer for stock rooms. It deletes a room only after a series of usage checks, and it
 * moves the default flag to one room.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;

namespace BraveRel.BLL
{
	/// <summary>
	/// StockRoom
	/// </summary>
    public class StockRoomBll : StockRoom
    {
        private readonly BraveRel.DAL.StockRoom dal;
        private string _dbName = "";

        public StockRoomBll() 
            :base()
        {
            _dbName = "";
            dal = new BraveRel.DAL.StockRoom();
        }

        public StockRoomBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.StockRoom(dbName);
        }

        #region 扩展方法

        /// <summary>
        /// 能删除仓库
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ReturnData DeleteRoom(Guid Id)
        {
            BraveRel.DAL.Stock stockdal = new BraveRel.DAL.Stock(_dbName);
            ReturnData result = new ReturnData();
            // The checks run in this order, and the first hit returns its message with Result not
            // set: the default room, then any stock row in the room, then any stock-in bill using
            // it. The room is deleted only when no check hits.
            if (dal.GetModel(Id).IsDefault == true)
            {
                result.Message = "不能删除默认仓库";
                return result;
            }
            if (stockdal.Exists(string.Format("[roomId]='{0}'", Id)))
            {
                result.Message = "存在商品存放该仓库，不能删除";
                return result;
            }
            if (new StockInDal(_dbName).Exists(string.Format("[roomId]='{0}'", Id)))
            {
                result.Message = "存在入库单使用该仓库，不能删除";
                return result;
            }
            result.Result = dal.Delete(Id);
            return result;
        }
        #endregion

        public bool UpdateDefault(Guid ManufacturersId, Guid QuarazoDataIdGuid, Guid Id)
        {
            // First clears isdefault on every room of this manufacturer and customer, then sets it
            // on Id alone. Only the second update's result is returned.
            string strSetValue = "isdefault = 0";
            string strWhere = string.Format("ManufacturersId='{0}' and customerid='{1}'", ManufacturersId, QuarazoDataIdGuid);
            dal.Update(strSetValue, strWhere);

            strSetValue = "isdefault = 1";
            strWhere = string.Format("Id='{0}'", Id);
            return dal.Update(strSetValue, strWhere);
        }
    }
}
