/*
 * Creates one default promotion-rule text record for a customer when no released one exists yet.
 * InitialRuleDescription builds the record with a fixed title and the HTML in RuleDescription.
 * InitialImage then copies a template picture into a folder named after the new record, and only
 * after that is the record inserted through the inherited Add. Each outcome is reported through a
 * ReturnData whose Message tells which step ended the call.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.IO;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 推广规则文案 业务逻辑类DistributionRuleDescriptionBll 的摘要说明。
    /// </summary>
    public class DistributionRuleDescriptionBll : DistributionRuleDescription
    {
        private string _dbName;
        private BraveRel.DAL.DistributionRuleDescriptionDal disRuleDescDal;
        /// <summary>
        /// Default HTML body copied into DescriptionContent of every record this class creates
        /// automatically; because it is a public field, it can be replaced before
        /// InitialRuleDescription is called.
        /// </summary>
        public string RuleDescription = "<p><strong>一、推广方式</strong></p><p>1、“我的团队”招募：拥有“我的团队”功能的分销员A，可生成专属团队招募海报（在“我的团队—招募分销员”完成）并推荐给好友B，若B提交申请且审核通过成为分销员，B的绑定消费者在完成消费后A可获取佣金。</p><p>2、商品推广：在【分销中心—商品推广】中，可将意向分享的商品分享推荐给好友，好友通过二维码/链接进入查看商品详情后将与分销员形成绑定关系，完成绑定后，好友完成消费分销员可获得佣金。</p><p>3、每位消费者只能与一名分销员绑定，一旦绑定后，不会再与其他分销员绑定。</p><p>4、已存在绑定关系的消费者B，通过任何线上途径进行商品购买，其绑定分销员均可获得佣金。</p><p><br/></p><p><strong>二、佣金规则</strong></p><p>1、订单最多支持一级返佣、二级返佣，以商家设置为准。商家关闭微分销功能后，分销员不再获取佣金；分销员被商家禁用后，分销员不再获取佣金。</p><p>2、佣金比例、金额以商家设置为准。</p><p>3、佣金计算基数以订单实际支付金额为准，若订单参与折扣、促销、优惠券等活动，则系统会自动计算每笔订单实际支付金额并按照实际返佣设置发放佣金。</p><p>4、退款订单不参与分佣。</p><p><br/></p>";
        public DistributionRuleDescriptionBll()
        {
            _dbName = "";
            disRuleDescDal = new BraveRel.DAL.DistributionRuleDescriptionDal();
        }
        public DistributionRuleDescriptionBll(string dbName)
            : base( dbName)
        {
            _dbName = dbName;
            disRuleDescDal = new BraveRel.DAL.DistributionRuleDescriptionDal(dbName);
        }

        /// <summary>
        /// Result is true both when a released record already exists and when a new one is added.
        /// It is false when the image copy fails, when Add fails or when an exception is thrown.
        /// </summary>
        public ReturnData InitialRuleDescription(Guid mId,Guid customerId)
        {
            Model.DistributionRuleDescription ruleModel = null;
            // Starts as a failure so that any early return that does not set Result reports false.
            ReturnData result = new ReturnData() { Message = "初始化分销规则文案失败" };
            try
            {
                // The check uses only CustomerId with Release=1, so a released record under any
                // manufacturer counts as existing.
                if (Exists(string.Format(" CustomerId='{0}' and Release=1", customerId)))
                {
                    result.Result = true;
                    result.Message = "分销规则文案已存在";
                    return result;
                }
                // The Id generated here also names the target image folder, and ImgPath stays
                // empty until InitialImage fills it.
                ruleModel = new Model.DistributionRuleDescription()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = mId,
                    CustomerId=customerId,
                    Title="微分销规则",
                    ImgSource=1,
                    ImgPath="",
                    DescriptionContent=RuleDescription,
                    Release=true,
                    Creater="Auto",
                    CreateTime=DateTime.Now,
                    UpdateTime=DateTime.Now
                };
                // The image must be copied before Add so that the inserted record already carries
                // the copied file name; if the copy fails, nothing is inserted.
                if(InitialImage(ruleModel,mId,customerId)==false)
                {
                    result.Message = "初始化分销规则文案图片失败";
                    return result;
                }
                if(Add(ruleModel)==false)
                {
                    result.Message = "自动生成分销规则文案失败";
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into a failed ReturnData instead of propagating
                // to the caller.
                ExceptionHandler.HandleException(ex);
                result.Message = "生成分销规则文案错误";
                return result;
            }
            result.Message = "自动生成分销规则文案成功";
            result.Result = true;
            return result;
        }
        /// <summary>
        /// Returns false if the template folder is missing or any file step throws. On success it
        /// sets only the new file name, not the full path, into ruleModel.ImgPath.
        /// </summary>
        private bool InitialImage(Model.DistributionRuleDescription ruleModel, Guid mId, Guid customerId)
        {
            string pPath = SystemPath.PhysicalUploadFilePath;
            // Builds the folder {upload root}Upload/{mId}/{customerId}/{category name}/{record
            // Id}/, so each record gets its own folder.
            string targetPath = string.Format(@"{0}{1}/{2}/{3}/{4}/{5}/", pPath, "Upload", mId, customerId, AttachmentCategory.微分销规则, ruleModel.Id);

            // 获取默认文案图片，拷贝到目标上传文件夹，并修改上传图片路径
            // 获取分销模板图片文件
            string sourcePath = string.Format(@"{0}/{1}", SystemPath.PhysicalApplicationPath, @"Content/images/Distribution");
            string sourceFile = "RuleDescription.png";
            // 复制更改文件名
            string targetFileName = FileHelper.GetRandomFileName(sourceFile);
            try
            {
                // Only the folder is checked here; a missing RuleDescription.png surfaces as an
                // exception from File.Copy and is caught below.
                if (!System.IO.Directory.Exists(sourcePath))
                {
                    return false;
                }
                if (!System.IO.Directory.Exists(targetPath))
                {
                    // CreateDirectory also creates any missing parent folders along the path.
                    System.IO.Directory.CreateDirectory(targetPath);
                }
                // The overwrite flag replaces an existing file with the same name instead of
                // throwing.
                System.IO.File.Copy(Path.Combine(sourcePath, sourceFile), Path.Combine(targetPath, targetFileName), true);
                ruleModel.ImgPath = targetFileName;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }
    }

}
