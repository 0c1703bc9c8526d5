/*
 * Business-layer class that extends the LinkmanData model; its constructors choose a database name
 * and build a LinkmanDataDal for it, and GetListByView reads rows from a view through that object
 * and gives the table to a shared helper for conversion.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.BLL
{
    public class LinkmanDataBll : LinkmanData
    {
        private string _dbName;
        private LinkmanDataDal limkmanDal;
        public LinkmanDataBll()
        {
            _dbName = "";
            limkmanDal = new LinkmanDataDal();
        }
        public LinkmanDataBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            limkmanDal = new LinkmanDataDal(dbName);
        }

        /// <summary>
        /// 根据where语句从视图获取数据DataTable并且 转换为IList
        /// </summary>
        /// <param name="strWhere">where语句</param>
        /// <returns>返回IList</returns>
        public IList<Model.LinkmanData> GetListByView(string strWhere)
        {
            DataTable dt = limkmanDal.GetListByView(strWhere);
            // The helper turns the DataTable from the view query into an IList typed as
            // Model.LinkmanData.
            return DataTableHelper.DataTableToList<Model.LinkmanData>(dt);
        }
    }
}
