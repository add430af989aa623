// Stand-in for the phone's Xamarin.Forms platform (the part a renderer package plays on Android): a headless
// IPlatformServices with one main (UI) thread, a ticker for animations, timers, named sizes, a no-op user store,
// system resources and the Application.Properties store. Nothing is drawn; Phone.cs shows the pages as text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>The phone's UI thread: a queue that runs posted work one item at a time, also the thread's
    /// SynchronizationContext, so the app's awaits come back to it as they do on a phone.</summary>
    public sealed class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        int running;

        public MainThread()
        {
            thread = new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var work in queue.GetConsumingEnumerable())
                {
                    Interlocked.Exchange(ref running, 1);
                    try { work(); }
                    catch (Exception e) { Error?.Invoke(e); }
                    After();
                    Interlocked.Exchange(ref running, 0);
                }
            }) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Runs after every work item (the platform's look at what is on screen now).</summary>
        public Action AfterEach;
        /// <summary>An exception that escaped the app's code on the main thread (a phone would crash).</summary>
        public Action<Exception> Error;
        void After()
        {
            try { AfterEach?.Invoke(); }
            catch (Exception e) { Error?.Invoke(e); }
        }

        public bool IsCurrent => Thread.CurrentThread == thread;
        public bool IsIdle => queue.Count == 0 && running == 0;

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return 0; });
        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs f on the main thread and waits for it; exceptions reach the caller.</summary>
        public T Invoke<T>(Func<T> f)
        {
            if (IsCurrent) return f();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            queue.Add(() =>
            {
                T r = default;
                Exception error = null;
                try { r = f(); }
                catch (Exception e) { error = e; }
                After();
                if (error != null) done.SetException(error); else done.SetResult(r);
            });
            return done.Task.GetAwaiter().GetResult();
        }
    }

    /// <summary>Device.PlatformServices of the headless phone.</summary>
    public sealed class HeadlessPlatform : IPlatformServices
    {
        public static MainThread Main { get; private set; }
        static readonly object initLock = new object();

        /// <summary>Sets up Forms once per process; call before the App is created.</summary>
        public static void Init()
        {
            lock (initLock)
            {
                if (Main != null) return;
                Main = new MainThread();
                Device.PlatformServices = new HeadlessPlatform();
                Device.Info = new PhoneInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<IDeserializer, PropertiesStore>();
            }
        }

        public bool IsInvokeRequired => !Main.IsCurrent;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;
        public void BeginInvokeOnMainThread(Action action) => Main.Post(_ => action(), null);
        public Ticker CreateTicker() => new PhoneTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public string GetMD5Hash(string input) => GetHash(input);
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new System.Net.Http.HttpClient().GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => new NoStore();
        public void OpenUriAction(Uri uri) => Console.WriteLine($"(phone opens {uri})");
        public void QuitApplication() => Console.WriteLine("(the app asked to quit)");
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        // Android's sizes in dp.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
            NamedSize.Body => 16, NamedSize.Caption => 12, NamedSize.Header => 96, NamedSize.Title => 24,
            NamedSize.Subtitle => 16, _ => 14,
        };

        static int run;
        /// <summary>The app is started again: the timers of its earlier run stop (its process would have ended).</summary>
        public static void Restarted() => Interlocked.Increment(ref run);

        /// <summary>Device.StartTimer: the callback runs on the main thread and repeats while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var stopped = false;
            var startedIn = run;
            Timer timer = null;
            timer = new Timer(_ => Main.Post(__ =>
            {
                if (!stopped && (startedIn != run || !callback())) { stopped = true; timer?.Dispose(); }
            }, null), null, interval, interval);
        }

        sealed class PhoneTicker : Ticker
        {
            Timer timer;
            protected override void EnableTimer() =>
                timer = new Timer(_ => Main.Post(__ => SendSignals(), null), null, 16, 16);
            protected override void DisableTimer() { timer?.Dispose(); timer = null; }
        }

        sealed class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 2340);
            public override Size ScaledScreenSize => new Size(360, 780);
            public override double ScalingFactor => 3;
        }

        sealed class NoStore : IIsolatedStorageFile
        {
            public Task CreateDirectoryAsync(string path) => Task.CompletedTask;
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(false);
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(DateTimeOffset.MinValue);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new MemoryStream());
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new MemoryStream());
        }
    }

    public sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Application.Properties, kept for the life of the process.</summary>
    public sealed class PropertiesStore : IDeserializer
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (saved) return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(saved));
        }
        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (saved) { saved.Clear(); foreach (var p in properties) saved[p.Key] = p.Value; }
            return Task.CompletedTask;
        }
    }
}
