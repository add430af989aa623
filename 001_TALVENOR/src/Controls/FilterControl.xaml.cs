/*
 * Partial Grid control, compiled from XAML and visible at design time; its binding-context
 * override only defers to the base Grid behavior.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[DesignTimeVisible(true)]
	public partial class FilterControl : Grid
	{
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
		}
	}
}
