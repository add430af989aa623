/*
 * Reports internet access from Xamarin.Essentials. Local-only or constrained network access counts
 * as false.
 */
using Xamarin.Essentials;

namespace TALVENOR.Framework
{
    public class ConnectivityService : IConnectivityService
    {
        public ConnectivityService()
        {
        }

        public bool IsThereInternet => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
