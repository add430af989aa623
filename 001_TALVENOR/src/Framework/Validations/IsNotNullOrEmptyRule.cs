/*
 * Validation rule that fails on null or empty text and reports the localized empty-field message.
 */
using TALVENOR.Features.Localization;

namespace TALVENOR.Framework.Validations
{
    public class IsNotNullOrEmptyRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public IsNotNullOrEmptyRule()
        {
            ValidationMessage = Features.Localization.Resources.FieldEmptyMsg;
        }

        public bool Check(string value)
        {
            // Whitespace such as " " passes; only null and zero-length text fail.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            return true;
        }
    }
}
