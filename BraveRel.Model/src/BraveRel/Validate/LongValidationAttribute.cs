/*
 * MVC validation attribute for long values. On the server it rejects null, text that does not
 * parse as a long, and zero. On the client it only emits a rule named longcheck for a script
 * adapter of that name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Validate
{
    public class LongValidationAttribute : ValidationAttribute, IClientValidatable
    {
        /// <summary>
        /// FormatErrorMessage fills {0} with the display name.
        /// </summary>
        public LongValidationAttribute() : base("{0}不能为空")
        {
            
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            long output = 0;
            var str = string.Empty;

            if (value == null)
            {
                return new ValidationResult(str);
            }

            // "0" fails with the formatted message and "-3" passes. "9223372036854775808" is one
            // past the long maximum, so it does not parse and fails with an empty message, as null
            // and "1.5" do.
            if (long.TryParse(value.ToString(), out output))
            {
                if (output == 0)
                {
                    str = FormatErrorMessage(validationContext.DisplayName);
                    return new ValidationResult(str);
                }

                return ValidationResult.Success;
            }

            return new ValidationResult(str);
        }

        /// <summary>
        /// Yields a single rule, rendered by unobtrusive validation as data-val-longcheck with the
        /// formatted message.
        /// </summary>
        public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
        {
            var rule = new ModelClientValidationRule
            {
                ErrorMessage = FormatErrorMessage(metadata.GetDisplayName()),
                ValidationType = "longcheck"
            };
            yield return rule;
        }
    }
}
