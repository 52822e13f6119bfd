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

            // The switch binds TwoWay to showNotifications on this shared view model, so toggling
            // updates it without handler code.
            BindingContext = App._vm;
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {

        }

        private void Switch_Toggled(object sender, ToggledEventArgs e)
        {
        }
    }
}
