/*
 * Turns HTML fragments into complete pages for a web view. AlterDefaultStyle strips fixed colors
 * and some attributes from the fragment, then wraps it in a head whose body style follows the
 * stored theme, so text and background colors come from one place.
 */
using TALVENOR.DeviceStyles.Models;
using TALVENOR.Features.Config;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TALVENOR
{
    public static class WebviewConfiguration
    {
        /// <summary>
        /// Exact, case-sensitive substring replacements applied one after another, so a variant
        /// spacing such as "color:#000000;" is left alone. Every "http:" becomes "https:", link
        /// text included, and removing target="_blank" stops links asking for a new window.
        /// </summary>
        private static readonly IDictionary<string, string> DefaultStyleUpdates =
            new Dictionary<string, string>
            {
                { "color:#051224", "" },
                { "color: #202020", "" },
                { "color: #051224;", "" },
                { "color: #000000;", "" },
                { "color: #333333;", "" },
                { "color: #242424", "" },
                { "color: black;", "" },
                { "background-color: #ffffff;", "" },
                { "background: white", "" },
                { "http:", "https:" },
                { "target=\"_blank\"", "" }
            };


        private static string HtmlStartStyleTag
        {
            get
            {
                // Read on every call, so pages built after a theme change use that theme's colors.
                if (AppConfigStore.PreferredTheme == PreferredTheme.Dark)
                {
                    return "<html><head><style type=\"text/css\">@font-face {font-family: MyFont;src: url(\"Fonts/Roboto-Regular.ttf\")}body {font-family: MyFont;color: #FFFFFF; background-color: #051224;}</style></head><body>";

                }
                else
                {
                    return "<html><head><style type=\"text/css\">@font-face {font-family: MyFont;src: url(\"Fonts/Roboto-Regular.ttf\")}body {font-family: MyFont;color: #051224; background-color: #FFFFFF;}</style></head><body>";

                }
            }
        }

        private static string HtmlEndStyleTag => "</body></html>";

        public static string RemoveSpanTags(string source)
        {
            // The lazy .*? stops at the first ">", so only the tags go and the span's text stays.
            // A null source throws.
            source = Regex.Replace(source, "<span.*?>", string.Empty);
            source = Regex.Replace(source, "</span.*?>", string.Empty);

            return source;
        }

        public static string AlterDefaultStyle(string source)
        {
            // Null or empty input still yields a styled empty page.
            if (string.IsNullOrEmpty(source))
            {
                source = string.Empty;
            }
            else
            {
                foreach (var styleUpdate in DefaultStyleUpdates)
                {
                    source = source.Replace(styleUpdate.Key, styleUpdate.Value);
                }
            }

            return $"{HtmlStartStyleTag} {source} {HtmlEndStyleTag}";
        }
    }
}
