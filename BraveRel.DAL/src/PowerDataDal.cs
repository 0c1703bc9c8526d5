/*
 * Answers permission checks for a staff member. CheckPower either asks the database function
 * fun_CheckPower with the staff id and power number, or, when given a list, searches that list in
 * memory. GetCheckPower loads such a list, so a caller can fetch it once and pass it to repeated
 * checks instead of querying each time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Collections.Generic;
using BraveRel.Model;
using System.Linq;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:PowerData
	/// </summary>
	public class PowerDataDal:PowerData
	{
		public PowerDataDal()
        { }

        public PowerDataDal(string dbName)
            : base(dbName)
        { }

        /// <summary>
        /// 检测是否含有某项权限
        /// </summary>
        /// <param name="staffId">员工id</param>
        /// <param name="powerNo">权限号</param>
        /// <returns>true 含有   false 不含有</returns>
        public bool CheckPower(Guid staffId, long powerNo, IList<BraveRel.Model.Staff_role_mid> roleList = null)
        {
            if (roleList == null)
            {
                // The scalar result is converted from its text form by Transform.TransBool.
                string strSql = string.Format("select [dbo].[fun_CheckPower]('{0}',{1})", staffId, powerNo);
                return Transform.TransBool(GetSingle(strSql).ToString());
            }
            else
            {
                // A supplied list, even an empty one, is never checked against the database; an
                // empty list gives false.
                return roleList.Count(r => r.PowerNo == powerNo) > 0;
            }
        }
        /// <summary>
        /// 获取员工可以用的权限集合
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.Staff_role_mid> GetCheckPower(Guid staffId)
        {
            // Returns one entry per pairing of a released role link of the staff member with a
            // released power entry of that role, with PowerNo added from PowerData.
            string strSql = string.Format("select Staff_role_mid.*,PowerData.PowerNo from Staff_role_mid  inner join PowerData on PowerData.PowerRoleId = Staff_role_mid.PowerRoleId  where Staff_role_mid.StaffId = '{0}' and Staff_role_mid.[Release]=1 and PowerData.[Release]= 1 ", staffId);
            DataTable dt = Query(strSql).Tables[0];
            return DataTableHelper.DataTableToList<BraveRel.Model.Staff_role_mid>(dt);
        }
	}
}
