/*
 * Reads pages of auto-sold-out product view rows and turns them into typed View_AutoSoldoutProduct
 * lists. Each method hands its filter, page size, page index and ordering to the matching
 * AutoSoldoutProductDal method. It takes the total count from that call's out value and converts
 * the returned DataTable with Utility.ConvertTo.
 */
using System.Collections.Generic;
using System.Collections;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;

namespace BraveRel.BLL
{
    public class AutoSoldoutProductBll : AutoSoldoutProduct
    {
        private string _dbName;
        private BraveRel.DAL.AutoSoldoutProductDal autosoldoutproductDal;

        public AutoSoldoutProductBll()
        {
            _dbName = "";
            autosoldoutproductDal = new BraveRel.DAL.AutoSoldoutProductDal();
        }

        public AutoSoldoutProductBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            autosoldoutproductDal = new BraveRel.DAL.AutoSoldoutProductDal(dbName);
        }

        public IList<View_AutoSoldoutProduct> GetViewAutoSoldoutProduct(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            // count is preset to satisfy the out rule; the DAL call below overwrites it with the
            // total the DAL reports.
            count = 0;
            IList<View_AutoSoldoutProduct> dataList = new List<View_AutoSoldoutProduct>();
            DataTable dt = autosoldoutproductDal.GetViewAutoSoldoutProduct(strWhere, pageSize, pageIndex, orderByFields, out count);
            // A null table or one with no rows yields an empty list, never null, so callers can
            // enumerate the result directly.
            if (dt != null && dt.Rows.Count > 0)
            {
                dataList = Utility.ConvertTo<View_AutoSoldoutProduct>(dt);
            }
            return dataList;
        }

        public IList<View_AutoSoldoutProduct> GetViewAutoSoldoutProduct_MultiLevel(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            count = 0;
            IList<View_AutoSoldoutProduct> dataList = new List<View_AutoSoldoutProduct>();
            // Same shape as GetViewAutoSoldoutProduct; only the DAL query differs.
            DataTable dt = autosoldoutproductDal.GetViewAutoSoldoutProduct_MultiLevel(strWhere, pageSize, pageIndex, orderByFields, out count);
            if (dt != null && dt.Rows.Count > 0)
            {
                dataList = Utility.ConvertTo<View_AutoSoldoutProduct>(dt);
            }
            return dataList;
        }

        public IList<View_AutoSoldoutProduct> GetViewAutoSoldoutProduct(string viewName, string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            count = 0;
            IList<View_AutoSoldoutProduct> dataList = new List<View_AutoSoldoutProduct>();
            // The caller chooses the view by name, but the rows are still mapped onto
            // View_AutoSoldoutProduct.
            DataTable dt = autosoldoutproductDal.GetViewAutoSoldoutProduct(viewName, strWhere, pageSize, pageIndex, orderByFields, out count);
            if (dt != null && dt.Rows.Count > 0)
            {
                dataList = Utility.ConvertTo<View_AutoSoldoutProduct>(dt);
            }
            return dataList;
        }
    }
}
