/*
 * Validation rule that accepts empty text or text made only of allowed characters.
 */
namespace TALVENOR.Framework.Validations
{
    public class NotAllowSpecialCharRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public NotAllowSpecialCharRule()
        {
            ValidationMessage = Features.Localization.Resources.SpecialCharValidationMsg;
        }

        public bool Check(string value)
        {
            // Inside a character class \b means backspace, so the allowed characters are ASCII
            // letters, digits, space and backspace. "Ann Lee 2" passes, while "José" and "a-b"
            // fail.
            var rRegex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9 \b]+$");
            return string.IsNullOrEmpty(value) || rRegex.IsMatch(value);
        }
    }
}
