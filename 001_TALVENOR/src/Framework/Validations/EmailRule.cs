/*
 * Validation rule that passes null or empty text and otherwise uses the DataAnnotations
 * email-address check.
 */
using TALVENOR.Features.Localization;
using System.ComponentModel.DataAnnotations;

namespace TALVENOR.Framework.Validations
{
    public class EmailRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public EmailRule()
        {
            ValidationMessage = Features.Localization.Resources.EmailAddressMsg;
        }

        public bool Check(string value)
        {
           // Empty text passes, so add IsNotNullOrEmptyRule when a value is required.
           return string.IsNullOrEmpty(value) || new EmailAddressAttribute().IsValid(value);
        }


    }
}
