using System.IO;

namespace TALVENOR.Abstractions
{
    /// <summary>
    /// Besides imageData, an optional imageStream and filePath may be passed; both default to null.
    /// </summary>
    public interface IImageResizerService
    {
        /// <summary>
        /// Resizes the image.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="imageData">To resize a byteArray according to width, height and keepAspectRatio.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="keepAspectRatio">If set to <c>true</c> keep aspect ratio.</param>
        byte[] ResizeImage(byte[] imageData, float width, float height, bool keepAspectRatio, Stream imageStream = null, string filePath = null);
    }
}
