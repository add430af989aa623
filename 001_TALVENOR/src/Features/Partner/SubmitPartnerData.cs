/*
 * Holds the flag reporting whether a partner submission was saved.
 */
using TALVENOR.Features.Config;

namespace TALVENOR.Features.Partner
{
    public class SubmitPartnerData
    {
        public bool WasSaveSuccessful { get; set; }
    }
}
