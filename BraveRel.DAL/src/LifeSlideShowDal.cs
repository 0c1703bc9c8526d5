/*
 * Holds only two constructors, which pass the database key to the base class and keep it in
 * _dbName; the parameterless one keeps "".
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using Newtonsoft.Json;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:LifeSlideShow
	/// </summary>
	public partial class LifeSlideShowDal:LifeSlideShow
	{
        private string _dbName;
        public LifeSlideShowDal()
            : base()
        {
            _dbName = "";
        }

        public LifeSlideShowDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
	}
}
