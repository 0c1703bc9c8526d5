/*
 * Business layer for blocking rules on brands, categories and labels, built on
 * ProductPermissionOtherDal. It reads one page of such rules and maps it to models. It also
 * forwards batched add and delete lists to the DAL and reduces the outcome to one of two fixed
 * messages.
 */
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// Derives from the model class ProductPermissionOther, which receives dbName through the
    /// second constructor.
    /// </summary>
    public class ProductPermissionOtherBll : ProductPermissionOther
    {
        private string _dbName;
        private ProductPermissionOtherDal productPermissionOtherDal;

        /// <summary>
        /// No database name is passed to the base class or to the DAL here.
        /// </summary>
        public ProductPermissionOtherBll()
        {
            this._dbName = "";
            this.productPermissionOtherDal = new BraveRel.DAL.ProductPermissionOtherDal();
        }

        public ProductPermissionOtherBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            productPermissionOtherDal = new BraveRel.DAL.ProductPermissionOtherDal(dbName);
        }

        /// <summary>
        /// 分页查询品牌、分类、标签的屏蔽数据
        /// </summary>
        /// <returns></returns>
        public List<BraveRel.Model.ProductPermissionOther> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<BraveRel.Model.ProductPermissionOther> result = new List<BraveRel.Model.ProductPermissionOther>();
            DataTable dt = productPermissionOtherDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Returns an empty list, not null, when the DAL gives no table or no rows. Counts is
            // still whatever the DAL set.
            if (dt != null && dt.Rows.Count > 0)
            {
                result = DataTableHelper.DataTableToList<BraveRel.Model.ProductPermissionOther>(dt).ToList();
            }
            return result;
        }

        /// <summary>
        /// 批量插入记录
        /// 返回值识别
        /// Result = false, Message = "保存经营屏蔽失败，刷新重试"
        /// Result = true; Message = "保存经营屏蔽成功"
        /// </summary>
        /// <returns></returns>
        public ReturnData Insert(IList<BraveRel.Model.ProductPermissionOther> appendmanufproList, IList<BraveRel.Model.ProductPermissionOther> appendpropermList, IList<BraveRel.Model.ProductPermissionOther> delmanufproList, IList<BraveRel.Model.ProductPermissionOther> delpropermList, int permissionType)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败，刷新重试" };
            // permissionType tells the DAL what kind of rule the rows describe. Only the DAL's
            // Result is kept, and the message becomes a fixed text.
            ReturnData commitresult = productPermissionOtherDal.Insert(appendmanufproList, appendpropermList, delmanufproList, delpropermList, permissionType);
            result.Result = commitresult.Result;
            result.Message = result.Result ? "保存经营屏蔽成功" : result.Message;
            return result;
        }

        /// <summary>
        /// 批量插入记录
        /// 返回值识别
        /// Result = false, Message = "保存经营屏蔽失败，刷新重试"
        /// Result = true; Message = "保存经营屏蔽成功"
        /// </summary>
        /// <returns></returns>
        public ReturnData Insert(IList<BraveRel.Model.ProductPermissionOther> manufproList, IList<BraveRel.Model.ProductPermissionOther> propermList, int permissionType, int operatorType)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "保存经营屏蔽失败，刷新重试" };
            // permissionType and operatorType go to the DAL with a null last argument, and the
            // outcome is mapped as in the other overload.
            ReturnData commitresult = productPermissionOtherDal.Insert(manufproList, propermList, permissionType, operatorType, null);
            result.Result = commitresult.Result;
            result.Message = result.Result ? "保存经营屏蔽成功" : result.Message;
            return result;
        }
    }
}
