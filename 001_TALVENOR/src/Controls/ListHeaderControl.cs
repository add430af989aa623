/*
 * Builds a two-row grid in code: four styled labels across the top row, and a one-unit line under
 * them that spans all columns. Each bindable property has a change callback that writes straight
 * into the matching ColumnDefinition, Label or line. The properties therefore only hold the
 * values, and the children show them. The callbacks index into the columns and labels that the
 * constructor creates.
 */
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    /// <summary>
    /// A header row of up to four column titles over a list, with an optional line under it.
    /// </summary>
    public class ListHeaderControl : Grid
    {
        /// <summary>
        /// The factory ties each property to a column index from 0 (leftmost) to 3. Its callback
        /// uses that index to reach both ColumnDefinitions and _headers.
        /// </summary>
        public static readonly BindableProperty FirstColumnWidthProperty = CreateWidthProperty(nameof(FirstColumnWidth), 0);
        public static readonly BindableProperty SecondColumnWidthProperty = CreateWidthProperty(nameof(SecondColumnWidth), 1);
        public static readonly BindableProperty ThirdColumnWidthProperty = CreateWidthProperty(nameof(ThirdColumnWidth), 2);
        public static readonly BindableProperty FourthColumnWidthProperty = CreateWidthProperty(nameof(FourthColumnWidth), 3);

        public static readonly BindableProperty FirstHeaderTextProperty = CreateTextProperty(nameof(FirstHeaderText), 0);
        public static readonly BindableProperty SecondHeaderTextProperty = CreateTextProperty(nameof(SecondHeaderText), 1);
        public static readonly BindableProperty ThirdHeaderTextProperty = CreateTextProperty(nameof(ThirdHeaderText), 2);
        public static readonly BindableProperty FourthHeaderTextProperty = CreateTextProperty(nameof(FourthHeaderText), 3);

        /// <summary>
        /// The default false matches the line's initial IsVisible, because the callback runs only
        /// when the value changes, never for the default.
        /// </summary>
        public static readonly BindableProperty HasBorderBottomProperty =
            BindableProperty.Create(nameof(HasBorderBottom), typeof(bool), typeof(ListHeaderControl), false,
                propertyChanged: (bindable, oldValue, newValue) => ((ListHeaderControl)bindable)._borderBottom.IsVisible = (bool)newValue);

        /// <summary>
        /// The length 4 fixes the number of columns. The constructor loop, the line's column span
        /// and the indices passed to the property factories all rely on it.
        /// </summary>
        private readonly Label[] _headers = new Label[4];
        private readonly BoxView _borderBottom;

        public ListHeaderControl()
        {
            // Row 0 takes the remaining height for the titles; row 1 sizes itself to the line's
            // HeightRequest of 1.
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            for (int column = 0; column < _headers.Length; column++)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                _headers[column] = new Label { VerticalTextAlignment = TextAlignment.Center };
                // A dynamic resource follows later changes to the named style in the resource
                // dictionaries.
                _headers[column].SetDynamicResource(StyleProperty, "PlayerGridLabelStyle");
                Children.Add(_headers[column], column, 0);
            }

            _borderBottom = new BoxView { HeightRequest = 1, IsVisible = false };
            _borderBottom.SetDynamicResource(StyleProperty, "BottomBorderStyle");
            Children.Add(_borderBottom, 0, 1);
            SetColumnSpan(_borderBottom, _headers.Length);
        }

        public GridLength FirstColumnWidth { get => (GridLength)GetValue(FirstColumnWidthProperty); set => SetValue(FirstColumnWidthProperty, value); }
        public GridLength SecondColumnWidth { get => (GridLength)GetValue(SecondColumnWidthProperty); set => SetValue(SecondColumnWidthProperty, value); }
        public GridLength ThirdColumnWidth { get => (GridLength)GetValue(ThirdColumnWidthProperty); set => SetValue(ThirdColumnWidthProperty, value); }
        public GridLength FourthColumnWidth { get => (GridLength)GetValue(FourthColumnWidthProperty); set => SetValue(FourthColumnWidthProperty, value); }

        public string FirstHeaderText { get => (string)GetValue(FirstHeaderTextProperty); set => SetValue(FirstHeaderTextProperty, value); }
        public string SecondHeaderText { get => (string)GetValue(SecondHeaderTextProperty); set => SetValue(SecondHeaderTextProperty, value); }
        public string ThirdHeaderText { get => (string)GetValue(ThirdHeaderTextProperty); set => SetValue(ThirdHeaderTextProperty, value); }
        public string FourthHeaderText { get => (string)GetValue(FourthHeaderTextProperty); set => SetValue(FourthHeaderTextProperty, value); }

        public bool HasBorderBottom { get => (bool)GetValue(HasBorderBottomProperty); set => SetValue(HasBorderBottomProperty, value); }

        private static BindableProperty CreateWidthProperty(string name, int column)
        {
            // The default Star lets all four columns share the width equally until a width is set.
            // For example, setting FirstColumnWidth to 2* makes the first column twice as wide as
            // each of the other three.
            return BindableProperty.Create(name, typeof(GridLength), typeof(ListHeaderControl), GridLength.Star,
                propertyChanged: (bindable, oldValue, newValue) => ((ListHeaderControl)bindable).ColumnDefinitions[column].Width = (GridLength)newValue);
        }

        private static BindableProperty CreateTextProperty(string name, int column)
        {
            // Header text defaults to empty. A set value, null included, goes to the label as it
            // is.
            return BindableProperty.Create(name, typeof(string), typeof(ListHeaderControl), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((ListHeaderControl)bindable)._headers[column].Text = (string)newValue);
        }
    }
}
