/*
 * Adds business rules on top of the packing data layer for product packings, following the same
 * pattern as labels. Distributing a packing builds one link row per agency customer, plus one for
 * the packing's own customer when IsAgency is set, and passes them with the packing to the data
 * layer. Deletion is refused while a released product still references the packing. The listing
 * methods read a view, either whole or paged, and map its rows to packing models, and
 * GetPackingName reduces a single lookup to its name.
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
	/// WelleLix_ProductPackingData数据访问类:WelleLix_ProductPackingData
	/// </summary>
	public class ProductPackingDataBll : ProductPackingData
	{
		/// <summary>
		/// Read only when CheckAndDelete creates the product data layer, so that both layers
		/// address the same database.
		/// </summary>
		private string _dbName;
        private ProductPackingDataDal packingDal;
        private ProductDataDal productDal;
        public ProductPackingDataBll() 
        {
            _dbName = "";
            packingDal = new ProductPackingDataDal();
        }

        public ProductPackingDataBll(string dbName)
        {
            _dbName = dbName;
            packingDal = new ProductPackingDataDal(dbName);
        }

        /// <summary>
        /// 上移或下移
        /// </summary>
        public bool UpdateSort(long id) 
        {
            return packingDal.UpdateSort(id);
        }

        public int GetOrderIndexMax(string wheres) 
        {
            return packingDal.GetOrderIndexMax(wheres);
        }
        /// <summary>
        /// 检测是否可以删除
        /// </summary>
        /// <param name="id">包装Id</param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            productDal = new ProductDataDal(_dbName);
            ReturnData returnData = new ReturnData();
            // Only products with this PackingId and Release = 1 block deletion. In that case the
            // method returns before any delete is attempted and leaves Result untouched.
            if (productDal.Exists(string.Format("[PackingId]={0} AND [Release]=1", id)))
            {
                returnData.Message = "该商品包装正在使用，不能删除";
                return returnData;
            }
            if (packingDal.DeleteWithMultiLevel(id))
            {
                returnData.Result = true;
            }
            else 
            {
                returnData.Message = "删除失败，刷新重试";
            }
            return returnData;
        }

        /// <summary>
        /// 根据Id获取商品包装名称
        /// </summary>
        /// <param name="lPackingId"></param>
        /// <returns></returns>
        public string GetPackingName(long lPackingId)
        {
            // An empty string is returned when GetModel finds no packing for the id, so callers
            // cannot tell a missing packing from one whose name is empty.
            string packingName = string.Empty;
            Model.ProductPackingData packingData = packingDal.GetModel(lPackingId);
            if (packingData != null)
            {
                packingName = packingData.Name;
            }
            return packingName;
        }

        public List<Model.ProductPackingData> GetListFromView(string wheres)
        {
            DataTable dt = packingDal.GetListFromView(wheres);
            return DataTableToList(dt);
        }

        public List<Model.ProductPackingData> GetListFromView() {
            return GetListFromView(null);
        }

        /// <summary>
        /// 获得数据列表 用View
        /// </summary>
        public virtual List<Model.ProductPackingData> GetListFromView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The filter, ordering and paging values go straight to the data layer, which also
            // fills Counts; the table it returns is then mapped to models.
            DataTable dt = packingDal.GetListFromView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        public bool AddWithMultiLevel(Model.ProductPackingData item, List<Model.CustomerData> agencyList)
        {
            List<Model.MultiLevelPacking> list = new List<Model.MultiLevelPacking>();
            // Example: two agency customers with IsAgency false give two rows, and IsAgency true
            // adds a third for item.CustomerId. Each row gets a new id, this packing's Id,
            // OrderIndex 0 and Release true.
            for (int i = 0; i < agencyList.Count(); i++)
            {
                Model.MultiLevelPacking mi = new Model.MultiLevelPacking
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuPackingId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(mi);
            }
            //如果可以分发则自己也要添加一条
            if (item.IsAgency)
            {
                Model.MultiLevelPacking mi = new Model.MultiLevelPacking
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuPackingId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(mi);
            }
            return packingDal.AddWithMultiLevel(item, list);
        }
	}
}
