/*
 * Models the bank account form. Five required text fields each get a non-empty rule in the
 * constructor, while SwiftCodeLabel and AdditionalInfo get none. IsValidate checks the required
 * fields and combines the results into one pass or fail flag.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Framework.Validations;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class BankInfo
    {
        public BankInfo()
        {
            Name = new ValidatableObject<string>();
            Name.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Resources.BankNameEmptyMsg });
            CityAndCountry = new ValidatableObject<string>();
            CityAndCountry.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Resources.CityAndCountyEmptyMsg });
            AccountNumber = new ValidatableObject<string>();
            AccountNumber.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Resources.AccountEmptyMsg });
            SwiftCode = new ValidatableObject<string>();
            SwiftCode.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Resources.SwiftCodeEmptyMsg });
            // SwiftCodeLabel and AdditionalInfo have no validations, so any value, including empty
            // or null, is accepted for them.
            SwiftCodeLabel = new ValidatableObject<string>();
            NameOnAccount = new ValidatableObject<string>();
            NameOnAccount.Validations.Add(new IsNotNullOrEmptyRule { ValidationMessage = Resources.ChangeEmptyMsg });
            AdditionalInfo = new ValidatableObject<string>();
        }

        public ValidatableObject<string> Name { get; set; }
        public ValidatableObject<string> CityAndCountry { get; set; }
        public ValidatableObject<string> AccountNumber { get; set; }
        public ValidatableObject<string> SwiftCode { get; set; }
        public ValidatableObject<string> SwiftCodeLabel { get; set; }
        public ValidatableObject<string> NameOnAccount { get; set; }
        public ValidatableObject<string> AdditionalInfo { get; set; }

        public bool IsValidate()
        {
            var isValidName = Name.Validate();
            // isValidCountry holds the result of the CityAndCountry check.
            var isValidCountry = CityAndCountry.Validate();
            var isValidAccount = AccountNumber.Validate();
            var isValidSwiftCode = SwiftCode.Validate();
            var isValidNameOnAccount = NameOnAccount.Validate();
            // All five Validate calls have already run above, so every required field is checked
            // before the results are combined. A null or empty value in any one of them makes the
            // whole result false.
            return isValidName && isValidCountry && isValidAccount && isValidSwiftCode && isValidNameOnAccount;
        }
    }
}
