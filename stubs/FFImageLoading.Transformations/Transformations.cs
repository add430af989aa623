// Stand-in for Xamarin.FFImageLoading.Transformations (not served by NuGet here): the picture
// transformations the app's XAML puts on its cached images. Nothing renders images here, so
// each one only holds the values the XAML sets.
using System;
using FFImageLoading.Forms;

namespace FFImageLoading.Transformations
{
    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }

        public double CropHeightRatio { get; set; } = 1d;
    }

    public class CornersTransformation : ITransformation
    {
        public double TopLeftCornerSize { get; set; }

        public double BottomLeftCornerSize { get; set; }

        public double CropWidthRatio { get; set; } = 1d;

        public double CropHeightRatio { get; set; } = 1d;

        public CornerTransformType CornersTransformType { get; set; }
    }

    [Flags]
    public enum CornerTransformType
    {
        TopLeftCut = 1,
        TopRightCut = 2,
        BottomLeftCut = 4,
        BottomRightCut = 8,
        TopLeftRounded = 16,
        TopRightRounded = 32,
        BottomLeftRounded = 64,
        BottomRightRounded = 128,
        AllCut = TopLeftCut | TopRightCut | BottomLeftCut | BottomRightCut,
        AllRounded = TopLeftRounded | TopRightRounded | BottomLeftRounded | BottomRightRounded
    }

    public class CropTransformation : ITransformation
    {
        public double ZoomFactor { get; set; } = 1d;

        public double CropWidthRatio { get; set; } = 1d;

        public double CropHeightRatio { get; set; } = 1d;
    }
}
