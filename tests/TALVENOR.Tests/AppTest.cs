using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PhoneHost;
using TALVENOR.Utils;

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
        static readonly Lazy<Phone> phone = new(() => new Phone(NewApp));
        readonly string deviceDir = Directory.CreateTempSubdirectory("talvenor-device").FullName;

        protected Phone Phone => phone.Value;
        protected WebApplication Server { get; }
        protected TalvenorServer.State State => Server.Services.GetRequiredService<TalvenorServer.State>();

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", deviceDir);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            Server = TalvenorServer.Server.Start(url);
            Environment.SetEnvironmentVariable("TALVENOR_SERVICE_URL", url);
        }

        /// <summary>On a phone each start of the app is a new process; here the tests share one, so what the app keeps
        /// for its process (the service container with its singletons, the session, the idle stopwatch) starts afresh.</summary>
        static App NewApp()
        {
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(ServiceLocator).GetField("_container", field).SetValue(ServiceLocator.Instance, null);
            typeof(ServiceLocator).GetField("_containerBuilder", field).SetValue(ServiceLocator.Instance, new Autofac.ContainerBuilder());
            App.UserSession = null;
            App.ResetIdleTimer();
            return new App();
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

        /// <summary>Waits for a text that a load brings and for the page to be no longer busy: what is typed before the
        /// load ends is overwritten by it, and a tap on SAVE while the page is busy is ignored.</summary>
        protected void WaitLoaded(string loaded) => Phone.WaitUntil(() => Phone.Screen.Contains(loaded) && !Phone.Screen.Contains("(busy)"), loaded);

        /// <summary>Runs the steps and returns what escaped the app's code on the main thread meanwhile (a phone would have
        /// crashed on it): empty when nothing did.</summary>
        protected string Crashes(Action steps)
        {
            var console = Console.Error;
            var errors = new StringWriter();
            Console.SetError(errors);
            try { steps(); Phone.Settle(); }
            finally { Console.SetError(console); }
            return errors.ToString();
        }

        public virtual void Dispose()
        {
            Server.StopAsync().Wait();
            Server.DisposeAsync().AsTask().Wait();
            Directory.Delete(deviceDir, true);
        }
    }
}
