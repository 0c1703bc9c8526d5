/*
 * Builds the built-in poster choices in memory without touching the database. For the product or
 * activity poster type it returns three items whose fields are fixed except for a fresh id and the
 * creation time. Any other type value gives an empty list. Each item's URL points at a file under
 * a fixed content folder.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 海报图片业务类。
    /// </summary>
    public class MaterialPosterBll : MaterialPoster
    {
        private MaterialPosterDal dal;
        public MaterialPosterBll()
        {
            dal = new MaterialPosterDal();
        }
        public MaterialPosterBll(string dbKey)
            : base(dbKey)
        {
            dal = new MaterialPosterDal(dbKey);
        }

        /// <summary>
        /// 获取系统海报
        /// </summary>
        /// <param name="type">1:商品海报2:活动海报</param>
        /// <returns></returns>
        public List<Model.MaterialPoster> GetSystemMaterialPosterList(int type)
        {
            // Site-relative folder that holds the built-in poster images; ImgUrl is this folder
            // joined with the file name.
            string defaultUrl = "/Content/images/imagePoster";
            List<Model.MaterialPoster> list = new List<Model.MaterialPoster>();
            // One variable is reused for each new item; every loop pass assigns a new object
            // before adding it, so list entries are distinct.
            Model.MaterialPoster item = null;
            if (type == (int)Model.Enum.MaterialPosterType.ProductPoster)
            {
                // Exactly three product posters are produced, named pro_1.png through pro_3.png.
                for (int i = 0; i < 3; i++)
                {
                    // j runs 1 to 3 and serves as both the file number and OrderIndex, so i = 0
                    // gives pro_1.png with OrderIndex 1.
                    int j = i + 1;
                    string fileName = string.Format("pro_{0}.png", j);
                    item = new Model.MaterialPoster()
                    {
                        Id = GetRandomId.CreateModelId(),
                        AffidataId = Guid.Empty,
                        Type = type,
                        ImgName = fileName,
                        UseState = 1,
                        IsOnlyQRCode = false,
                        CreateTime = DateTime.Now,
                        Creater = "system",
                        OrderIndex = j,
                        Release = true
                    };
                    // ImgUrl and IsSystem are set after the initializer; for j = 2 the URL becomes
                    // /Content/images/imagePoster/pro_2.png.
                    item.ImgUrl = defaultUrl + "/" + fileName;
                    item.IsSystem = true;
                    list.Add(item);
                }
            }
            else if(type == (int)Model.Enum.MaterialPosterType.ActivityPoster){
                // The activity branch mirrors the product branch but uses the ac_ prefix, for
                // example ac_3.png for the third item.
                for (int i = 0; i < 3; i++)
                {
                    int j = i + 1;
                    string fileName = string.Format("ac_{0}.png", j);
                    item = new Model.MaterialPoster()
                    {
                        Id = GetRandomId.CreateModelId(),
                        AffidataId = Guid.Empty,
                        Type = type,
                        ImgName = fileName,
                        UseState = 1,
                        IsOnlyQRCode = false,
                        CreateTime = DateTime.Now,
                        Creater = "system",
                        OrderIndex = j,
                        Release = true
                    };
                    item.ImgUrl = defaultUrl + "/" + fileName;
                    item.IsSystem = true;
                    list.Add(item);
                }
            }
            
            // Callers always get a list, never null; an unrecognised type yields zero items.
            return list;
        }
    }
}
