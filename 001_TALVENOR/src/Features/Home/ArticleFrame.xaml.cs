/*
 * Relays taps handled here to subscribers of a frame-level selection event.
 */
using System;
using Xamarin.Forms;

namespace TALVENOR.Features.Home
{
    public partial class ArticleFrame : Frame
    {
        public event EventHandler SelectedArticleTapped;

        public ArticleFrame()
        {
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Passes the original sender rather than this frame; nothing is raised when there are
            // no subscribers.
            SelectedArticleTapped?.Invoke(sender, e);
        }
    }
}
