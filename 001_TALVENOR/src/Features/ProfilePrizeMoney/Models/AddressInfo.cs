/*
 * Holds an editable postal address as validatable fields, with rules attached once in the
 * constructor. IsValidate reports whether Street1, City and Country pass their rules. Street2,
 * State and ZipCode carry no rules, so they never make it fail.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class AddressInfo
    {
        public AddressInfo()
        {
            Street1 = new ValidatableObject<string>();
            Street1.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Resources.Street1EmptyMsg });
            Street2 = new ValidatableObject<string>();

            City = new ValidatableObject<string>();
            City.Validations.Add(new IsNotNullOrEmptyRule() { ValidationMessage = Resources.CityEmptyMsg });
            State = new ValidatableObject<string>();
            ZipCode = new ValidatableObject<string>();
            Country = new ValidatableObject<QUATEZOCheckMenuItem>();
            // Country uses a delegate rule: IsNullCountry receives the selected item, and its
            // return value decides the check.
            Country.Validations.Add(new ActionValidationRule<QUATEZOCheckMenuItem>(IsNullCountry, Resources.CountryEmptyMsg));
        }
        public ValidatableObject<string> Street1 { get; set; }
        public ValidatableObject<string> Street2 { get; set; }
        public ValidatableObject<string> City { get; set; }
        public ValidatableObject<string> State { get; set; }
        public ValidatableObject<string> ZipCode { get; set; }
        public ValidatableObject<QUATEZOCheckMenuItem> Country { get; set; }
        public bool IsValidate()
        {
            var isValidStreet1 = Street1.Validate();
            var isValidCity = City.Validate();
            // Each Validate result is stored in its own variable before they are combined, so all
            // three fields are validated even when an earlier one fails. Folding the calls into
            // one && expression would skip the rest.
            var isValidCountry = Country.Validate();
            return isValidStreet1 && isValidCity && isValidCountry;
        }
        public static bool IsNullCountry(QUATEZOCheckMenuItem selectedCountry)
        {
            // Returns true only for a non-null item whose Id is not -1, so despite the name it is
            // true for an acceptable country.
            return selectedCountry != null && selectedCountry.Id != -1;
        }
    }
}
