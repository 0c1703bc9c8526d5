/*
 * Business class that shares its name with the data-layer class it wraps, which is why the field
 * type is fully qualified. Both methods pass their arguments straight through and return the data
 * layer's string or list unchanged.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class TemplateStyleSelect
    {
        private BraveRel.DAL.TemplateStyleSelect dal = new DAL.TemplateStyleSelect();

      
        /// <summary>
        /// 绑定基础信息模板样式类型
        /// </summary>
        public string TemplateStyleType(string AppType, int TemplateId)
        {
            return dal.TemplateStyleType(AppType, TemplateId);
        }


        /// <summary>
        /// 切换风格获取模板列表
        /// </summary>
        public virtual List<Model.TemplateStyleSelect> TemplateStyleList(int FloorClass, string AppType,int TypeFlag)
        {
            return dal.TemplateStyleList(FloorClass, AppType,TypeFlag);
        }
        
    }
}
