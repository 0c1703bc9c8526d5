using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 通知表
    /// </summary>
    public class Notice_SysBLL:Notice_Sys
    {
        private readonly Notice_SysDAL noticeDal;
       
        public Notice_SysBLL() : base()
        {
            // Always bound to the "WelleLixDB_Sys" database name. There is no constructor that
            // accepts a dbName.
            this.noticeDal = new Notice_SysDAL("WelleLixDB_Sys");

        }
      
    }
}
