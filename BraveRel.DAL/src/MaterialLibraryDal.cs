/*
 * Data-access subclass of MaterialLibrary that keeps its database name and adds a query counting
 * released materials by State for one customer.
 */
using System;
using System.Data;
using System.Linq; 
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class MaterialLibraryDal : MaterialLibrary
    {
        private string _dbName;
        public MaterialLibraryDal()
            : base()
        {
            _dbName = "";
        }
        public MaterialLibraryDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }

        public DataTable GetMaterialTypeQty(Guid AffId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Groups the customer's rows with Release=1 by State, giving one row per State and
                // its count in Qty.
                var strSql2 = string.Format("select State,Count(1) Qty from MaterialLibrary where CustomerId=@AffId and Release=1 group by State",AffId);
                var p = new SqlParaHelper();
                p.Add("AffId", AffId);
                return Query(strSql2, p.GetParas).Tables[0];
            }
            catch (Exception ex)
            {
                // Any failure goes to ExceptionHandler and the caller gets null, so results need a
                // null check.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
