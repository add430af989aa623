/*
 * Trip-wire conditions and statuses, plus the service that checks a user against them.
 */
using System;
using System.Threading.Tasks;
using TALVENOR.Features.TripWire.Model;

namespace TALVENOR.Features.TripWire
{
    /// <summary>
    /// None is the last member, so default(TripWireCondition) is Account, not None.
    /// </summary>
    public enum TripWireCondition
    {
        Account,
        TandC,
        Payments,
        ChangePassword,
        TIPP,
        Physical,
        BioDetails,
        BankDetails,
        Headshot,
        None
    }

    /// <summary>
    /// Valid is zero, so an unset status reads as Valid.
    /// </summary>
    public enum TripWireStatus
    {
        Valid,
        InValid,
        Exception,
        InActive
    }

    public interface ITripWireService
    {
        Task<Tuple<TripWireStatus, TripWireAction>> CheckConformance(string userName);
        Task<bool> ValidateTiuDateViaTippService();
        Task<TripTCResponse> AcceptTermsAndCondition(string userName);

    }
}
