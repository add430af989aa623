using System;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class ExtendedWebView : WebView
    {
        public ExtendedWebView()
        {
            // Background follows the "PageBackgroundColor" resource, so it changes when the app
            // swaps that resource, without reloading the page.
            this.SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");

            // Each "theme" message sent by App re-themes the HTML currently shown.
            MessagingCenter.Instance.Subscribe<App>(this, "theme", sender =>
            {
                OnRefreshing();
            });
        }

        private void OnRefreshing()
        {
            try
            {
                // The direct cast throws for non-HTML sources such as URLs; the empty catch below
                // leaves those sources unchanged.
                var source = (HtmlWebViewSource)Source;
                var html = source?.Html;
                if (html != null)
                {
                    Console.WriteLine("***************** HTML : {0}", html);
                    // The light theme turns literal "#FFFFFF" color declarations into "#051224",
                    // and the dark theme does the reverse; only exact matches with this spacing
                    // and trailing semicolon are rewritten.
                    var updatedHtml = Xamarin.Essentials.AppInfo.RequestedTheme == Xamarin.Essentials.AppTheme.Light
                    ? source.Html.Replace("color: #FFFFFF;", "color: #051224;")
                    .Replace("background-color: #051224;", "background-color: #FFFFFF;")
                    : source.Html.Replace("color: #051224;", "color: #FFFFFF;")
                    .Replace("background-color: #FFFFFF;", "background-color: #051224;");
                    Console.WriteLine("***************** Updated HTML : {0}", updatedHtml);
                    // Assigning a new source object makes the view render the rewritten markup.
                    Source = new HtmlWebViewSource
                    {
                        Html = updatedHtml
                    };
                }
            }
            catch(Exception) { }
        }
    }
}
