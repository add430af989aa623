/*
 * Two methods: GenerateHashKey returns a string key, and StartSMSRetriverReceiver starts a
 * receiver.
 */
namespace TALVENOR.Abstractions
{
    public interface IHashService
    {
        string GenerateHashKey();
        void StartSMSRetriverReceiver();
    }
}
