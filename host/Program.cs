/*
 * Start sets up the platform services and the file helper, lets two environment variables replace
 * the food API URLs, then creates App and loads it so that its start and page events run. Main
 * prints the page shown and any open popup, waits for standard input to end, then sends the app to
 * sleep.
 */
using System;
using System.Linq;
using Preppy_Mobile.Controller.Settings;
using Preppy_Mobile.Platform;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Preppy_Mobile.Host
{
    // The app's own head, as its phone project would be.
    public class Program
    {
        public static App Start()
        {
            PhonePlatform.Init();
            DependencyService.Register<IFileHelper, FileHelper>();
            // An unset variable keeps the URL that GlobalSettings already holds.
            GlobalSettings.foodFactsApiUrl = Environment.GetEnvironmentVariable("FOOD_FACTS_API_URL") ?? GlobalSettings.foodFactsApiUrl;
            GlobalSettings.foodSearchApiUrl = Environment.GetEnvironmentVariable("FOOD_SEARCH_API_URL") ?? GlobalSettings.foodSearchApiUrl;
            var app = new App();
            PhonePlatform.LoadApplication(app);
            return app;
        }

        public static void Main()
        {
            App app = Start();
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            Console.WriteLine($"Shown: {app.MainPage.GetType().Name}, popup: {(popup == null ? "none" : popup.GetType().Name)}");
            // Blocks until standard input is closed; only then is the sleep event sent.
            Console.In.ReadToEnd();
            app.SendSleep();
        }
    }
}
