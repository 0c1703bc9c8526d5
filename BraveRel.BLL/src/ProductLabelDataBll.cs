/*
 * Adds business rules on top of the label data layer for product labels. Distributing a label
 * builds one link row per agency customer, plus one for the label's own customer when IsAgency is
 * set. The label and its rows then go to the data layer in one call, either normally or by bulk
 * copy. Deletion first asks the product data layer whether any released product still uses the
 * label. The listing methods read a view and map its rows to label models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.BLL;
using System.Data;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// WelleLix_ProductLabelData数据访问类:WelleLix_ProductLabelData
	/// </summary>
	public class ProductLabelDataBll : ProductLabelData
	{
		/// <summary>
		/// Keeps the database name so that the product data layer created in CheckAndDelete targets
		/// the same database as the label data layer. The parameterless constructor leaves it
		/// empty.
		/// </summary>
		private string _dbName;
        private ProductLabelDataDal dal;
        /// <summary>
        /// Neither constructor sets this; it is created anew on each CheckAndDelete call.
        /// </summary>
        private ProductDataDal productDal;

        public ProductLabelDataBll()
        {
            _dbName = "";
            dal = new ProductLabelDataDal();
        }
        public ProductLabelDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            dal = new ProductLabelDataDal(dbName);
        }

        public bool UpdateSort(long id)
        {
            return dal.UpdateSort(id);
        }

        public List<Model.ProductLabelData> GetListFromView(string wheres)
        {
            DataTable dt = dal.GetListFromView(wheres);
            return DataTableToList(dt);
        }

        public List<Model.ProductLabelData> GetListFromView()
        {
            return GetListFromView(null);
        }

        public bool AddWithMultiLevel(List<Model.MultiLevelLabel> list)
        {
            // Forwards prebuilt link rows and passes null in place of a label, so only the rows
            // reach the data layer.
            return dal.AddWithMultiLevel(null, list);
        }

        public bool AddWithMultiLevel(Model.ProductLabelData item, List<Model.CustomerData> agencyList)
        {
            // Example: with three agency customers and IsAgency true, four rows are built, each
            // with a fresh id, this label's Id, OrderIndex 0 and Release true. With IsAgency false
            // only the three remain. agencyList must not be null, because Count() on it would
            // throw.
            List<Model.MultiLevelLabel> list = new List<Model.MultiLevelLabel>();
            for (int i = 0; i < agencyList.Count(); i++)
            {
                Model.MultiLevelLabel mi = new Model.MultiLevelLabel
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuLabelId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(mi);
            }
            //如果可以分发则自己也要添加一条
            if (item.IsAgency)
            {
                Model.MultiLevelLabel mi = new Model.MultiLevelLabel
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuLabelId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(mi);
            }
            
            return dal.AddWithMultiLevel(item, list);
        }

        public bool AddWithMultiLevelBulkCopy(Model.ProductLabelData item, List<Model.CustomerData> agencyList)
        {
            // Builds the same rows as AddWithMultiLevel, but the data layer writes them by bulk
            // copy.
            List<Model.MultiLevelLabel> list = new List<Model.MultiLevelLabel>();
            for (int i = 0; i < agencyList.Count(); i++)
            {
                Model.MultiLevelLabel mi = new Model.MultiLevelLabel
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuLabelId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(mi);
            }
            //如果可以分发则自己也要添加一条
            if (item.IsAgency)
            {
                Model.MultiLevelLabel mi = new Model.MultiLevelLabel
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuLabelId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(mi);
            }
            return dal.AddWithMultiLevelBulkCopy(item, list);
        }
        /// <summary>
        /// 检测是否可以删除
        /// </summary>
        /// <param name="id">标签Id</param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            productDal = new ProductDataDal(_dbName);
            ReturnData returnData = new ReturnData();
            // A label counts as in use only when a product has this LabelId and Release set to 1,
            // so unreleased products do not block deletion. The id is a long, so the formatted
            // filter holds only digits.
            if (productDal.Exists(string.Format("[LabelId]={0} AND [Release]=1", id)))
            {
                returnData.Message = "该商品标签正在使用，不能删除";
                return returnData;
            }
            // Result becomes true only when DeleteWithMultiLevel reports success; otherwise the
            // message asks the user to refresh and retry.
            if (dal.DeleteWithMultiLevel(id))
            {
                returnData.Result = true;
            }
            else
            {
                returnData.Message = "删除失败，刷新重试";
            }
            return returnData;
        }

        public int GetOrderIndexMax(string wheres)
        {
            return dal.GetOrderIndexMax(wheres);
        }
	}
}
