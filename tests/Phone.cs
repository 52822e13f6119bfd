using System;
using System.IO;
using System.Threading;
using Preppy_Mobile;
using Preppy_Mobile.Host;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Starts the app as host/ does, with its files in a fresh folder, and reaches its pages as a user does.
    static class Phone
    {
        public static string Folder { get; private set; }

        public static string SaveFile => Path.Combine(Folder, "Savefile.json");

        public static App Start(bool keepFolder = false)
        {
            if (!keepFolder)
            {
                Folder = Directory.CreateTempSubdirectory().FullName;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            }
            // Continuations run where an answer is given, as on the phone's one UI thread.
            SynchronizationContext.SetSynchronizationContext(null);
            PopupNavigation.Instance.PopAllAsync();
            return Program.Start();
        }

        public static T Find<T>(Page page, string name) => page.FindByName<T>(name);

        public static void Tap(Page page, string button) => page.FindByName<Button>(button).SendClicked();
    }
}
