namespace TALVENOR.Framework
{
    public interface IConnectivityService
    {
        /// <summary>
        /// Check for internet connectivity
        /// </summary>
        /// <value>True if connection to internet is there, false otherwise.</value>
        bool IsThereInternet { get; }
    }
}
