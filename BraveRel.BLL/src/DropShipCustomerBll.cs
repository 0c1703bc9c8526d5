/*
 * Wraps the drop-ship customer data access class. It turns the DataTable returned for a filter and
 * sort order into a list of model objects, either all rows at once or one page at a time, with the
 * total row count passed back through an out parameter.
 */
namespace BraveRel.BLL
{	
	using System.Data;
    using System.Linq;
    using System.Collections.Generic;
	using Model;
	using Comm;
	using DAL;

	public class DropShipCustomerBll : DropShipCustomer
    {
        DropShipCustomerDal _dal = new DropShipCustomerDal();
        private string supplyDBName = "SupplyDB";
        public List<Model.DropShipCustomer> GetCustomerList(string strWhere, string orderBy)
        {
            List<Model.DropShipCustomer> list = new List<Model.DropShipCustomer>();
            DataTable tb = _dal.GetCustomerList(strWhere, orderBy);
            // A null table leaves the empty list created above, so callers get an empty list
            // rather than null.
            if (tb != null)
            {
                list = DataTableHelper.DataTableToList<Model.DropShipCustomer>(tb).ToList();
            }
            return list;
        }

        public List<Model.DropShipCustomer> GetCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.DropShipCustomer> list = new List<Model.DropShipCustomer>();
            // Counts is assigned by the data layer call, so it reaches the caller even when the
            // table that comes back is null.
            DataTable tb = _dal.GetCustomerList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (tb != null)
            {
                list = DataTableHelper.DataTableToList<Model.DropShipCustomer>(tb).ToList();
            }
            return list;
        }
	}

}
