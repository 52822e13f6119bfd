/*
 * A first-run popup asks whether to create sample data. Both buttons vibrate briefly and ignore
 * any vibration error. One button fills and the other clears the app's shared view model, then
 * each saves it as JSON to Savefile.json and closes every open popup.
 */
using Newtonsoft.Json;
using Preppy_Mobile.MockData;
using Preppy_Mobile.Serializer;
using Preppy_Mobile.ViewModel;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Preppy_Mobile.Pages.Home.TutorialPopUp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TutorialPopupPage : Rg.Plugins.Popup.Pages.PopupPage
	{
		public TutorialPopupPage()
		{
			InitializeComponent();
		}

		private void PopupPage_Appearing(object sender, EventArgs e)
		{
			// Sets the prompt text each time the popup appears rather than in the constructor.
			l_mainLabel.Text = "Welcome to Preppy. Do you want me to create some sample data for you?";
		}




		async void b_yes_ClickedAsync(System.Object sender, EventArgs e)
		{

			// Vibration failures, including on devices without support, are swallowed so the
			// finally block still runs.
			try
			{
				// Use specified time
				Vibration.Vibrate(TimeSpan.FromSeconds(.2));


			}
			catch (FeatureNotSupportedException)
			{
				// Feature not supported on device
			}
			catch (Exception)
			{
				// Other error has occurred.
			}
			finally
			{
				MockDataCreation.createAllMockData();
				// Serializes the whole App._vm after creation so the sample data is written to
				// storage.
				await XStorage.WriteStorageFile<PreppyViewModel>(JsonConvert.SerializeObject(App._vm), "Savefile.json");
                await PopupNavigation.Instance.PopAllAsync(true);
            }



		}

		async void b_no_ClickedAsync(System.Object sender, EventArgs e)
		{
			try
			{
				// Use specified time
				Vibration.Vibrate(TimeSpan.FromSeconds(.2));


			}
			catch (FeatureNotSupportedException)
			{
				// Feature not supported on device
			}
			catch (Exception)
			{
				// Other error has occurred.
			}
			finally
			{
				// Clears data instead of creating it, then saves and closes the same way as the
				// yes handler.
				MockDataCreation.deleteAllData();
				await XStorage.WriteStorageFile<PreppyViewModel>(JsonConvert.SerializeObject(App._vm), "Savefile.json");
				await PopupNavigation.Instance.PopAllAsync(true);
			}


		}
	}
}
