namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Values shared by every environment config.
    /// </summary>
    public abstract class BaseEnvironmentConfig
    {
        public string APIVersion => "1.0";
    }
}
