/*
 * A single call, with no input, that fetches TIPP training details.
 */
using System.Threading.Tasks;
using TALVENOR.Features.TripWire.Model;


namespace TALVENOR.Features.TripWire.Service

{
    public interface ITippService
    {
        Task<TippTrainingDetails> GetTippDataFromTiu();
    }
}
