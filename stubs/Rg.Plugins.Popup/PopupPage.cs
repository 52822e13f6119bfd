// Stand-in for the Rg.Plugins.Popup library (not served by the package registry): a popup page is
// a ContentPage shown above the app's pages through PopupNavigation.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public ScaleAnimation Animation { get; set; }
    }
}
