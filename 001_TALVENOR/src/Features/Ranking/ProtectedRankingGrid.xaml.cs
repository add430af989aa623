/*
 * Code-behind for a Grid whose content comes from its XAML markup, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Ranking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProtectedRankingGrid : Grid
    {
        public ProtectedRankingGrid()
        {
            // Builds the children declared in the markup; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
