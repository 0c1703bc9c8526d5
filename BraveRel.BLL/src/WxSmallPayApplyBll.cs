/*
 * Business wrapper whose one method asks WxSmallPayApplyDal to update state, passing null, and
 * returns its bool result.
 */
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    //卡申请项目小程序表
    public class WxSmallPayApplyBll : WxSmallPayApply
    {
        private readonly WxSmallPayApplyDal Dal;

        public WxSmallPayApplyBll()
        {
            Dal = new WxSmallPayApplyDal();
        }

        #region 更新状态

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public bool UpdataState()
        {
            return Dal.UpdateState(null);
        }

        #endregion
    }
}
