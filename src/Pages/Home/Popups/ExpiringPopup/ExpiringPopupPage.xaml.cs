/*
 * Popup page with an OK button that dismisses it, while the paired XAML supplies the content.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Preppy_Mobile.Pages.Home.Popups.ExpiringPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpiringPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ExpiringPopupPage()
        {
            InitializeComponent();
        }

        async void b_ok_ClickedAsync(object sender, System.EventArgs e)
        {
            // Removes only the topmost popup, so any popup beneath it stays open.
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
