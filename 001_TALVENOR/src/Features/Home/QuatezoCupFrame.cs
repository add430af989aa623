/*
 * A card view, with its layout loaded from compiled XAML at construction, that exposes a bindable
 * authorization flag and forwards enter clicks to subscribers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuatezoCupFrame : Controls.CardFrame
    {
        public event EventHandler SelectedEnterTap;

        public static readonly BindableProperty IsQuatezoCupAuthorizedProperty
            = BindableProperty.Create(nameof(IsQuatezoCupAuthorized), typeof(bool), typeof(QuatezoCupFrame));

        public bool IsQuatezoCupAuthorized
        {
            // Reads and writes go through the bindable store, so XAML bindings and code see the
            // same value.
            get => (bool)GetValue(IsQuatezoCupAuthorizedProperty);
            set => SetValue(IsQuatezoCupAuthorizedProperty, value);
        }

        public QuatezoCupFrame()
        {
            InitializeComponent();
        }

        public void OnEnterClicked(Object sender, EventArgs e)
        {
            // Forwards the original sender and args unchanged; with no subscribers the click does
            // nothing.
            SelectedEnterTap?.Invoke(sender, e);
        }
    }
}
