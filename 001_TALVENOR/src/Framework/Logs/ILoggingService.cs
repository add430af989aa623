namespace TALVENOR.Framework.Logs
{


    /// <summary>
    /// The logging interface provides you with the ability to log to mutiple targets simultanously. All targets must be configured
    /// by yourself.
    /// </summary>
    public interface ILoggingService
    {
        #region VERBOSE
        /// <summary>
        /// Trace level.
        /// </summary>
        /// <param name="text">Text to log</param>
        /// <param name="args">Additional arguments added to the message</param>
        void Trace(string text, params object[] args);
        #endregion

        #region DEBUG
        /// <summary>
        /// Debug level.
        /// </summary>
        /// <param name="text">Text to log</param>
        /// <param name="args">Additional arguments added to the message</param>
        void Debug(string text, params object[] args);
        #endregion

        #region INFO
        /// <summary>
        /// Info level.
        /// </summary>
        /// <param name="text">Text to log</param>
        /// <param name="args">Additional arguments added to the message</param>
        void Info(string text, params object[] args);
        #endregion

        #region WARN
        /// <summary>
        /// Warn level.
        /// </summary>
        /// <param name="text">Text to log</param>
        /// <param name="args">Additional arguments added to the message</param>
        void Warn(string text, params object[] args);
        #endregion

        #region ERROR
        /// <summary>
        /// Error level.
        /// </summary>
        /// <param name="text">Text to log</param>
        /// <param name="args">Additional arguments added to the message</param>
        void Error(string text, params object[] args);
        #endregion

        #region FATAL
        /// <summary>
        /// Fatal level.
        /// </summary>
        /// <param name="text">Text to log</param>
        /// <param name="args">Additional arguments added to the message</param>
        void Fatal(string text, params object[] args);
        #endregion
    }
}
