/*
 * Extension validating email strings; null or empty counts as valid, so optional fields pass.
 */
using System.ComponentModel.DataAnnotations;

namespace TALVENOR.Extensions
{
    public static class EmailRuleExtension
    {
        public static bool IsEmailValid(this string value)
        {
            return string.IsNullOrEmpty(value) || new EmailAddressAttribute().IsValid(value);
        }
    }
}
