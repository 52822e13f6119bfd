using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Preppy_Mobile.Pages.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : TabbedPage
    {
        public Home()
        {
            InitializeComponent();
        }

        // Bound when it appears: App.OnStart replaces App._vm after this page is built.
        private void HomePage_Appearing(object sender, EventArgs e)
        {
            ((Page)sender).BindingContext = App._vm;
        }
    }
}
