// Stand-in for Xam.Plugin.Media (not served by NuGet here): the phone's camera and photo
// library. The person at the phone names the picture: a prompt on the main page asks for the
// path of an image file, and that file is the photo (none when cancelled, empty or not a file).
// The file is returned as it is; the size options are not applied.
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static Media Current { get; } = new Media();
    }

    public class Media
    {
        public bool IsCameraAvailable => true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return AskForFileAsync("Camera", "Path of the photo to take");
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            return AskForFileAsync("Photos", "Path of the photo to pick");
        }

        static async Task<MediaFile> AskForFileAsync(string title, string message)
        {
            var path = await Application.Current.MainPage.DisplayPromptAsync(title, message);
            return string.IsNullOrWhiteSpace(path) || !File.Exists(path.Trim()) ? null : new MediaFile(path.Trim());
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Medium,
        Full
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;

        public bool RotateImage { get; set; } = true;
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            return File.OpenRead(Path);
        }
    }
}
