/*
 * Card that lists tournaments, binding a non-empty list to the stack layout and sizing it at 40
 * units per row.
 */
using System.Collections.Generic;
using TALVENOR.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Ranking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PRTournamentsFrame : CardFrame
	{
		public PRTournamentsFrame()
		{
			InitializeComponent();
		}

		public List<TournamentsWithPR> Tournaments
		{
			set
			{
				// Null or empty lists are ignored, so earlier items and height stay.
				if (value?.Count > 0)
				{
					BindableLayout.SetItemsSource(TournamentStack, value);
					// Three tournaments give a height of 120.
					TournamentStack.HeightRequest = value.Count * 40;
				}
			}
		}
	}
}
