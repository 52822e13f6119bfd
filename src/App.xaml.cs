/*
 * Keeps one shared view model in a static field, loads it from a JSON save file when the app
 * starts and writes it back when the app sleeps. If the read or parse fails, the app starts with a
 * fresh model; either way, totals are recalculated before the tutorial popup is shown on a first
 * run.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Preppy_Mobile.Serializer;
using Preppy_Mobile.Pages.Home.TutorialPopUp;
using Rg.Plugins.Popup.Services;
using Preppy_Mobile.Controller.Calculation;

namespace Preppy_Mobile
{
    public partial class App : Application
    {
        public static ViewModel.PreppyViewModel _vm = new ViewModel.PreppyViewModel();
        TutorialPopupPage _tutorialPopup;

        public App()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
            }
            MainPage = new Pages.Home.Home();              
        }

        protected async override void OnStart()
        {
            //Read Savefile
            try
            {
                // Result blocks until the file read finishes, and the parsed text replaces the
                // default model created by the static field.
                _vm = JsonConvert.DeserializeObject<ViewModel.PreppyViewModel>(XStorage.ReadStorageFile("Savefile.json").Result.ToString());
            }catch(Exception ex)
            {
                _vm = new ViewModel.PreppyViewModel();
            }
            GlobalCalculation.recalculateEverything();
            _tutorialPopup = new TutorialPopupPage();
            if (_vm.firstRun)
            {
                await PopupNavigation.Instance.PushAsync(_tutorialPopup);
                // This is cleared only in memory, so the tutorial stops appearing once the model
                // is next saved.
                _vm.firstRun = false;
            }
        }

        protected override void OnSleep()
        {
            XStorage.WriteStorageFile<Preppy_Mobile.ViewModel.PreppyViewModel>(JsonConvert.SerializeObject(_vm), "Savefile.json");
        }

        protected override void OnResume()
        {

        }
    }
}
