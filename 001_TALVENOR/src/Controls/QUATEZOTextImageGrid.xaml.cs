/*
 * A XAML-backed grid whose tap handler re-raises OnItemSelectedTapped with the original sender and
 * arguments.
 */
using TALVENOR.DeviceStyles;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Features.Tournament.Models;
using System;
using Xamarin.Forms;
namespace TALVENOR.Controls
{
    public partial class QUATEZOTextImageGrid : Grid
    {
        public QUATEZOTextImageGrid()
        {
            InitializeComponent();
        }

        public event EventHandler OnItemSelectedTapped;
        void LinkTapGestureRecognizer_OnTapped(object sender, EventArgs args)
        {
            // The event fires only when the sender is this grid type and the binding context is a
            // Challenger or a Document; any other tap is ignored.
            if (sender is QUATEZOTextImageGrid && BindingContext is Challenger)
                OnItemSelectedTapped.Invoke(sender, args);
            else if (sender is QUATEZOTextImageGrid && BindingContext is Document)
                OnItemSelectedTapped.Invoke(sender, args);
        }
    }
}
