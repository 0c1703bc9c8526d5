/*
 * Runs DataAnnotations validation on a model and collects its error messages, then checks that a
 * packing with a zero length gets the expected message and loses it once the length is nonzero. It
 * also checks that enum members stored by the Model part read back their exact descriptions.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>Rules of the Model part: the BraveRel.Validate attributes that guard saved addresses and packings, and enum values that are stored.</summary>
    public class ModelValidationTests
    {
        static string[] Errors(object model)
        {
            var results = new System.Collections.Generic.List<ValidationResult>();
            // Passing true checks every property attribute, not only Required ones. The bool
            // result is ignored because the messages alone are asserted.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.Select(r => r.ErrorMessage).ToArray();
        }

        [Fact]
        public void PackingWithZeroDimensionIsRefused()
        {
            var packing = new ProductPackingData { Long = 0m, Width = 2m, Height = 3m };
            Assert.Contains("长(体积)不能为0", Errors(packing));
            // The same object is validated again. Only this message must vanish, and any other
            // errors may remain.
            packing.Long = 1.5m;
            Assert.DoesNotContain("长(体积)不能为0", Errors(packing));
        }

        [Fact]
        public void StoredOperationAndRateValuesReadBackAsTheirOwnMembers()
        {
            // Descriptions are compared exactly, so changing any description text fails here.
            Assert.Equal("批量修改商品类别", EnumData.GetEnumDescription(SynDataUpdateOperationTypeEnum.ProductInfo_BathCategory));
            Assert.Equal("订单修改", EnumData.GetEnumDescription(SynDataUpdateOperationTypeEnum.OrderInfo_Update));
            Assert.Equal("充值", EnumData.GetEnumDescription(YopRemitProductRateMap.RECHARGE));
            Assert.Equal("日结通加急服务（工作日）", EnumData.GetEnumDescription(YopRemitProductRateMap.REMIT_RJT_EXPRESS_WORKDAY));
            Assert.Equal("代发工资、报销、奖金", EnumData.GetEnumDescription(YopPayProductRateName.PAYROLL_CREDIT));
            Assert.Equal("劳务费、基于合作协议的营销推广费用", EnumData.GetEnumDescription(YopPayProductRateName.SPECAIL_EXPENSE));
        }
    }
}
