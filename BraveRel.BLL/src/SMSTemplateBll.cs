/*
 * Forwards SMS template queries to SMSTemplateDal. GetTemplateTypeDesc returns the description for
 * a template code, and GetSysUserCode returns the login data for a user id; both are virtual.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    public class SMSTemplateBll : SMSTemplate
    {
        private SMSTemplateDal dal = new SMSTemplateDal();
        /// <summary>
        ///获取模块代码数据
        ///</summary>
        ///<param name="TemplateCode">分组</param>
        ///<returns></returns>
        public virtual string GetTemplateTypeDesc(string TemplateCode)
        {
            return dal.GetTypeDesc(TemplateCode);
        }
        public virtual LoginData GetSysUserCode(System.Guid Id)
        {
            return dal.GetUserInfo(Id);
        }
    }
}
