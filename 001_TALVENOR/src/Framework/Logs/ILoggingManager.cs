using System.Runtime.CompilerServices;


namespace TALVENOR.Framework.Logs
{


    /// <summary>
    /// The logging manager provides you with the ability to get a logger instance.
    /// You may extend this interface for your purposes.
    /// </summary>
    public interface ILoggingManager
    {
        /// <summary>
        /// Get the logger instance.
        /// If this is a new instance - it gets the configuration automatically.
        /// </summary>
        /// <param name="callerFilePath">leave this as is.</param>
        /// <returns></returns>
        ILoggingService GetLog([CallerFilePath] string callerFilePath = "");
    }

}
