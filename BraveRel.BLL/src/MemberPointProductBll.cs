/*
 * Business logic for point-redeemable products and their labels, built on the product DAL. Reads
 * map DAL tables into product models and return an empty list when nothing matches. The delete
 * checks look for referencing records through other business objects before deleting, and report
 * the outcome in a ReturnData with a message. The bulk status and label updates accept
 * comma-separated ids, reduce them to numeric values, and restrict every update to rows flagged as
 * point products.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Linq;

namespace BraveRel.BLL
{
    /// <summary>
    /// 会员积分商品业务处理
    /// </summary>
    public class MemberPointProductBll
    {
        /// <summary>
        /// Product DAL bound to this instance's database; used for labels as well as products.
        /// </summary>
        private ProductDataDal productDal;

        /// <summary>
        /// This field and the two below are created fresh inside the check-and-delete methods, not
        /// in the constructors.
        /// </summary>
        private MemberPointProductLabel pointLabelBll;
        private MemberPointOrderDetail pointOrderDetailBll;
        private MemberPointSlideShowBll pointSlideShowBll;

        /// <summary>
        /// Database name used when creating those helper objects.
        /// </summary>
        private string _dbName = string.Empty;

        public MemberPointProductBll()
        {
            _dbName = "";
            productDal = new ProductDataDal();
        }
        public MemberPointProductBll(string dbName)
        {
            _dbName = dbName;
            productDal = new ProductDataDal(dbName);
        }

        #region "积分商品标签"

        /// <summary>
        /// 获取积分商品标签最大排序号
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetPointLabelOrderIndexMax(string wheres)
        {
            return productDal.GetPointLabelOrderIndexMax(wheres);
        }

        /// <summary>
        /// 排序号处理
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdatePointLabelSort(long id)
        {
            return productDal.UpdatePointLabelSort(id);
        }

        /// <summary>
        /// 检查并删除积分商品标签
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Model.ReturnData CheckAndDeletePointLabel(long id)
        {
            // The label is refused while any released product still points at it.
            pointLabelBll = new MemberPointProductLabel(_dbName);
            Model.ReturnData returnData = new Model.ReturnData();
            //检查商品是否引用标签
            if (productDal.Exists(string.Format("[PointLabelId]={0} AND [Release]=1", id)))
            {
                returnData.Message = "该商品标签正在使用，不能删除";
                return returnData;
            }
            // Result is set to true only here, on a successful delete; both failure paths leave a
            // message instead.
            if (pointLabelBll.Delete(id))
            {
                returnData.Result = true;
            }
            else
            {
                returnData.Message = "删除失败，刷新重试";
            }
            return returnData;
        }

        #endregion

        #region "积分商品"

        /// <summary>
        /// 获取积分商品列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetPointProductList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.ProductData> list = new List<Model.ProductData>();
            // Counts comes from the DAL; the list stays empty when no rows match.
            DataTable dt = productDal.GetPointProductList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.ProductData>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// Unpaged variant that returns every matching point product.
        /// </summary>
        public List<Model.ProductData> GetPointProductList(string strWhere, string orderBy)
        {
            List<Model.ProductData> list = new List<Model.ProductData>();
            DataTable dt = productDal.GetPointProductList(strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.ProductData>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// 检查商品是否可以删除
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Model.ReturnData CheckAndDeletePointProduct(long productId, Guid manuId)
        {
            pointOrderDetailBll = new MemberPointOrderDetail(_dbName);
            pointSlideShowBll = new MemberPointSlideShowBll(_dbName);
            // Result starts as true and is cleared on each failure path, so reaching the end means
            // the delete succeeded.
            Model.ReturnData returnData = new Model.ReturnData()
            {
                Result = true
            };
            //检查是否已有使用积分商品购买
            if (pointOrderDetailBll.Exists(string.Format("[ProductId]={0} AND [Release]=1", productId)))
            {
                returnData.Message = "存在积分订单使用该商品，不能删除";
                returnData.Result = false;
                return returnData;
            }
            //检查是否已存在积分轮播图
            if (pointSlideShowBll.Exists(string.Format("ProductId={0}", productId)))
            {
                returnData.Message = "存在轮播图使用该商品，不能删除";
                returnData.Result = false;
                return returnData;
            }
            //删除
            if (productDal.DeleteByWhere(string.Format("Id='{0}' AND IsPointProduct=1", productId)) == 0)
            {
                returnData.Message = "删除失败";
                returnData.Result = false;
                return returnData;
            }
            return returnData;
        }

        /// <summary>
        /// action true writes IsPutaway=1 and false writes 0, for every listed id that is a point
        /// product.
        /// </summary>
        public bool UpdatePutawayPointProduct(string ids, bool action)
        {
            return productDal.Update(string.Format("IsPutaway={0}", action ? 1 : 0), string.Format("id in ({0}) AND IsPointProduct=1", ToSafeIdList(ids)));
        }
        /// <summary>
        /// Same pattern for IsAutoSoldout.
        /// </summary>
        public bool UpdateSoldoutPointProduct(string ids, bool action)
        {
            return productDal.Update(string.Format("IsAutoSoldout={0}", action ? 1 : 0), string.Format("id in ({0}) AND IsPointProduct=1", ToSafeIdList(ids)));
        }
        /// <summary>
        /// labelIds must parse as one long value; otherwise the method returns false and updates
        /// nothing.
        /// </summary>
        public bool UpdateLabelPointProduct(string ids, string labelIds)
        {
            long labelId;
            if (!long.TryParse(labelIds, out labelId))
                return false;
            return productDal.Update("PointLabelId=" + labelId, string.Format("id in ({0}) AND IsPointProduct=1", ToSafeIdList(ids)));
        }

        /// <summary>
        /// 只保留数字Id，防止拼接SQL注入
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToSafeIdList(string ids)
        {
            List<string> idList = new List<string>();
            foreach (string part in ids.Trim(',').Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    idList.Add(id.ToString());
            }
            return string.Join(",", idList);
        }
        #endregion
    }
}
