/*
 * Code-behind for a Grid view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace TALVENOR.Features.Acceptance.Templates
{
	public partial class SinglesPlayerViewTemplate : Grid
	{
		public SinglesPlayerViewTemplate()
		{
			// Builds the XAML-declared children before the view is used.
			InitializeComponent();
		}
	}
}
