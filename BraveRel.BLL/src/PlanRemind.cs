using System;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Report;

namespace BraveRel.BLL
{
    /// <summary>
    /// 计划提醒对象
    /// </summary>
    public class PlanRemind
    {
        //厂家
        public Guid manufacturersId { get; set; }
        //事务ID
        public Guid affidataId { get; set; }
        //电话
        public string phone { get; set; }
        //跟进时间
        public string time { get; set; }
        //联系人
        public string name { get; set; }
    }


}
