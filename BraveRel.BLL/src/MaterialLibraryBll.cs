/*
 * Counts material library items per state for one agent. A single DAL query returns one row per
 * state. Three known state codes are mapped onto output counters, and every other state is
 * ignored.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 素材库数据管理业务类。
    /// </summary>
    public class MaterialLibraryBll : MaterialLibrary
    {
        /// <summary>
        /// Data access object bound to the database key given at construction, or the default one.
        /// </summary>
        private MaterialLibraryDal dal;
        public MaterialLibraryBll()
        {
            dal = new MaterialLibraryDal();
        }
        public MaterialLibraryBll(string dbKey)
            : base(dbKey)
        {
            dal = new MaterialLibraryDal(dbKey);
        }

        /// <summary>
        /// 获取素材类型数
        /// </summary>
        /// <param name="AffId">代理商ID</param>
        /// <param name="UsedQty">已使用素材数</param>
        /// <param name="DraftQty">草稿素材数</param>
        /// <param name="RecyleQty">回收站素材数</param>
        public void GetMaterialTypeQty(Guid AffId, out int UsedQty, out int DraftQty, out int RecyleQty)
        {
            // All three outputs start at zero, so a null table or a state with no row reports
            // zero.
            UsedQty = DraftQty = RecyleQty = 0;
            //初始化
            DataTable dt = dal.GetMaterialTypeQty(AffId);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Each row carries a State code and its Qty. For example, a row with State 2
                    // and Qty 5 sets UsedQty to 5. State 0 maps to drafts, 3 to recycled, and
                    // other codes leave the counters untouched. If two rows share a state, the
                    // later row wins.
                    switch (Transform.TransInt32(row["State"]))
                    {
                        case 0:
                            DraftQty = Transform.TransInt32(row["Qty"]);
                            break;
                        case 2:
                            UsedQty = Transform.TransInt32(row["Qty"]);
                            break;
                        case 3:
                            RecyleQty = Transform.TransInt32(row["Qty"]);
                            break;
                    }
                }
            }
        }
    }
}
