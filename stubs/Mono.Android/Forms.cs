// Stand-in for Xamarin.Forms' Android start-up (Xamarin.Forms.Platform.Android, not served here):
// Forms.Init gives Xamarin.Forms its platform, as DESIGN.md lists: the main queue, timers,
// RuntimePlatform "Android", the phone idiom, system resources and the Registrar.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>
    /// Registers a renderer for a Forms element type (and its subtypes without their own).
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target)
            : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            SynchronizationContext.SetSynchronizationContext(MainQueue.Context);
            // The Registrar looks through the loaded assemblies, so the app's must be among them.
            foreach (var name in activity.GetType().Assembly.GetReferencedAssemblies())
            {
                Assembly.Load(name);
            }

            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        private class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !MainQueue.IsMainThread;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action)
            {
                MainQueue.Post(action);
            }

            /// <summary>
            /// Ticks on the main queue after each interval, in real time, while the callback
            /// returns true.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                MainQueue.PostDelayed(() =>
                {
                    if (callback())
                    {
                        StartTimer(interval, callback);
                    }
                }, interval);
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            /// <summary>
            /// Android's sizes of the named font sizes.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro:
                        return 10;
                    case NamedSize.Medium:
                        return 17;
                    case NamedSize.Large:
                        return 22;
                    default:
                        return 14;
                }
            }

            public Color GetNamedColor(string name)
            {
                return Color.Default;
            }

            /// <summary>
            /// Nothing is measured here: views have no native size.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                return new SizeRequest(new Size(0, 0));
            }

            public Ticker CreateTicker()
            {
                throw new NotSupportedException("No animations on the stand-in device.");
            }

            public string GetHash(string input)
            {
                throw new NotSupportedException();
            }

            public string GetMD5Hash(string input)
            {
                throw new NotSupportedException();
            }

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                throw new NotSupportedException("No network on the stand-in device.");
            }

            public IIsolatedStorageFile GetUserStoreForApplication()
            {
                throw new NotSupportedException();
            }

            public void OpenUriAction(Uri uri)
            {
                throw new NotSupportedException();
            }

            public void QuitApplication()
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A 1080 x 1920 phone at density 3.
        /// </summary>
        private class AndroidDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                return new ResourceDictionary();
            }
        }
    }
}
