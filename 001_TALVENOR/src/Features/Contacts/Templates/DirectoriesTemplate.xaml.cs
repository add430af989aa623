/*
 * A Xamarin.Forms view that binds two buttons to directory URLs and re-raises button clicks
 * through a single event.
 */
namespace TALVENOR.Features.Contacts.Templates
{
    using TALVENOR.Features.Contacts.Models;
    using System;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

	public partial class DirectoriesTemplate : ContentView
	{
		public DirectoriesTemplate()
		{
			InitializeComponent ();
        }

        public void SetDirectoriesContent(DirectoriesContent directoriesContent)
        {
            // Each button's binding context is just the URL string, so no other property is bound.
            Button1.BindingContext = directoriesContent.AlumniDirectoryUrl;
            Button2.BindingContext = directoriesContent.FullDirectoryUrl;
        }

        public event EventHandler OnViewTapped;
        private void ViewButton_Clicked(object sender, EventArgs e)
        {
            // Passes the original sender through, so subscribers can read the clicked button's
            // binding context.
            OnViewTapped?.Invoke(sender, e);
        }
    }
}
