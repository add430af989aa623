/*
 * Validation rule that requires a non-empty password of a set length and character set.
 */
using TALVENOR.Features.Localization;
using System.Text.RegularExpressions;

namespace TALVENOR.Framework.Validations
{
    public class PasswordRule : IValidationRule<string>
    {
        /// <summary>
        /// Requires 7 to 20 characters, each an ASCII letter, a digit or one of . : ! @ # $ % ^
        /// &amp; * ( ). "abc1234" passes, while "abc123" (six characters) and "abc 1234" (a space)
        /// fail.
        /// </summary>
        const string pattern = "^([a-zA-Z0-9.:!@#$%^&*()]{7,20})$";

        public string ValidationMessage { get; set; }

        public PasswordRule()
        {
            ValidationMessage = Features.Localization.Resources.PasswordMatchMsg;
        }

        public bool Check(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            Match match = Regex.Match(value, pattern);

            if (match.Success)
                return true;
            else
                return false;
        }
    }
}
