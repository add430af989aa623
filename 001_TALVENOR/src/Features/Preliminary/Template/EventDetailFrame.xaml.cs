/*
 * Fills an event detail card from a PreliminaryResponse and picks which draw breakdown to show
 * from the match type. Singles data is split into a qualifying layout and a main-draw layout by
 * its ShowQBreakdown flag, and any other case uses the doubles data. All layouts write to the same
 * labels, so each one sets visibility for the labels it relies on. SetPreliminaryInfo needs the
 * named controls that InitializeComponent creates in the constructor.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Preliminary.Models;
using TALVENOR.Models.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Preliminary.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetailFrame : CardFrame
    {
        public EventDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing to the breakdown labels when the matching breakdown object is null, so they
        /// keep what XAML or an earlier call gave them.
        /// </summary>
        public void SetPreliminaryInfo(PreliminaryResponse info, MatchType matchType)
        {
            // The summary control gets its values through bindings on the whole response, while
            // the labels below are set directly.
            EventSummaryControl.BindingContext = info;

            EntryDeadlineStrLbl.Text = info.EntryDeadlineStr;
            EventDrawSizeLbl.Text = $"{info.EventDrawSize}";
            EventSurfaceLbl.Text = info.EventSurface;
            PrizeMoneyLbl.Text = info.PrizeMoneyStr;
            CutOffsLbl.Text = info.CutOffsLabel;
            CutOffsStrLbl.Text = info.CutOffsStr;

            // A Singles call whose singles breakdown is null still reaches the doubles branch if
            // doubles data exists.
            if (matchType == MatchType.Singles && info.DrawBreakdownSingles != null)
            {
                // qualifying
                if (info.DrawBreakdownSingles.ShowQBreakdown)
                {
                    MainDrawBreakdownLbl.Text = Localization.Resources.QualifyingDrawBreakdownText.ToUpper();

                    DaLbl.Text = info.DrawBreakdownSingles.QUATEZO_DA;
                    DaTextLbl.Text = Localization.Resources.DaText;

                    WildCardsLbl.Text = $"{ info.DrawBreakdownSingles.NumOfWc}";
                    WildCardsTextLbl.Text = Localization.Resources.WildCardsText;

                    // The qualifying layout hides the qualifier and special-exempt rows and both
                    // borders, and leaves only the DA and wild-card counts.
                    QualifiersLbl.IsVisible =
                    QualifiersTextLbl.IsVisible =
                    SpecialExemptsLbl.IsVisible =
                    SpecialExemptsTextLbl.IsVisible = 
                        WildCardsBorder.IsVisible = 
                        QualifiersBorder.IsVisible = false;
                }
                // main
                else
                {
                    MainDrawBreakdownLbl.Text = Localization.Resources.MainDrawBreakdownText.ToUpper();

                    DaLbl.Text = info.DrawBreakdownSingles.QUATEZO_DA;
                    DaTextLbl.Text = Localization.Resources.DaText;

                    WildCardsLbl.Text = $"{ info.DrawBreakdownSingles.NumOfWc}";
                    WildCardsTextLbl.Text = Localization.Resources.WildCardsText;

                    QualifiersLbl.Text = $"{ info.DrawBreakdownSingles.NumOfQualy}";
                    QualifiersTextLbl.Text = Localization.Resources.QualifiersText;
                    QualifiersTextLbl.IsVisible = 
                    QualifiersLbl.IsVisible = 
                        QualifiersBorder.IsVisible = true;

                    SpecialExemptsLbl.Text = $"{ info.DrawBreakdownSingles.NumOfSe}";
                    SpecialExemptsTextLbl.Text = Localization.Resources.SpecialExemptsText;

                    // The main layout shows all six of these controls together.
                    QualifiersLbl.IsVisible =
                        QualifiersTextLbl.IsVisible =
                        SpecialExemptsLbl.IsVisible =
                        SpecialExemptsTextLbl.IsVisible =
                            WildCardsBorder.IsVisible = 
                            QualifiersBorder.IsVisible =
                                true;
                }
            }
            // doubles
            else if (info.DrawBreakdownDoubles != null)
            {
                // The doubles branch sets no visibility, so the rows keep their state from before
                // this call.
                MainDrawBreakdownLbl.Text = Localization.Resources.MainDrawBreakdownText.ToUpper();
                DaTextLbl.Text = Localization.Resources.DaText;
                // A null or empty count shows as "0". For example, a NumOfAdvanced of "" puts "0"
                // in the DA label.
                DaLbl.Text = !string.IsNullOrEmpty(info.DrawBreakdownDoubles.NumOfAdvanced) ? info.DrawBreakdownDoubles.NumOfAdvanced : "0";
                WildCardsLbl.Text = !string.IsNullOrEmpty(info.DrawBreakdownDoubles.NumOfWc) ? info.DrawBreakdownDoubles.NumOfWc : "0";
                WildCardsTextLbl.Text = Localization.Resources.WildCardsText;
                // In doubles, the special-exempt row is reused for the on-site count, and only its
                // caption changes.
                SpecialExemptsLbl.Text = !string.IsNullOrEmpty(info.DrawBreakdownDoubles.NumOfOnSite) ? info.DrawBreakdownDoubles.NumOfOnSite : "0";
                SpecialExemptsTextLbl.Text = Localization.Resources.OnSiteText;
                QualifiersLbl.Text = !string.IsNullOrEmpty(info.DrawBreakdownDoubles.NumOfQualy) ? info.DrawBreakdownDoubles.NumOfQualy : "0";
                QualifiersTextLbl.Text = Localization.Resources.QualifiersText;
            }
        }
    }
}
