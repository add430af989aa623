/*
 * Builds a header bar as a grid whose content is assembled by property setters, with the shared
 * grid shellHeaderTemplateName as the target of every added view. Setters place an L1 icon in
 * column 0, a header image in column 1 and a tappable toolbar label in column 2. Taps on the icon
 * and label are relayed through the L1IconTapped and ToolBarItemTapped events. Several setters
 * also change the grid padding, so the padding that results depends on which setter runs last.
 */
using TALVENOR.Controls;
using FFImageLoading.Forms;
using System;
using System.CodeDom.Compiler;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Templates.NavBars
{
    public partial class ShellHeaderTemplate : Grid
    {
        public ImageSource _L1IconSource;

        public bool HasBackButton
        {
            set
            {
                // Only true has an effect; false leaves the padding as it is.
                if (value)
                {
                    shellHeaderTemplateName.Padding = new Thickness(0, 0, 50, 0);
                }
            }
        }

        public bool ShowFilterMenu
        {
            set
            {
                // Assigning false changes nothing, so this cannot hide a filter menu that is
                // already shown.
                if (value)
                {
                    NavFilterControl.IsVisible = value;
                    TitleTextName.IsVisible = !value;
                }
            }
        }
        public ImageSource L1IconSource
        {
            get => _L1IconSource;
            set
            {
                // Right padding of 50 is applied whenever an icon is assigned, null included.
                shellHeaderTemplateName.Padding = new Thickness(0, 0, 50, 0);
                var l1IconImageView = new Image
                {
                    Source = _L1IconSource = value,
                    Style = Resources["L1Style"] as Style,
                };

                shellHeaderTemplateName.Children.Add(l1IconImageView);
                Grid.SetRow(l1IconImageView, 0);
                Grid.SetColumn(l1IconImageView, 0);
                var tapGestureRecognizerL1 = new TapGestureRecognizer();
                // The handler passes on the tapped Image as sender.
                tapGestureRecognizerL1.Tapped += (sender, e) =>
                {
                    L1IconTapped?.Invoke(sender, e);
                };
                l1IconImageView.GestureRecognizers.Add(tapGestureRecognizerL1);
            }
        }

        public string HeaderText
        {
            set
            {
                TitleTextName.Text = value;
                // Smaller screens get the long title style; larger ones get the standard style.
                if (!IsASmallDevice())
                {
                    TitleTextName.Style = Application.Current.Resources["HeaderTitleStyle"] as Style;
                }
                else
                {
                    TitleTextName.Style = Application.Current.Resources["HeaderTitleLongStyle"] as Style;
                }
            }
        }

        public bool IsHeaderImageVisible
        {
            set
            {
                // Any assignment, true or false, adds a new image in column 1.
                var headerImageView = new CachedImage
                {
                    Style = Resources["HeaderImageStyle"] as Style,
                };

                shellHeaderTemplateName.Children.Add(headerImageView);
                Grid.SetRow(headerImageView, 0);
                Grid.SetColumn(headerImageView, 1);

            }
        }

        public string ToolBarItemName
        {
            set
            {
                // Left padding of 50 is applied even when the value is null or empty and no label
                // is added.
                shellHeaderTemplateName.Padding = new Thickness(50, 0, 0, 0);
                if (!string.IsNullOrEmpty(value))
                {
                    var itemLabelView = new Label
                    {
                        Text = value,
                        Style = Resources["RStyle"] as Style,
                    };

                    shellHeaderTemplateName.Children.Add(itemLabelView);

                    Grid.SetRow(itemLabelView, 0);
                    Grid.SetColumn(itemLabelView, 2);
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += (sender, e) =>
                    {
                        ToolBarItemTapped?.Invoke(sender, e);
                    };

                    itemLabelView.GestureRecognizers.Add(tapGestureRecognizer);
                }
            }
        }

        public static bool IsASmallDevice()
        {
            // Width and height come in pixels and follow the current orientation.
            var info = DeviceDisplay.MainDisplayInfo;

            var width = info.Width;
            var height = info.Height;

            // Both limits must hold: 720x1280 counts as small, but the same screen in landscape
            // (1280x720) does not, because 1280 exceeds 768.
            bool isSmallDevice = width <= 768 && height <= 1280;

            return isSmallDevice;
        }

        public ShellHeaderTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with the tapped toolbar label as sender.
        /// </summary>
        public event EventHandler ToolBarItemTapped;
        public event EventHandler L1IconTapped;

    }
}
