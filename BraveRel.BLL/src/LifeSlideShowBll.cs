/*
 * Business-layer class that extends the LifeSlideShow model and pairs it with a LifeSlideShowDal
 * built in its constructor.
 */
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class LifeSlideShowBll : LifeSlideShow
    {
        private string _dbName;
        private LifeSlideShowDal lifeSlideShowDal;
        public LifeSlideShowBll()
        {
            _dbName = "";
            lifeSlideShowDal = new LifeSlideShowDal();
        }
        /// <summary>
        /// The same dbName goes to both the base model and the data-access object, so they target
        /// one database.
        /// </summary>
        public LifeSlideShowBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            lifeSlideShowDal = new LifeSlideShowDal(dbName);
        }
    }
}
