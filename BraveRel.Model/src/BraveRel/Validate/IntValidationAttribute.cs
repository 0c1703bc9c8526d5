/*
 * MVC validation attribute for int values. On the server it rejects null, text that does not parse
 * as an int, and zero. On the client it only emits a rule named intcheck for a script adapter of
 * that name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Validate
{
    public class IntValidationAttribute : ValidationAttribute, IClientValidatable
    {
        /// <summary>
        /// FormatErrorMessage fills {0} with the display name.
        /// </summary>
        public IntValidationAttribute() : base("{0}不能为空")
        {

        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            int output = 0;
            var str = string.Empty;

            if (value == null)
            {
                return new ValidationResult(str);
            }

            // "0" fails with the formatted message and "-7" passes. "3.5" and 5000000000 (beyond
            // the int range) fail to parse, so they fail with an empty message, as null does.
            if (int.TryParse(value.ToString(), out output))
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
        /// Yields a single rule, rendered by unobtrusive validation as data-val-intcheck with the
        /// formatted message.
        /// </summary>
        public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
        {
            var rule = new ModelClientValidationRule
            {
                ErrorMessage = FormatErrorMessage(metadata.GetDisplayName()),
                ValidationType = "intcheck"
            };
            yield return rule;
        }
    }
}
