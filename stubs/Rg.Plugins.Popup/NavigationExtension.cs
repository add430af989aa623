// Stand-in for Rg.Plugins.Popup (not served by NuGet here): the app imports this namespace but
// calls nothing in it; a namespace exists only with a type in it.
namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
    }
}
