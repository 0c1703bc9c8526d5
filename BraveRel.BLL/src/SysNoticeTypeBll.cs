/*
 * Manages notice types: updating a type's sort order through the DAL, and deleting a type only
 * after checking that no notice under the given parent still uses it. Both the type DAL and the
 * notice DAL are built for the same database in each constructor.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SysNoticeTypeBll 的摘要说明
    /// </summary>
    public class SysNoticeTypeBll : SysNoticeType
    {
        BraveRel.DAL.SysNoticeTypeDal sysNoticeTypeDal;
        BraveRel.DAL.SysNoticeDal sysNoticeDal;
        public SysNoticeTypeBll()
            : base()
        {
            sysNoticeTypeDal = new SysNoticeTypeDal();
            sysNoticeDal = new SysNoticeDal();
        }
        public SysNoticeTypeBll(string dbName)
            : base(dbName)
        {
            sysNoticeTypeDal = new SysNoticeTypeDal(dbName);
            sysNoticeDal = new SysNoticeDal(dbName);
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="id">栏目ID</param>
        public bool UpdateSort(long id)
        {
            // Forwards the type id to the DAL, which applies the sort change.
            return sysNoticeTypeDal.UpdateSort(id);
        }

        /// <summary>
        /// 检查后删除
        /// </summary>
        /// <param name="id">类型ID</param>
        public ReturnData CheckAndDelete(long id, Guid quarazoDataId)
        {
            ReturnData retData = new ReturnData();
            // Looks for any notice of this parent whose Type column equals the type id.
            bool isExist = sysNoticeDal.Exists(string.Format(" [QuarazoDataId]='{0}' AND [Type]={1}", quarazoDataId, id));
            if (isExist)
            {
                // When the type is in use, no delete is attempted; only the message is set.
                retData.Message = "存在公告使用该类型，不能删除";
            }
            else
            {
                // Result carries the DAL's delete outcome, and a message is added only when that
                // outcome is false.
                retData.Result = sysNoticeTypeDal.Delete(id);
                if (!retData.Result)
                {
                    retData.Message = "删除失败";
                }
            }
            return retData;
        }

    }
}
