/*
 * Creates the two default distribution posters for a customer, one to recruit distributors and one
 * to promote the shop. InitialPoster does nothing when a released poster already exists for the
 * customer. Otherwise, for each poster it first copies sample images into that poster's upload
 * folder through InitialPosterImg, then adds the record, and stops at the first failure. The file
 * names stored on each record match the ones InitialPosterImg copies for that poster type.
 */
using System;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 分销员商城推荐表业务逻辑层
    /// </summary>
    public class DistributionLibraryBll : DistributionLibrary
    {
        #region 属性
        /// <summary>
        /// 数据库名公共属性
        /// </summary>
        private string _dbName;
        #endregion

        #region 构造函数
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionLibraryBll()
        {
            _dbName = "";
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionLibraryBll(string dbName):base(dbName)
        {
            _dbName = dbName;
        }
        #endregion
        #endregion

        #region 成员方法
        #region 初始化生成海报 InitialPoster
        /// <summary>
        /// 初始化生成海报
        /// </summary>
        /// <param name="mId">商家ID</param>
        /// <param name="customerId">客户Id</param>
        /// <returns></returns>
        public ReturnData InitialPoster(Guid mId, Guid customerId)
        {
            Model.DistributionLibrary model = null;
            ReturnData rd = new ReturnData();
            try
            {
                string imgFileNameOne = "Img1.png";
                string compositePathOne = "Recruit.png";
                string imgFileNameTwo = "Img2.png";
                string compositePathTwo = "Shop.png";

                // Any released poster row for this customer counts, whatever its type, and the
                // method returns Result true without changes.
                if (Exists(string.Format(" QuarazoDataId='{0}' and Release=1", customerId)))
                {
                    rd.Result = true;
                    rd.Message = "海报已存在";
                    return rd;
                }

                #region 招募海报
                // The recruit poster has type DistributionUser; its image and composite names are
                // the files InitialPosterImg copies for that type.
                model = new Model.DistributionLibrary();
                model.Id = GetRandomId.CreateModelId();
                model.ManufacturersId = mId;
                model.QuarazoDataId = customerId;
                model.DistributionType = (int)DistributionPosterType.DistributionUser;
                model.GatherInfo = "IsRealName,IsWXNumber,IsBirthDate";
                model.IsAudit = true;
                model.ImgPath = imgFileNameOne;
                model.ImgSource = (int)DistributionPosterMedium.WeixinPlatform;
                model.PosterModule = (int)PosterModuleType.DistributionOne;
                model.PosterContent = "<p>招募海报</p>";
                model.CompositePath = compositePathOne;
                model.QRCodePath = "";
                model.Release = true;
                model.Creater = "Auto";
                model.CreateTime = DateTime.Now;
                model.Modifier = "Auto";
                model.UpdateTime = DateTime.Now;
                // GatherInfo is rewritten by SetRuleID from the field list set above and a freshly
                // generated id; the shop poster keeps an empty value.
                model.GatherInfo = new Model.DistributionLibrary().SetRuleID(model.GatherInfo, GetRandomId.CreateModelId(), false);

                // Images are copied before the record is added, so a copy failure leaves no row,
                // while an Add failure leaves the copied files behind; each failure returns with
                // only the message set.
                if (!InitialPosterImg(model.Id, mId, customerId, (int)DistributionPosterType.DistributionUser))
                {
                    rd.Message = "自动生成招募海报图片失败";
                    return rd;
                }
                if (!Add(model))
                {
                    rd.Message = "自动生成招募海报失败";
                    return rd;
                }
                #endregion

                #region 店铺推广海报
                // The shop poster reuses the variable; if any later step fails, the recruit poster
                // already added stays in place.
                model = new Model.DistributionLibrary();
                model.Id = GetRandomId.CreateModelId();
                model.ManufacturersId = mId;
                model.QuarazoDataId = customerId;
                model.DistributionType = (int)DistributionPosterType.DistributionBuyer;
                model.GatherInfo = "";
                model.IsAudit = true;
                model.ImgPath = imgFileNameTwo;
                model.ImgSource = (int)DistributionPosterMedium.WeixinPlatform;
                model.PosterModule = (int)PosterModuleType.DistributionTwo;
                model.PosterContent = @"<p><span style=""font-size: 16px;"">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; 超值好物，实惠价格</span></p><p><span style=""font-size: 16px;"">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; <span style=""font-size: 14px;"">省心省钱，购物无忧</span></span><br/></p>---<p><span style=""font-size: 10px;"">长按二维码识别</span><br/></p>";
                model.CompositePath = compositePathTwo;
                model.QRCodePath = "";
                model.Release = true;
                model.Creater = "Auto";
                model.CreateTime = DateTime.Now;
                model.Modifier = "Auto";
                model.UpdateTime = DateTime.Now;

                if (!InitialPosterImg(model.Id, mId, customerId, (int)DistributionPosterType.DistributionBuyer))
                {
                    rd.Message = "自动生成店铺推广海报图片失败";
                    return rd;
                }
                if (!Add(model))
                {
                    rd.Message = "自动生成店铺推广海报失败";
                    return rd;
                }
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions from either poster end here with one generic message, so the caller
                // cannot tell which step failed.
                ExceptionHandler.HandleException(e);
                rd.Message = "生成海报错误";
                return rd;
            }
            // Reached only when both image sets and both records were created.
            rd.Message = "自动生成海报成功";
            rd.Result = true;

            return rd;
        }
        #endregion

        #region 初始化海报 --InitialPosterImg
        /// <summary>
        /// 初始化海报图片
        /// </summary>
        /// <param name="id">商城推荐ID</param>
        /// <param name="mId">商户ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="posterType">海报类型</param>
        private bool InitialPosterImg(long id,Guid mId,Guid customerId,int posterType)
        {
            string imgFileName = "";
            string imgRelPath = "";
            string imgProRelPath = "";
            // Wrapper for callers that only need the success flag; the three paths are discarded.
            return InitialPosterImg(id, mId, customerId, posterType, out imgFileName, out imgRelPath, out imgProRelPath);
        }
        /// <summary>
        /// Copies the sample images for one poster and reports the file name and paths relative to
        /// the upload root; the out values are assigned only after every copy succeeds.
        /// </summary>
        public bool InitialPosterImg(long id, Guid mId, Guid customerId, int posterType,out string imgFileName,out string imgRelPath,out string imgProRelPath)
        {
            imgFileName = "";
            imgRelPath = "";
            imgProRelPath = "";

            string rootPath = SystemPath.PhysicalUploadFilePath;

            // The folder is the upload root, then Upload, mId, customerId, the category, id and
            // the poster type's enum name. rootPath is joined with no separator, so it must end
            // with one.
            string distributionLibraryPath = string.Format("{0}{1}/{2}/{3}/{4}/{5}/{6}",
              rootPath, "Upload", mId, customerId, AttachmentCategory.DistributionLibrary, id, (DistributionPosterType)posterType);
            //实际保存路径
            string savePath = string.Format("{0}/{1}", distributionLibraryPath, "ImgPath");
            //Content下样例图片地址
            string exampleImgPath = string.Format("{0}/{1}", SystemPath.PhysicalApplicationPath, "Content/images/Distribution");

            // Any posterType other than DistributionUser is treated as the shop poster.
            string imgOne = posterType == (int)DistributionPosterType.DistributionUser ? "Img1.png" : "Img2.png";
            string imgTwo = posterType == (int)DistributionPosterType.DistributionUser ? "Recruit.png" : "Shop.png";
            try
            {
                //检查样例图片是否存在
                if (!System.IO.Directory.Exists(exampleImgPath))
                {
                    // Without the sample folder, nothing is copied and false is returned.
                    return false;
                }
                if (!System.IO.Directory.Exists(savePath))
                {
                    System.IO.Directory.CreateDirectory(savePath);
                }

                // Existing files are overwritten, so a repeat call for the same id refreshes the
                // copies. The main image and its Pro_ copy go into ImgPath and the composite image
                // into the poster folder itself; a missing sample file throws and ends in the
                // catch.
                System.IO.File.Copy(System.IO.Path.Combine(exampleImgPath, imgOne), System.IO.Path.Combine(savePath, imgOne), true);
                System.IO.File.Copy(System.IO.Path.Combine(exampleImgPath, "Pro_"+imgOne), System.IO.Path.Combine(savePath, "Pro_" + imgOne), true);
                System.IO.File.Copy(System.IO.Path.Combine(exampleImgPath, imgTwo), System.IO.Path.Combine(distributionLibraryPath, imgTwo), true);

                imgFileName = imgOne;
                // Relative paths are made by removing rootPath from the full path with
                // string.Replace.
                imgRelPath = System.IO.Path.Combine(savePath, imgOne).Replace(rootPath, "");
                imgProRelPath = System.IO.Path.Combine(savePath, "Pro_" + imgOne).Replace(rootPath, "");
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
