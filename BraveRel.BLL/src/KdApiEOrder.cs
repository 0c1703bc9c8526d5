/*
 * Thin business-layer wrapper that passes raw where-clauses to the courier API DAL and returns its
 * URL and electronic-order account lists unchanged.
 */
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class KdApiEOrder
    {
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        readonly BraveRel.DAL.KdApiEOrder dal = null;
        public KdApiEOrder()
        {
            dal = new BraveRel.DAL.KdApiEOrder();
        }
        public virtual List<BraveRel.Model.KdApiURL> GetKdApiList(string strWhere)
        {
            return dal.GetKdApiList(strWhere);
        }
        public virtual List<BraveRel.Model.KdApiEorderAccount> GetKdEorderList(string strWhere)
        {
            return dal.GetKdEorderList(strWhere);
        }  
    }
}
