using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    /// <summary>
    /// BLL over the published floor-detail table. SecondPageFloorBll uses it for non-draft floors.
    /// </summary>
    public class SecondPageFloorDetailBll : SecondPageFloorDetail
    {
        string _dbName;
        private readonly BraveRel.DAL.SecondPageFloorDetailDal Dal;
        public SecondPageFloorDetailBll()
        {
            _dbName = "";
            Dal = new BraveRel.DAL.SecondPageFloorDetailDal();
        }
        public SecondPageFloorDetailBll(string dbKey)
            : base(dbKey)
        {
            _dbName = dbKey;
            Dal = new BraveRel.DAL.SecondPageFloorDetailDal(_dbName);
        }

        /// <summary>
        /// 获取细节模块草稿表数据
        /// </summary>
        /// <param name="whereSql"></param>
        /// <returns></returns>
        public IList<Model.SecondPageFloorDetail> GetFloorDetailDraftList(string whereSql)
        {
            // whereSql is a raw filter fragment, such as " FloorId=5 ". It is passed to the DAL's
            // GetList, and the resulting table is mapped into detail objects.
            return DataTableHelper.DataTableToList<Model.SecondPageFloorDetail>(Dal.GetList(whereSql));
        }

        #region 设置流程中设置

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="SQLstr"></param>
        public int ExecuteSQL(string SQLstr)
        {
            return Dal.ExecuteSQL(SQLstr);
        }

        #endregion
    }
}
