/*
 * A content view whose title text is pushed straight into the lblTitle label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Templates.NavBars
{
    public partial class BasicTitleNavBarTemplate : ContentView
    {
        public BasicTitleNavBarTemplate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Write-only: there is no getter, so callers cannot read the title back.
        /// </summary>
        public string HeaderTitle
        {
            set { lblTitle.Text = value; }
        }
    }
}
