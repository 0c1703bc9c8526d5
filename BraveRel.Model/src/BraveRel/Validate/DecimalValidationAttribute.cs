/*
 * MVC validation attribute for decimal values. On the server it rejects a value that is null, does
 * not parse, or parses to zero. On the client it only emits a rule named decimalcheck, which a
 * script adapter of that name must handle.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Validate
{
    public class DecimalValidationAttribute : ValidationAttribute, IClientValidatable
    {
        /// <summary>
        /// FormatErrorMessage fills the {0} in this base message with the property's display name.
        /// </summary>
        public DecimalValidationAttribute() : base("{0}不能为空")
        {

        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            decimal output = 0;
            var str = string.Empty;

            if (value == null)
            {
                return new ValidationResult(str);
            }

            // Parses value.ToString() with the current culture. "0.00" parses to zero and gets the
            // formatted message, "12.5" and "-1.5" pass, and null or "abc" fail with an empty
            // message.
            if (decimal.TryParse(value.ToString(), out output))
            {
                if (output == decimal.Zero)
                {
                    str = FormatErrorMessage(validationContext.DisplayName);
                    return new ValidationResult(str);
                }

                return ValidationResult.Success;
            }

            return new ValidationResult(str);
        }

        /// <summary>
        /// Yields one rule, which unobtrusive validation renders as data-val-decimalcheck carrying
        /// the same formatted message.
        /// </summary>
        public IEnumerable<ModelClientValidationRule> GetClientValidationRules(ModelMetadata metadata, ControllerContext context)
        {
            var rule = new ModelClientValidationRule
            {
                ErrorMessage = FormatErrorMessage(metadata.GetDisplayName()),
                ValidationType = "decimalcheck"
            };
            yield return rule;
        }
    }
}
