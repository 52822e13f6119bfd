using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Preppy_Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Settings : ContentPage
    {
        public Settings()
        {
            InitializeComponent();
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // The switch binds TwoWay to showNotifications on this shared view model, so toggling
            // updates it without handler code. Bound here, as App.OnStart replaces App._vm after
            // this page is built.
            BindingContext = App._vm;
        }

        private void Switch_Toggled(object sender, ToggledEventArgs e)
        {
        }
    }
}
