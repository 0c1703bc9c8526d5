using System.ComponentModel.DataAnnotations;
using System.Linq;
using BraveRel.Model;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>Rules of the Model part: the BraveRel.Validate attributes that guard saved addresses and packings.</summary>
    public class ModelValidationTests
    {
        static string[] Errors(object model)
        {
            var results = new System.Collections.Generic.List<ValidationResult>();
            // validateAllProperties true makes the property attributes run, not only Required.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.Select(r => r.ErrorMessage).ToArray();
        }

        [Fact]
        public void PackingWithZeroDimensionIsRefused()
        {
            var packing = new ProductPackingData { Long = 0m, Width = 2m, Height = 3m };
            Assert.Contains("长(体积)不能为0", Errors(packing));
            // A fractional length passes, so only zero is refused.
            packing.Long = 1.5m;
            Assert.DoesNotContain("长(体积)不能为0", Errors(packing));
        }
    }
}
