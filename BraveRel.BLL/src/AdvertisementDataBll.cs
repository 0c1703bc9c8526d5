/*
 * Business layer for banner images: it reads banner rows through AdvertisementDataDal, maps them
 * into View_Advertisement objects and copies a manufacturer's chosen banners to one or more
 * agencies. Each instance binds its DAL to the database name given at construction, and the
 * parameterless form stores an empty name. The copy path loads the source banners by manufacturer
 * and id and writes new rows per agency with DeleteAndAdd. Only after a successful write does it
 * copy each image file from the manufacturer's folder to the agency's folder, carrying on past
 * failures and reporting them in the returned flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 广告图 业务处理知识类
    /// </summary>
    public class AdvertisementDataBll : AdvertisementData
    {
        /// <summary>
        /// Kept so that CoypToAgency can build fresh objects on the same database name.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Set only inside CoypToAgency, where it serves the banner lookup through GetModelList.
        /// </summary>
        private AdvertisementDataBll advertisementBll;
        private AdvertisementDataDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AdvertisementDataBll()
        {
            // The parameterless form stores an empty name and builds the DAL with its own
            // parameterless constructor.
            _dbName = "";
            dal = new AdvertisementDataDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AdvertisementDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new AdvertisementDataDal(dbName);
        }

        /// <summary>
        /// Passes straight through to the DAL's parameterless overload and returns its list as is.
        /// </summary>
        public IList<View_Advertisement> GetAdvertisementList()
        {
            return dal.GetAdvertisementList();
        }

        /// <summary>
        /// 获取广告图
        /// </summary>
        /// <returns></returns>
        public List<View_Advertisement> GetAdvertisementList(string strwhere)
        {
            List<View_Advertisement> list = new List<View_Advertisement>();
            // The where text goes to the DAL unchanged; a null table or one without rows gives an
            // empty list, never null.
            DataTable dt = dal.GetAdvertisementList(strwhere);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    View_Advertisement advertisement_data = new View_Advertisement();
                    advertisement_data.Title = row["title"].ToString();
                    advertisement_data.Url = row["Url"].ToString();
                    advertisement_data.CreateTime = Transform.TransDateTime(row["CreateTime"].ToString());
                    advertisement_data.OrderIndex = Transform.TransInt32(row["OrderIndex"].ToString());
                    // ItemId and Pid both come from the itemId column: ItemId converted to a
                    // 64-bit number, Pid kept as the raw text.
                    advertisement_data.ItemId = Transform.TransInt64(row["itemId"].ToString());
                    advertisement_data.Pid = row["itemId"].ToString();
                    advertisement_data.ImgName = row["ImgName"].ToString();
                    advertisement_data.Category = Transform.TransInt32(row["Category"].ToString());
                    advertisement_data.Release = Transform.TransBool(row["Release"].ToString());
                    advertisement_data.ManufacturersId = row["ManufacturersId"].ToString();
                    advertisement_data.Adid = row["adid"].ToString();
                    advertisement_data.Item2Id = Transform.TransGuid(row["item2Id"].ToString());
                    // Id and Adid both come from the adid column, as a 64-bit number and as text.
                    advertisement_data.Id = Transform.TransInt64(row["adid"].ToString());
                    list.Add(advertisement_data);
                }
            }
            return list;
        }

        /// <summary>
        /// 更新 广告图 排序 
        /// </summary>
        public bool UpdateSort(long id)
        {
            return dal.UpdateSort(id);
        }

        /// <summary>
        /// 获取广告图最大排序号
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return dal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 检查广告图数量是否合法  最大可以5条
        /// </summary>
        public bool CheckCount(string where)
        {
            int adCount = dal.GetCount(where);
            // A new banner is allowed only while fewer than five rows match: counts 0 to 4 give
            // true, 5 or more give false.
            if (adCount < 5)
                return true;
            return false;
        }

        /// <summary>
        /// 复制到经销商 广告图
        /// </summary>
        public bool CoypToAgency(string agencyIds, string advertisementIds, Guid manuId, string phyRootPath)
        {
            // Lookups go through a new AdvertisementDataBll on the stored database name. dal is
            // replaced with one built on the same stored database name before any write.
            advertisementBll = new AdvertisementDataBll(_dbName);
            dal = new AdvertisementDataDal(_dbName);
            // An empty or whitespace agency list, banner list or root path ends the copy with
            // false before any lookup or write.
            if (string.IsNullOrWhiteSpace(agencyIds) || string.IsNullOrWhiteSpace(advertisementIds) || string.IsNullOrWhiteSpace(phyRootPath)) return false;
            List<string> advertisementIdList = new List<string>();
            // Banner ids are re-parsed as 64-bit numbers and rebuilt as text, so only numeric
            // entries reach the IN list; for example "12, x,34" becomes "12,34", and if none parse
            // the method returns false.
            foreach (string idStr in advertisementIds.Split(','))
            {
                long parsedId;
                if (long.TryParse(idStr.Trim(), out parsedId))
                    advertisementIdList.Add(parsedId.ToString());
            }
            if (advertisementIdList.Count == 0) return false;
            // Only banners owned by manuId among the given ids are loaded; ids that belong to
            // another manufacturer drop out without notice.
            var advertisementList = advertisementBll.GetModelList(string.Format(@"[ManufacturersId]='{0}' AND [Id] IN ({1})", manuId, string.Join(",", advertisementIdList)));
            List<Model.AdvertisementData> list = null;
            bool result = true;
            // Agency ids are split on commas without trimming, and each piece goes through
            // Transform.TransGuid.
            string[] agencyIdArray = agencyIds.Split(',');

            for (int i = 0; i < agencyIdArray.Length; i++)
            {
                Guid agencyId = Transform.TransGuid(agencyIdArray[i]);
                // A fresh list per agency; each banner is appended and DeleteAndAdd is called with
                // every banner built so far for that agency, so the third call for one agency
                // passes three rows.
                list = new List<Model.AdvertisementData>();
            
                for (int j = 0; j < advertisementList.Count; j++)
                {
                    // The new id names both the new row and its image folder, so the copied file
                    // lands where the new row points.
                    long adId = GetRandomId.CreateModelId();
                    //文件复制到相应的目录夹
                    string filedir = Path.Combine(phyRootPath, manuId.ToString(), AttachmentCategory.Advertisement.ToString(), advertisementList[j].Id.ToString());
                    string agencyfiledir = Path.Combine(phyRootPath, agencyId.ToString(), AttachmentCategory.Advertisement.ToString(), adId.ToString());

                    //实体
                    Model.AdvertisementData adveristData = new Model.AdvertisementData
                    {
                        Id = adId,
                        ImgName = advertisementList[j].ImgName,
                        ManufacturersId = agencyId,
                        Title = advertisementList[j].Title,
                        Url = string.Empty,
                        CreateTime = DateTime.Now,
                        OrderIndex = advertisementList[j].OrderIndex,
                        ItemId = 0,
                        Item2Id = Guid.Empty,
                        Category = 0,
                        Release = advertisementList[j].Release
                    };

                    // The new row takes image name, title, order index and release flag from the
                    // source; url, item links and category are reset, and CreateTime is the time
                    // of the copy.
                    list.Add(adveristData);
                    //写入
                    if (dal.DeleteAndAdd(list, agencyId))
                    {
                        // Files are copied only after the rows are written. A copy failure is
                        // logged and fails the result, but does not stop the remaining banners or agencies.
                        try
                        {
                            //写入成功之后复制文件
                            Directory.CreateDirectory(agencyfiledir);
                            // The destination folder is created even when the source folder or
                            // file is missing; in that case nothing is copied and no failure is
                            // recorded.
                            if (Directory.Exists(filedir))
                            {
                                string path = Path.Combine(filedir, advertisementList[j].ImgName);
                                string pathto =Path.Combine( agencyfiledir, advertisementList[j].ImgName);
                                if (File.Exists(path))
                                {
                                    // Overwrite is on, so a file of the same name already in the
                                    // agency folder is replaced.
                                    File.Copy(path, pathto, true);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                            result = false;
                        }
                    }
                    else
                    {
                        // A failed write skips the file copy for that banner and marks the result
                        // false, but both loops keep going.
                        result = false;
                    }
                }
            }

            // Returns true once the inputs pass validation and every write and file copy succeeds.
            return result;
        }
    }
}
