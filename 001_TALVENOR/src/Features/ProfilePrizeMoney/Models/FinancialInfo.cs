/*
 * Carries a player's tax data, prize money mailing address, tax residence, USD and EUR bank
 * accounts and passport details as one flat JSON object. In PMBankDetails it sits under the
 * FinancialInformation key. Plain strings map straight to their keys, while nullable numbers and
 * dates go through custom converters. Two read-only label properties supply localized text and are
 * kept out of JSON. The type has no validation of its own.
 */
using TALVENOR.Converters;
using TALVENOR.Features.Localization;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class FinancialInfo
    {
        [JsonPropertyName("TaxNationality")]
        public string TaxNationality { get; set; }

        [JsonPropertyName("TaxIdSsn")]
        public string TaxIdSsn { get; set; }

        /// <summary>
        /// Uses NullableIntConverter instead of the default int? handling, so how this value is
        /// read and written depends on that converter. Null is allowed here.
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("PreferredUsdAccount")]
        public int? PreferredUsdAccount { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("PreferredEurAccount")]
        public int? PreferredEurAccount { get; set; }

        /// <summary>
        /// SameAsMailingAddress is only a stored flag; nothing in this type copies the mailing
        /// fields into the tax residence fields.
        /// </summary>
        [JsonPropertyName("SameAsMailingAddress")]
        public bool SameAsMailingAddress { get; set; }

        [JsonPropertyName("PrizeMoneyMailingStreet")]
        public string PrizeMoneyMailingStreet { get; set; }

        /// <summary>
        /// The JSON key is spelled PrizeMoneyMailingStree2 while the property is
        /// PrizeMoneyMailingStreet2. The key string is what binds to the payload, so it must match
        /// the server's name exactly.
        /// </summary>
        [JsonPropertyName("PrizeMoneyMailingStree2")]
        public string PrizeMoneyMailingStreet2 { get; set; }

        [JsonPropertyName("PrizeMoneyMailingCity")]
        public string PrizeMoneyMailingCity { get; set; }

        [JsonPropertyName("PrizeMoneyMailingState")]
        public string PrizeMoneyMailingState { get; set; }

        [JsonPropertyName("PrizeMoneyMailingZip")]
        public string PrizeMoneyMailingZip { get; set; }

        [JsonPropertyName("PrizeMoneyMailingCountry")]
        public string PrizeMoneyMailingCountry { get; set; }

        [JsonPropertyName("TaxResidenceStreet")]
        public string TaxResidenceStreet { get; set; }

        /// <summary>
        /// As with the mailing address, the key TaxResidenceStree2 differs from the property name
        /// and is the one used on the wire.
        /// </summary>
        [JsonPropertyName("TaxResidenceStree2")]
        public string TaxResidenceStreet2 { get; set; }

        [JsonPropertyName("TaxResidenceCity")]
        public string TaxResidenceCity { get; set; }

        [JsonPropertyName("TaxResidenceState")]
        public string TaxResidenceState { get; set; }

        [JsonPropertyName("TaxResidenceZip")]
        public string TaxResidenceZip { get; set; }

        [JsonPropertyName("TaxResidenceCountry")]
        public string TaxResidenceCountry { get; set; }

        /// <summary>
        /// The USD and EUR accounts use parallel sets of six fields each, mirroring the six data
        /// fields of BankInfo.
        /// </summary>
        [JsonPropertyName("UsdBankName")]
        public string UsdBankName { get; set; }

        [JsonPropertyName("UsdBankCityCountry")]
        public string UsdBankCityCountry { get; set; }

        [JsonPropertyName("UsdBankAccountNumber")]
        public string UsdBankAccountNumber { get; set; }

        [JsonPropertyName("UsdBankSwiftCode")]
        public string UsdBankSwiftCode { get; set; }

        [JsonPropertyName("UsdBankNameOnAccount")]
        public string UsdBankNameOnAccount { get; set; }

        [JsonPropertyName("UsdBankAdditionalInfo")]
        public string UsdBankAdditionalInfo { get; set; }

        [JsonPropertyName("EurBankName")]
        public string EurBankName { get; set; }


        [JsonPropertyName("EurBankCityCountry")]
        public string EurBankCityCountry { get; set; }

        [JsonPropertyName("EurBankAccountNumber")]
        public string EurBankAccountNumber { get; set; }

        [JsonPropertyName("EurBankSwiftCode")]
        public string EurBankSwiftCode { get; set; }

        [JsonPropertyName("EurBankNameOnAccount")]
        public string EurBankNameOnAccount { get; set; }

        [JsonPropertyName("EurBankAdditionalInfo")]
        public string EurBankAdditionalInfo { get; set; }

        [JsonPropertyName("IsBankUpdatedForFirstTime")]
        public bool IsBankUpdatedForFirstTime { get; set; }

        [JsonPropertyName("PassportNumber")]
        public string PassportNumber { get; set; }

        [JsonPropertyName("PassportCity")]
        public string PassportCity { get; set; }

        /// <summary>
        /// Passport dates pass through NullableDateTimeConverter, so that converter sets the date
        /// format accepted on read. A missing date stays null.
        /// </summary>
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("PassportIssuedDate")]
        public DateTime? PassportIssuedDate { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("PassportExpirationDate")]
        public DateTime? PassportExpirationDate { get; set; }

        /// <summary>
        /// Read from Resources on every access and marked JsonIgnore, so it is never sent in or
        /// expected from the payload.
        /// </summary>
        [JsonIgnore]
        public string UsdBankSwiftCodeLabelText { get { return Resources.UsdSwiftCodeText; } }
        [JsonIgnore]
        public string EurBankSwiftCodeLabelText { get { return Resources.EurSwiftCodeText; } }

    }
}
