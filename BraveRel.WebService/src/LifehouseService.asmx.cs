/*
 * Exposes ASMX web methods that read a manufacturer's styles, spaces, slideshow images,
 * LifeDecorate records and favourites, and that add or cancel favourites. Every web method first
 * gets a database name from manufacturersId through GetDbKey and returns an empty string when none
 * comes back. Otherwise that name is passed to each BLL object it creates. Results are serialized
 * to JSON with Json.NET, after GetImgURL fills the URL fields from each record's ids and stored
 * file name. Methods 01 to 09 return an empty string when their lookup yields null, while 10 to 13
 * serialize whatever FacoritesBll returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BraveRel.WebService
{
    using System.Web.Services;
    using BraveRel.Comm;
    using BraveRel.Model;
    using BraveRel.BLL;
    using BraveRel.Model.Enum;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

	/// <summary>
	/// LifehouseService 的摘要说明
	/// </summary>
	public class LifehouseService : System.Web.Services.WebService
	{
        /// <summary>
        /// 获取风格列表
        /// </summary>
        /// <param name="manufacturersId">所属厂家Id</param>
        /// <param name="quarazoDataId">代理商Id</param>
        /// <returns></returns>
        [WebMethod(Description = "01.获取风格列表")]
        public string GetStyleList(string manufacturersId, string quarazoDataId,bool isSupplier)
        {
            // The database name is passed to every BLL constructor below, so an unknown
            // manufacturer ends the call here with an empty string rather than an empty JSON
            // array.
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            // Only released rows (Release=1) whose CustomerId equals the manufacturer id are
            // fetched. The OrderIndex sort runs in memory after the fetch, so the JSON array is in
            // ascending OrderIndex.
            var list = new BLL.StyleData(dbName).GetModelList(string.Format("CustomerId='{0}' AND Release=1", manufacturersId.TransGuid())).OrderBy(a => a.OrderIndex).ToList();

            if (list != null)
            {
                return JsonConvert.SerializeObject(list);
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取空间列表
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        [WebMethod(Description = "02.获取空间列表")]
        public string GetSpaceList(string manufacturersId, string quarazoDataId,bool isSupplier)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }
            // Uses the same filter on CustomerId and Release, and the same in-memory ascending
            // OrderIndex sort, as GetStyleList, but for space records.
            var list = new BLL.SpaceData(dbName).GetModelList(string.Format("CustomerId='{0}' AND Release=1", manufacturersId.TransGuid())).OrderBy(a=>a.OrderIndex).ToList();

            if (list != null)
            {
                return JsonConvert.SerializeObject(list);
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取轮播图列表
        /// </summary>
        /// <param name="manufacturersId">所属厂家Id</param>
        /// <param name="quarazoDataId">代理商Id</param>
        /// <returns></returns>
        [WebMethod(Description = "03.获取轮播图列表")]
        public string GetLifeSlideShowList(string manufacturersId, string quarazoDataId)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            // Slides are filtered on ManufacturersId and Release=1, then sorted newest first by
            // CreateTime in memory.
            List<Model.LifeSlideShow> list = new BLL.LifeSlideShowBll(dbName).GetModelList(string.Format(" [ManufacturersId]='{0}' AND [Release]=1 ", manufacturersId.TransGuid())).OrderByDescending(t => t.CreateTime).ToList();

            if (list != null)
            {
                // The requesting manufacturer is the first path segment, the slide's own
                // ManufacturersId the second, and IdStr the folder. For example, IdStr 42 and
                // SlideImg a.jpg give /Upload/{manufacturer}/{slide
                // ManufacturersId}/LifeSlideShow/42/a.jpg.
                foreach (Model.LifeSlideShow t in list)
                {
                    //图片URL解析
                    t.SlideImgURL = this.GetImgURL(manufacturersId.TransGuid(), t.ManufacturersId, t.IdStr, t.SlideImg, AttachmentCategory.LifeSlideShow);
                }

                var listJson = JsonConvert.SerializeObject(list);

                return listJson;
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取轮播图详情
        /// </summary>
        /// <param name="manufacturersId">所属厂家Id</param>
        /// <param name="id">轮播图Id</param>
        /// <returns></returns>
        [WebMethod(Description = "04.获取轮播图详情")]
        public string GetLifeSlideShowInfo(string manufacturersId, string id)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            // The slide is found by its numeric id alone; manufacturersId only selects the
            // database.
            Model.LifeSlideShow model = new BLL.LifeSlideShowBll(dbName).GetModel(id.TransInt64());

            // Two URLs are built in the same folder: the full image, and a share image whose file
            // name is prefixed with the ImgSize.img200 enum name, so a.jpg becomes img200a.jpg.
            if (model != null)
            {
                //图片URL解析
                model.SlideImgURL = this.GetImgURL(manufacturersId.TransGuid(), model.ManufacturersId, model.IdStr, model.SlideImg, AttachmentCategory.LifeSlideShow);
                //分享图片URL解析
                model.SlideImgShareURL = this.GetImgURL(manufacturersId.TransGuid(), model.ManufacturersId, model.IdStr, ImgSize.img200.ToString() + model.SlideImg, AttachmentCategory.LifeSlideShow);

                var json = JsonConvert.SerializeObject(model);

                return json;
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取风格游列表
        /// </summary>
        /// <param name="manufacturersId">所属厂家Id</param>
        /// <param name="customerId">客户Id</param>
        /// <returns></returns>
        [WebMethod(Description = "05.获取风格游列表")]
        public string GetLifeDecorateList(string manufacturersId, string quarazoDataId, string customerId, string styleId, string spaceId, int pageIndex, int pageSize)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            LifeDecorateBll BLL = new LifeDecorateBll(dbName);
            ProductDataBll productBLL = new ProductDataBll(dbName);
            FacoritesBll facBLL = new FacoritesBll(dbName);
            int totalRow = 0;
            // The WHERE clause starts with released records of this manufacturer and is sorted
            // newest first. Style and space filters are appended below.
            string where = string.Format("[Release]=1 AND [ManufacturersId]='{0}'", manufacturersId.TransGuid());
            string order = "[CreateTime] DESC";
            // Each filter is added only when its parsed value is above zero. For example, styleId
            // 5 and spaceId 0 append just " AND StyleId=5", so all spaces are listed.
            if (styleId.TransInt64() > 0)
            {
                where += string.Format(" AND StyleId={0}", styleId.TransInt64());
            }
            if (spaceId.TransInt64() > 0)
            {
                where += string.Format(" AND SpaceId={0}", spaceId.TransInt64());
            }

            // GetListByView returns one page for pageSize and pageIndex and writes the total row
            // count into totalRow; only the page itself is serialized.
            var list = BLL.GetListByView(where, order, pageSize, pageIndex, out totalRow);

            if (list != null)
            {
                List<Model.Facorites> facList = new List<Model.Facorites>();
                // Favourites are looked up only for a given customer and a non-empty page, because
                // an empty page would produce an empty IN () list. Ids 7 and 9 give "ItemId IN
                // (7,9)", limited to the lifeDecorate favourite type. A null result becomes an
                // empty list, so the loop below needs no null check.
                if (!string.IsNullOrEmpty(customerId) && list.Count > 0)
                {
                    //获取是否收藏
                    facList = facBLL.GetModelList(string.Format("CustomerId='{0}' AND Type={1} AND ItemId IN ({2})", customerId.TransGuid(), (int)FacoritesType.lifeDecorate, string.Join(",", list.Select(t => t.Id)))) ?? new List<Model.Facorites>();
                }

                foreach (var item in list)
                {
                    //图片URL解析
                    item.CoverImgURL = this.GetImgURL(manufacturersId.TransGuid(), item.ManufacturersId, item.IdStr, item.CoverImg, AttachmentCategory.LifeDecorate);
                    // A decorate with no matching favourite falls back to a freshly constructed
                    // Facorites, so FacoritesId takes that object's default Id instead of failing
                    // on null.
                    var fac = facList.FirstOrDefault(t => t.ItemId == item.Id) ?? new Model.Facorites();

                    item.FacoritesId = fac.Id;
                }

                return JsonConvert.SerializeObject(list);
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取风格游详情
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        [WebMethod(Description = "06.获取风格游详情")]
        public string GetLifeDecorateInfo(string manufacturersId, string customerId, string id, int source)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            ProductDataBll productBLL = new ProductDataBll(dbName);
            LifeDecorateBll decorateBLL = new LifeDecorateBll(dbName);
            BLL.CustomerData customerBLL = new BLL.CustomerData(dbName);
            LifeDecorateVisitRecordBll visitBLL = new LifeDecorateVisitRecordBll(dbName);

            // A missing customer is replaced by an empty CustomerData, so its ManufacturersId,
            // ParentId and Id can still be passed to GetModelInfo.
            var cusM = (customerBLL.GetModel(customerId.TransGuid()) ?? new Model.CustomerData());

            // Unlike methods 07 and 09, the manufacturer and parent ids here come from the
            // customer record rather than from the request, and a fifth argument, false, is
            // passed.
            var model = decorateBLL.GetModelInfo(id.TransInt64(),cusM.ManufacturersId,cusM.ParentId,cusM.Id,false);
            if (model != null)
            {
                //图片URL解析
                model.CoverImgURL = this.GetImgURL(manufacturersId.TransGuid(), model.ManufacturersId, model.IdStr, model.CoverImg, AttachmentCategory.LifeDecorate);
                model.CoverImgShareURL = this.GetImgURL(manufacturersId.TransGuid(), model.ManufacturersId, model.IdStr, ImgSize.img200.ToString() + model.CoverImg, AttachmentCategory.LifeDecorate);

                // For each space image, LabelCount counts the entries in LifeImgLabelList whose
                // DecorateImageId equals the image id. SpaceImageURL is built under the
                // LifeDecorateSpace category in the decorate's IdStr folder.
                foreach (var img in model.LifeDecorateImgList)
                {
                    img.LabelCount = model.LifeImgLabelList.Count(t => t.DecorateImageId == img.Id);
                    img.SpaceImageURL = this.GetImgURL(manufacturersId.TransGuid(), model.ManufacturersId, model.IdStr, img.SaveName, AttachmentCategory.LifeDecorateSpace);

                }

                foreach (var item in model.LifeDecorateProductList)
                {
                }


                //增加访问记录
                visitBLL.AddRecord(customerId.TransGuid(), model.Id, source);

                //去掉模型特性值
                model.LifeProductList = new List<Model.ProductData>();
                // The visit is recorded with the caller's source value only when the decorate was
                // found. LifeProductList is replaced by an empty list first, so the JSON carries
                // an empty product list instead of the loaded products.
                return JsonConvert.SerializeObject(model);
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取风格游空间图片列表
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="decorateId">风格游id</param>
        /// <returns></returns>
        [WebMethod(Description = "07.获取风格游空间图片列表")]
        public string GetLifeDecorateSpaceImageList(string manufacturersId, string quarazoDataId, string customerId, string decorateId, int pageIndex, int pageSize)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }
            // Here GetModelInfo takes the manufacturer, quarazoDataId and customer straight from
            // the request, with four arguments.
            LifeDecorateBll decorateBLL = new LifeDecorateBll(dbName);

            List<Model.LifeDecorateImage> list = new List<Model.LifeDecorateImage>();
            //获取对象
            var model = decorateBLL.GetModelInfo(decorateId.TransInt64(), manufacturersId.TransGuid(), quarazoDataId.TransGuid(), customerId.TransGuid());
            //获取当前页图片集合
            if (model != null)
            {
                // Paging runs in memory over the whole image list. pageIndex 3 with pageSize 10
                // skips 20 images and returns the 21st to 30th. With pageIndex 1 or lower the skip
                // count is zero or negative, and Skip then starts at the first image.
                list = model.LifeDecorateImgList.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    // Label counts and URLs are filled only for images on the returned page.
                    Model.LifeDecorateImage img = list[i];
                    //获取标签个数
                    img.LabelCount = model.LifeImgLabelList.Count(t => t.DecorateImageId == img.Id);
                    //图片URL解析
                    img.SpaceImageURL = this.GetImgURL(manufacturersId.TransGuid(), model.ManufacturersId, model.IdStr, img.SaveName, AttachmentCategory.LifeDecorateSpace);

                }

                // Only the page of images is returned, not the decorate record that holds them.
                return JsonConvert.SerializeObject(list);
            }
            else
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// 获取风格游空间图片详情
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="imageId">图片ID</param>
        /// <returns></returns>
        [WebMethod(Description = "08.获取风格游空间图片详情")]
        public string GetLifeDecorateSpaceImageInfo(string manufacturersId, string quarazoDataId, string customerId, string imageId)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }
            LifeDecorateBll decorateBLL = new LifeDecorateBll(dbName);
            
            // The image is looked up by its numeric imageId together with the request's ids.
            var img = decorateBLL.GetSpaceImageInfo(manufacturersId.TransGuid(), manufacturersId.TransGuid(), customerId.TransGuid(), imageId.TransInt64());
            //获取对象
            if (img != null)
            {
                //图片URL解析
                img.SpaceImageURL = this.GetImgURL(manufacturersId.TransGuid(), manufacturersId.TransGuid(), img.DecorateIdStr, img.SaveName, AttachmentCategory.LifeDecorateSpace);

                // The URL uses the request's manufacturer for both the first and second path
                // segments, and the owning decorate's DecorateIdStr as the folder, so it matches
                // the folder used by the list methods.
                return JsonConvert.SerializeObject(img);
            }
            else
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// 获取风格游友情好礼
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="decorateId">风格游id</param>
        /// <returns></returns>
        [WebMethod(Description = "09.获取风格游友情好礼")]
        public string GetLifeDecorateProductList(string manufacturersId, string quarazoDataId, string customerId, string decorateId)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }
            LifeDecorateBll decorateBLL = new LifeDecorateBll(dbName);

            //获取对象
            var model = decorateBLL.GetModelInfo(decorateId.TransInt64(), manufacturersId.TransGuid(), quarazoDataId.TransGuid(), customerId.TransGuid());
            if (model != null)
            {
                // The decorate is loaded with the same four request ids as in
                // GetLifeDecorateSpaceImageList.
                foreach (var item in model.LifeDecorateProductList)
                {

                }

                // Only the decorate's LifeDecorateProductList is serialized, not the rest of the
                // record.
                return JsonConvert.SerializeObject(model.LifeDecorateProductList);
            }

            return string.Empty;
        }        

        /// <summary>
        /// 添加收藏
        /// </summary>
        /// <param name="manufacturersId">所属厂家Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="itemId">收藏物</param>
        /// <param name="type">类型：1-产品 2-风格游 3系列</param>
        /// <returns></returns>
        [WebMethod(Description = "10.新增收藏")]
        public string AddFacorites(string manufacturersId, string quarazoDataId, string customerId, string itemId, int type)
        {

            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            // FacoritesBll receives quarazoDataId, the customer, the numeric item id and the type.
            // Whatever it reports is serialized unchanged, so the response shape is defined there.
            var dicResult = new FacoritesBll(dbName).AddFacorites(quarazoDataId.TransGuid(),customerId.TransGuid(), itemId.TransInt64(), type);
            return JsonConvert.SerializeObject(dicResult);
        }

        /// <summary>
        /// 取消收藏
        /// </summary>
        /// <param name="manufacturersId">所属厂家Id</param>
        /// <param name="facId">收藏物Id</param>
        /// <returns></returns>
        [WebMethod(Description = "11.取消收藏")]
        public string CancelFacorites(string manufacturersId, string facId)
        {

            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }

            // The favourite is removed by its own id alone; the caller supplies no customer id.
            var dicResult = new FacoritesBll(dbName).CancelFacorites(facId.TransInt64());
            return JsonConvert.SerializeObject(dicResult);
        }

        /// <summary>
        /// 获取收藏产品列表
        /// </summary>
        /// <param name="manufacturersId">所属厂家ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <returns></returns>
        [WebMethod(Description = "12.获取收藏产品列表")]
        public string GetFacoritesProductList(string manufacturersId, string customerId, int pageIndex, int pageSize)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }
            // Paging and shaping of favourite products are left to FacoritesBll. This method only
            // picks the database and serializes the result.
            var dicResult = new FacoritesBll(dbName).GetFacoritesProductList(customerId.TransGuid(), pageIndex, pageSize);
            return JsonConvert.SerializeObject(dicResult);
        }

        /// <summary>
        /// 获取收藏风格游列表
        /// </summary>
        /// <param name="manufacturersId">所属厂家ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <returns></returns>
        [WebMethod(Description = "13.获取收藏风格游列表")]
        public string GetFacoritesDecorateList(string manufacturersId, string customerId, int pageIndex, int pageSize)
        {
            string dbName = this.GetDbKey(manufacturersId);
            if (string.IsNullOrEmpty(dbName))
            {
                return string.Empty;
            }
            // Works like GetFacoritesProductList but returns favourite decorates.
            var dicResult = new FacoritesBll(dbName).GetFacoritesDecorateList(customerId.TransGuid(), pageIndex, pageSize);
            return JsonConvert.SerializeObject(dicResult);
        }

        #region 私有方法
        /// <summary>
        /// 设置日期格式
        /// </summary>
        /// <param name="category">格式</param>
        /// <returns></returns>
        public IsoDateTimeConverter GetFormatDate(TimeTransCategory category)
        {
            // Builds a Json.NET IsoDateTimeConverter whose DateTimeFormat depends on category.
            // Lowercase hh gives a 12-hour hour and HH a 24-hour one, so 14:05 prints as 02:05
            // under DateTimeTotal_unSecond and as 14:05 under DateTimeTotalBigHour_unSecond. The
            // fff patterns add milliseconds after a space. Any category not listed falls back to
            // the 24-hour pattern without milliseconds.
            IsoDateTimeConverter idtc = new IsoDateTimeConverter();

            switch (category)
            {
                case TimeTransCategory.DateTimeTotal:
                    idtc.DateTimeFormat = "yyyy-MM-dd hh:mm:ss fff";
                    break;
                case TimeTransCategory.DateTimeTotal_unMilliSecond:
                    idtc.DateTimeFormat = "yyyy-MM-dd hh:mm:ss";
                    break;
                case TimeTransCategory.DateTimeTotal_unSecond:
                    idtc.DateTimeFormat = "yyyy-MM-dd hh:mm";
                    break;
                case TimeTransCategory.DateTimeTotalBigHour:
                    idtc.DateTimeFormat = "yyyy-MM-dd HH:mm:ss fff";
                    break;
                case TimeTransCategory.DateTimeTotalBigHour_unMilliSecond:
                    idtc.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                    break;
                case TimeTransCategory.DateTimeTotalBigHour_unSecond:
                    idtc.DateTimeFormat = "yyyy-MM-dd HH:mm";
                    break;
                case TimeTransCategory.Date:
                    idtc.DateTimeFormat = "yyyy-MM-dd";
                    break;
                case TimeTransCategory.Month:
                    idtc.DateTimeFormat = "yyyy-MM";
                    break;
                case TimeTransCategory.DateMD:
                    idtc.DateTimeFormat = "MM-dd";
                    break;
                default:
                    idtc.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
                    break;
            }
            return idtc;
        }

        private string GetDbKey(string manufacturersId)
        {
            // AccountBll is built without a database name, unlike the other BLL objects here,
            // since it is the source of that name.
            BLL.AccountBll proxyBLL = new AccountBll();

            // Each web method calls this once. A null or empty result is treated as an unknown
            // manufacturer and ends the request with an empty string.
            return proxyBLL.GetDbName(manufacturersId.TransGuid());
        }
        /// <summary>
        /// 获取图片URL地址
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="quarazoDataId">代理商ID</param>
        /// <param name="itemId">实体Id</param>
        /// <param name="fileName">图片名</param>
        /// <param name="category">类型</param>
        /// <returns></returns>
        private string GetImgURL(Guid manufacturersId, Guid quarazoDataId, string itemId, string fileName, AttachmentCategory category)
        {
            // A null or empty file name yields an empty string rather than a bare folder path.
            // Otherwise the result is a root-relative path
            // /Upload/{manufacturersId}/{quarazoDataId}/{category}/{itemId}/{fileName}, where the
            // Guids use their default hyphenated text form and the category appears as its enum
            // member name.
            if (!string.IsNullOrEmpty(fileName))
            {
                return string.Format("/Upload/{0}/{1}/{2}/{3}/{4}", manufacturersId, quarazoDataId, category.ToString(), itemId, fileName);
            }

            return "";
        }



        #endregion

    }
}
