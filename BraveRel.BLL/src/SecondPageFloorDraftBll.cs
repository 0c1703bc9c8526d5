/*
 * Business logic for the second page's home-floor drafts. Queries run through a
 * SecondPageFloorDraftDal bound to the constructor's database key, and rows come back as
 * SecondPageFloor models.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 二楼首页草稿
    /// </summary>
    public class SecondPageFloorDraftBll : SecondPageFloorDraft
    {
        private string _dbName;
        private SecondPageFloorDraftDal Dal;

        public SecondPageFloorDraftBll()
        {
            _dbName = "";
            Dal = new SecondPageFloorDraftDal();
        }
        public SecondPageFloorDraftBll(string dbKey)
            : base(dbKey)
        {
            _dbName = dbKey;
            Dal = new SecondPageFloorDraftDal(_dbName);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BraveRel.Model.SecondPageFloor GetFloorDraftModel(long id)
        {
            // This builds a filter such as Id=42 and reuses the list query, so a lookup by id goes
            // through the same virtual GetFloorDraftList path.
            string whereSql = string.Format("Id={0}", id);
            var list = GetFloorDraftList(whereSql);
            // When several rows match, the first one is returned. When the list is null or empty,
            // the result is null.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="whereSql"></param>
        /// <returns></returns>
        public virtual IList<BraveRel.Model.SecondPageFloor> GetFloorDraftList(string whereSql)
        {
            // This is virtual, so a subclass can change how a filter becomes rows. The table from
            // Dal.GetList is mapped to models row by row.
            return DataTableHelper.DataTableToList<BraveRel.Model.SecondPageFloor>(Dal.GetList(whereSql));
        }
    }
}
