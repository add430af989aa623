/*
 * Single-method contract that registers for notifications and returns nothing.
 */
namespace TALVENOR.Abstractions
{
    public interface INotificationService
    {
        void RegisterForNotifications();
    }
}
