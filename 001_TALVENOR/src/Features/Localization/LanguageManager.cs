/*
 * Forces US English as the app culture for both the multilingual plugin and Resources string
 * lookups.
 */
using System.Globalization;
using Plugin.Multilingual;

namespace TALVENOR.Features.Localization
{
	public static class LanguageManager
	{
        static public void SetCulture()
        {
            // Passing false ignores any user overrides of this culture's settings.
            CultureInfo currentCulture = new CultureInfo("en-US", false);
            CrossMultilingual.Current.CurrentCultureInfo = currentCulture;
            Resources.Culture = currentCulture;
        }
    }
}
