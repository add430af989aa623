/*
 * Code-behind for a Grid whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Partner
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class FindPartnerGrid : Grid
  {
    public FindPartnerGrid()
    {
      // Creates the grid's child views from that XAML.
      InitializeComponent();
    }
  }
}
