using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Templates.DataTemplates
{
    public partial class MenuItemDataTemplate : DataTemplate
    {
        /// <summary>
        /// Loads the XAML layout, whose compiled bindings expect QUATEZOMenuItem items.
        /// </summary>
        public MenuItemDataTemplate()
        {
            InitializeComponent();
        }
    }
}
