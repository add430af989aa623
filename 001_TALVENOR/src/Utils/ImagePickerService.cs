namespace TALVENOR.Utils
{
    /// <summary>
    /// Provides image aspect ratio calculations and related utility methods for image processing.
    /// </summary>
    public class ImagePickerService
    {
        /// <summary>
        /// Calculates the width and height of an image from its original size and the specified target size.
        /// </summary>
        /// <param name="originalWidth">The original width of the image in pixels.</param>
        /// <param name="originalHeight">The original height of the image in pixels.</param>
        /// <param name="targetWidth">The desired target width of the image in pixels.</param>
        /// <param name="targetHeight">The desired target height of the image in pixels.</param>
        /// <returns>A tuple containing the calculated target width and target height.</returns>
        public static (double TargetWidth, double TargetHeight) ImageAspectRatioCalculator(
            double originalWidth,
            double originalHeight,
            double targetWidth,
            double targetHeight)
        {
            double newTargetWidth, newTargetHeight;
            // A zero original side used as the divisor yields Infinity or NaN rather than an
            // exception. Equal target sides take the else branch.
            if (targetWidth < targetHeight)
            {
                // Target height is kept; e.g. original 400x200 with target 100x300 gives 600x300.
                newTargetWidth = (originalWidth / originalHeight) * targetHeight;
                newTargetHeight = targetHeight;
            }
            else
            {
                // Target width is kept; e.g. original 400x200 with target 300x100 gives 300x150.
                newTargetHeight = (originalHeight / originalWidth) * targetWidth;
                newTargetWidth = targetWidth;
            }

            return (newTargetWidth, newTargetHeight);
        }
    }
}
