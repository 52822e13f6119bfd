// Stand-in for Xamarin.Forms' phone backend (no platform of Xamarin.Forms runs on this machine).
// It renders nothing; it does what a platform does for the core: services, system resources,
// starting the app and the page events of start, navigation and tab changes, and alert dialogs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Preppy_Mobile.Platform
{
    public static class PhonePlatform
    {
        static bool _initialized;

        // The alert dialog open now, until it is answered with SetResult.
        public static AlertArguments OpenAlert { get; private set; }

        public static void Init()
        {
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(PhonePlatform), Page.AlertSignalName, (page, alert) =>
            {
                OpenAlert = alert;
                alert.Result.Task.ContinueWith(t => OpenAlert = null, TaskContinuationOptions.ExecuteSynchronously);
            });
        }

        // Starts the app, then shows its main page.
        public static void LoadApplication(Application application)
        {
            Application.Current = application;
            application.PageAppearing += (sender, page) => page.IsPlatformEnabled = true;
            application.SendStart();
            Attach(application.MainPage);
            application.MainPage.SendAppearing();
        }

        static void Attach(Page page)
        {
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Pushed += (sender, e) =>
                {
                    IReadOnlyList<Page> stack = navigationPage.Navigation.NavigationStack;
                    stack[stack.Count - 2].SendDisappearing();
                    e.Page.SendAppearing();
                };
                navigationPage.Popped += (sender, e) =>
                {
                    e.Page.SendDisappearing();
                    navigationPage.CurrentPage.SendAppearing();
                };
            }
            if (page is TabbedPage tabbedPage)
            {
                Page current = tabbedPage.CurrentPage;
                tabbedPage.CurrentPageChanged += (sender, e) =>
                {
                    current?.SendDisappearing();
                    current = tabbedPage.CurrentPage;
                    current.SendAppearing();
                };
                foreach (Page child in tabbedPage.Children)
                {
                    Attach(child);
                }
            }
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// System resources are an empty dictionary here, so the Device.Styles keys find
            /// nothing, whereas a phone platform supplies those styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            /// <summary>
            /// These are always Android and the Light theme here, whereas a device reports its own
            /// platform and the user's current theme.
            /// </summary>
            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            // There is one thread for the pages here: the action runs at once.
            public void BeginInvokeOnMainThread(Action action) => action();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            /// <summary>
            /// Every named size is 14 and every native size is 0 by 0 here, whereas a platform
            /// gives sizes per NamedSize and renderers measure the native controls.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

            public Color GetNamedColor(string name) => Color.Default;

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

            // Nothing of the app asks for these.
            public Ticker CreateTicker() => throw new NotSupportedException();

            public string GetHash(string input) => throw new NotSupportedException();

            public string GetMD5Hash(string input) => throw new NotSupportedException();

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => throw new NotSupportedException();

            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

            public void QuitApplication() => throw new NotSupportedException();
        }
    }
}
