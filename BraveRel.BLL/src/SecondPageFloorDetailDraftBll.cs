/*
 * Business logic for draft floor-detail records on the second page. Each call is passed to a
 * SecondPageFloorDetailDraftDal, which the constructor builds for the chosen database. List
 * results are turned from a DataTable into model objects.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 草稿，业务逻辑类SecondPageFloorDetail
    /// </summary>
    public class SecondPageFloorDetailDraftBll : SecondPageFloorDetailDraft
    {
        private string _dbName;
        private SecondPageFloorDetailDraftDal Dal;

        public SecondPageFloorDetailDraftBll()
        {
            _dbName = "";
            Dal = new SecondPageFloorDetailDraftDal();
        }
        /// <summary>
        /// The key goes to both the base class and the data-access object, so both use the same
        /// database.
        /// </summary>
        public SecondPageFloorDetailDraftBll(string dbKey)
            : base(dbKey)
        {
            _dbName = dbKey;
            Dal = new SecondPageFloorDetailDraftDal(_dbName);
        }

        public RetData ProductInforString(long ProductId)
        {
            RetData infoRet = Dal.ProductInforString(ProductId);

            return infoRet;
        } 

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.SecondPageFloorDetailDraft> GetFloorDetailDraftList(string whereSql)
        {
            // whereSql goes to Dal.GetList unchanged. DataTableHelper then turns each row of the
            // returned table into one SecondPageFloorDetailDraft.
            return DataTableHelper.DataTableToList<BraveRel.Model.SecondPageFloorDetailDraft>(Dal.GetList(whereSql));
        }

        /// <summary>
        /// The statement text is passed through as is, and the DAL's int result is returned without
        /// change.
        /// </summary>
        public int ExecuteSQL(string SQLstr)
        {
            return Dal.ExecuteSQL(SQLstr);
        }
    }
}
