// Stand-in for Acr.UserDialogs (not served by NuGet here): the phone's dialogs, shown as
// Xamarin.Forms alerts and action sheets on the main page, so that the person at the phone
// answers them.
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static Dialogs Instance { get; } = new Dialogs();
    }

    public class Dialogs
    {
        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            return Application.Current.MainPage.DisplayActionSheet(title, cancel, destructive, buttons);
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, okText ?? "OK");
        }
    }
}
