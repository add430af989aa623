/*
 * Code-behind for a XAML-defined data template, whose constructor loads the template's markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Benefits.Template
{
    public partial class BenefitsDataTemplate : DataTemplate
    {
        public BenefitsDataTemplate()
        {
            InitializeComponent();
        }
    }
}
