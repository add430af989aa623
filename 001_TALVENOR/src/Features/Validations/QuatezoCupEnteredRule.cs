/*
 * Fails only when a cup entry is given and is not registered; a null value passes, and the failure
 * text comes from the shared localized resources.
 */
namespace TALVENOR.Features.Validations
{
    using TALVENOR.Features.Localization;
    using TALVENOR.Framework.Validations;
    using Entries.Models;

    public class QuatezoCupEnteredRule : IValidationRule<EntryQUATEZOCup>
    {
        public QuatezoCupEnteredRule()
        {
            this.ValidationMessage = Resources.EntryEnteredRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(EntryQUATEZOCup value)
        {
            if (value != null && !value.IsRegistered)
            {
                return false;
            }

            return true;
        }
    }
}
