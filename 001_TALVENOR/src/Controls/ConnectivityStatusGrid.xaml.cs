/*
 * A XAML-backed view that exposes a bindable IsNetworkAbsent flag, false by default, for its
 * markup and bindings to use.
 */
using TALVENOR.Features.Config;
using Microsoft.AppCenter;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public partial class ConnectivityStatusGrid : ContentView
    {
        public ConnectivityStatusGrid()
        {
            // Builds the XAML-declared children.
            InitializeComponent();
        }

        public bool IsNetworkAbsent
        {
            get => (bool)GetValue(IsNetworkAbsentProperty);
            set => SetValue(IsNetworkAbsentProperty, value);
        }

        /// <summary>
        /// The name passed here must match the wrapper property, which only forwards to GetValue
        /// and SetValue.
        /// </summary>
        public static readonly BindableProperty IsNetworkAbsentProperty =
            BindableProperty.Create(nameof(IsNetworkAbsent), typeof(bool), typeof(ConnectivityStatusGrid), false, BindingMode.OneWay);
    }
}
