/*
 * Shows a player's singles, race, doubles and team doubles positions and points as label text on a
 * card whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TALVENOR.Features.Profile;

namespace TALVENOR.Features.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerRankingFrame : Controls.CardFrame
    {
        public PlayerRankingFrame()
        {
            // Builds the XAML labels; SetRanking writes to those fields, so it only works once
            // this has run.
            InitializeComponent();
        }

        public void SetRanking(PlayerRanking playerRanking)
        {
            // Formatting with "{0}" turns each value into text, and a null value gives an empty
            // label; a null playerRanking throws.
            RankingSinglesPositionLabelName.Text = string.Format("{0}", playerRanking.SinglesPosition);
            RankingSinglesPointsLabelName.Text = string.Format("{0}", playerRanking.SinglesPoints);

            RankingRacePositionLabelName.Text = string.Format("{0}", playerRanking.RacePosition);
            RankingRacePointsLabelName.Text = string.Format("{0}", playerRanking.RacePoints);

            // The position is assigned as it stands, without formatting.
            RankingDoublesPositionLabelName.Text = playerRanking.DoublesPosition;
            RankingDoublesPointsLabelName.Text = string.Format("{0}", playerRanking.DoublesPoints);
            
            RankingTeamDoublesPositionLabelName.Text = playerRanking.TeamDoublesPosition;
            RankingTeamDoublesPointsLabelName.Text = string.Format("{0}", playerRanking.TeamDoublesPoints);
        }
    }
}
