/*
 * Adds only constructors to the ProductAttribution base, keeping the database key it was built
 * with in _dbName.
 */
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ProductAttribution
	/// </summary>
	public class ProductAttributionDal:ProductAttribution
	{
		private string _dbName;
        public ProductAttributionDal()
		{
			_dbName="";
		}

        public ProductAttributionDal(string dbkey): base(dbkey)
        {
            _dbName=dbkey;
        }
		
	}
}
