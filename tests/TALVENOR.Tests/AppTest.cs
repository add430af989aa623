using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PhoneHost;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TALVENOR.Tests
{
    /// <summary>
    /// Each test gets a fresh server stand-in (seeded from seed.json) on a free 127.0.0.1 port, a fresh device
    /// (the Essentials stand-in keeps its files under XDG_CONFIG_HOME), and drives the real App through the
    /// phone host. Forms has one Application per process, so tests run one at a time on one Phone.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        public const string Password = "Player@123";
        static readonly Lazy<Phone> phone = new(() => new Phone(() => new App()));
        // One port for the whole run: the app's services keep the clients they made for the first test.
        static readonly Lazy<string> url = new(() =>
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}";
        });
        readonly string deviceDir = Directory.CreateTempSubdirectory("talvenor-device").FullName;

        protected Phone Phone => phone.Value;
        protected WebApplication Server { get; }
        protected TalvenorServer.State State => Server.Services.GetRequiredService<TalvenorServer.State>();

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", deviceDir);
            Server = TalvenorServer.Server.Start(url.Value);
            Environment.SetEnvironmentVariable("TALVENOR_SERVICE_URL", url.Value);
        }

        /// <summary>Starts the app as the phone does and waits for the sign-in page.</summary>
        protected void Start() { Phone.Start(); Phone.WaitForPage<Features.Login.LoginPage>(); }

        /// <summary>Starts the app and signs in; returns when the tab bar's home page is shown.</summary>
        protected void SignIn(string userName = "player", string password = Password)
        {
            Start();
            Phone.Type("Username", userName);
            Phone.Type("Password", password);
            Phone.Tap("SIGN IN");
            Phone.WaitForPage<Features.Home.HomePage>();
        }

        public virtual void Dispose()
        {
            Server.StopAsync().Wait();
            Server.DisposeAsync().AsTask().Wait();
            Directory.Delete(deviceDir, true);
        }
    }
}
