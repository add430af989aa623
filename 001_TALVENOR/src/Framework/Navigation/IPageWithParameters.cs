/*
 * Pages that implement this receive their NavigationParameters through InitializeWith.
 */
namespace TALVENOR.Framework.Navigation
{
    public interface IPageWithParameters
    {
        void InitializeWith(NavigationParameters parameter);
    }
}
