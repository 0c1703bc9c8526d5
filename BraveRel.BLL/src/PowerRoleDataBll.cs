/*
 * Manages permission roles. Saving a role together with its power list is handed to
 * PowerRoleDataDal, and a role cannot be deleted while a released staff-role link still refers to
 * it.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
	/// <summary>
	/// PowerRoleData业务逻辑
	///</summary>
	public class PowerRoleDataBll : PowerRoleData
	{
	    private PowerRoleDataDal roleDal;
        /// <summary>
        /// Created only inside CheckAndDelete, using _dbName, which the parameterless constructor
        /// sets to an empty string.
        /// </summary>
        private DAL.Staff_role_mid srmidDal;
        private string _dbName;

        public PowerRoleDataBll() : base() { _dbName = ""; roleDal = new PowerRoleDataDal(); }

        public PowerRoleDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            roleDal = new PowerRoleDataDal(dbName);
        }

        /// <summary>
        /// 修改角色权限
        /// </summary>
        /// <param name="item">角色对象</param>
        /// <param name="powerList">权限列表</param>
        /// <returns>true：修改成功  false：修改失败</returns>
        public bool Update(Model.PowerRoleData item, List<Model.PowerData> powerList)
        {
            // The role and its power list go to the data layer in a single call, and its result is
            // returned as is.
            return roleDal.Update(item, powerList);
        }

        /// <summary>
		/// 删除角色之前检查角色是否可以删除
		/// </summary>
		/// <param name="roleId">角色Id</param>
        /// <returns>true：可以删除   false：不能删除</returns>
        public ReturnData CheckAndDelete(long roleId)
        {
            srmidDal = new DAL.Staff_role_mid(_dbName);
            ReturnData data = new ReturnData();
            // Only released links block deletion. Result is set true only when the delete
            // succeeds; otherwise Message says why.
            if (srmidDal.Exists(string.Format("[powerRoleId]={0} AND [Release]=1", roleId)))
            {
                data.Message = "该权限角色正在使用，不能删除";
            }
            else
            {
                if (roleDal.Delete(roleId))
                {
                    data.Result = true;
                }
                else
                {
                    data.Message = "删除失败，刷新重试";
                }
            }
            return data;
        }
    }
}
