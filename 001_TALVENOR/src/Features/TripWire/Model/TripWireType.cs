/*
 * Fourteen trip-wire flags with implicit values 0 to 13. Inserting or reordering members changes
 * the numbers of later ones, which matters wherever the numeric value is stored or sent.
 */
namespace TALVENOR.Features.TripWire.Model
{
    public enum TripWireType
    {
        IsAccountInactive,
        IsAccountLocked,
        IsTermsAndConditionsRequired,
        IsDuesPaymentDuringGracePeriod,
        IsDuesPaymentAfterGracePeriod,
        IsPasswordChangeRequired,
        IsTippDueDuringGracePeriod,
        IsTippDueAfterGracePeriod,
        IsMandatoryPhysicalDuringGracePeriod,
        IsMandatoryPhysicalAfterGracePeriod,
        IsBioInfoIncomplete,
        IsFinancialInfoIncomplete,
        IsHeadshotMissing,
        IsElectronicConsentFormRequired
    }
}
