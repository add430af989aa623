/*
 * Shows a council-and-board section: a heading, optional HTML in a web view, council and board
 * member lists, a document list, a PDF card and a year filter. The host fills it by calling
 * SetCouncilAndBoardData and by setting Documents and YearFilerItems, and reads the chosen year
 * back through FilterSelectedItem. Email, view, item and filter taps from the XAML controls are
 * passed on unchanged through the public events, so the host page handles them.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Contacts.Templates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouncilAndBoardTemplate : ContentView {
        public CouncilAndBoardTemplate() {
            InitializeComponent();
            // This runs after InitializeComponent, because YearFilter exists only once the XAML is
            // loaded.
            YearFilter.Title = TALVENOR.Features.Localization.Resources.YearFilterPopupText;
        }
        public void SetCouncilAndBoardData(CouncilAndBoardContent councilAndBoardData) {
            HeadingLabel.Text = councilAndBoardData.PlayerCouncilDetails.PlayerCouncilHeading;
            // The web view gets its source and a fixed size request only when HTML is present.
            if (councilAndBoardData?.PlayerCouncilDetails?.PlayerCouncilHtml != null) {
                Webview.Source = councilAndBoardData.PlayerCouncilDetails.PlayerCouncilHtml;
                Webview.WidthRequest = 500;
                Webview.HeightRequest = 100;
            }
            BindableLayout.SetItemsSource(CouncilList, councilAndBoardData.PlayerCouncil);
            BindableLayout.SetItemsSource(BoardList, councilAndBoardData.PlayerBoard);
            // The button's binding context is the PDF URL string itself, so bindings inside it
            // resolve against that string.
            Button.BindingContext = councilAndBoardData.PlayerCouncilDetails.PdfUrl;
            // The card is hidden when the URL is null or empty.
            CardFrameName.IsVisible = string.IsNullOrEmpty(councilAndBoardData.PlayerCouncilDetails.PdfUrl) ? false : true;
            // The board label is shown only when the board list has at least one member.
            PlayerBoardLabel.IsVisible = councilAndBoardData.PlayerBoard.Any();
        }
        public List<Document> Documents {
            set {
                BindableLayout.SetItemsSource(DocumentList, value);
            }
        }
        public event EventHandler OnEmailTapped;
        void QUATEZOContactFrame_OnEmailButtonClicked(object sender, EventArgs e) {
            OnEmailTapped.Invoke(sender, e);
        }
        public event EventHandler OnViewTapped;
        void ViewButton_Clicked(object sender, System.EventArgs e) {
            OnViewTapped.Invoke(sender, e);
        }
        public event EventHandler OnItemSelectedTapped;
        void QUATEZOTextImageGrid_OnItemSelectedTapped(object sender, System.EventArgs e) {
            OnItemSelectedTapped.Invoke(sender, e);
        }
        public ObservableRangeCollection<QUATEZOCheckMenuItem> YearFilerItems {
            set {
                YearFilter.ItemsSource = value;
                // The filter is hidden when the supplied collection is empty.
                YearFilter.IsVisible = YearFilter.ItemsSource.Any() ? true : false;
            }
        }
        /// <summary>
        /// Both get and set pass straight through to the filter control, so the value is the user's
        /// current selection.
        /// </summary>
        public QUATEZOCheckMenuItem FilterSelectedItem {
            set {
                YearFilter.SelectedItem = value;
            }
            get {
                return YearFilter.SelectedItem;
            }
        }
        public event EventHandler<FilterItemArgs> OnFilterSelectedTapped;
        void YearFilter_FilterSelectedTapped(object sender, FilterItemArgs e) {
            OnFilterSelectedTapped.Invoke(sender, e);
        }
    }
}
