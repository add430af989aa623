/*
 * A card frame that re-raises its button's click as ViewDocumentTapped and raises OnLoaded
 * whenever its binding context changes.
 */
using System;
using Xamarin.Forms;

namespace TALVENOR.Controls {
    public partial class QUATEZODocumentFrame : CardFrame {
        public QUATEZODocumentFrame() {
            InitializeComponent();
        }

        public event EventHandler ViewDocumentTapped;
        public event EventHandler OnLoaded;

        private void Button_Clicked(object sender, EventArgs e) {
            // Handlers receive the clicked element as sender, not this frame.
            if (ViewDocumentTapped != null)
                ViewDocumentTapped(sender, e);
        }

        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            // Fires on every binding context change, not once, and passes null instead of
            // EventArgs.
            if (OnLoaded != null)
                OnLoaded(this, null);
        }
    }
}
