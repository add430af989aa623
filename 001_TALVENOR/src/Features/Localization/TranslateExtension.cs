/*
 * A XAML markup extension and a static helper that look up a resource string for the current
 * multilingual culture, falling back to the key itself. The resource manager is shared and created
 * lazily on first lookup.
 */
using System;
using System.Reflection;
using System.Resources;
using Plugin.Multilingual;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Localization
{
    /// <summary>
    /// ContentProperty lets the key be given as the extension's default argument in XAML.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        //Resx file address
        private const string ResourceId = "TALVENOR.Features.Localization.Resources";

        // Default language resource
        private static readonly Lazy<ResourceManager> Resmgr = new Lazy<ResourceManager>(
      () => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));

        /// <summary>
        /// Text is the resource key, and also the fallback when no entry exists.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Optional converter applied after lookup and fallback.
        /// </summary>
        public IValueConverter Converter { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            //Check the "Text" value, if it is not null get the translation otherwise process returns empty string
            if (Text == null)
            {
                return "";
            }

            // Uses the plugin's selected culture rather than the thread culture, so a language
            // switch in the app is picked up on the next lookup.
            var ci = CrossMultilingual.Current.CurrentCultureInfo;

            // Find the translation value in the file
            var translation = Resmgr.Value.GetString(Text, ci);
            // Only a null result falls back here, so an empty resource value stays empty, unlike
            // Translate.
            if (translation == null)
            {
                translation = Text;
            }

            if (Converter != null)
            {
                // The converter gets the thread's current culture and no parameter. If it returns
                // null, the unconverted translation is kept.
                translation = Converter.Convert(translation, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)?.ToString() ?? translation;
            }

            return translation;
        }

        public static string Translate(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }

            var ci = CrossMultilingual.Current.CurrentCultureInfo;

            // Find the translation value in the file
            var translation = Resmgr.Value.GetString(text, ci);
            // Here an empty resource value also falls back to the key. For example, a key whose
            // entry is "" returns the key itself.
            if (string.IsNullOrEmpty(translation))
            {
                translation = text;
            }

            return translation;
        }
    }
}
