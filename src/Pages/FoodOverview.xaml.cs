/*
 * Lists the shared food items and opens a detail page for them: tapping an item opens it for
 * editing, the add button opens a blank new entry, and the scan button opens the scanner. Both
 * detail routes rerun the global calculation before pushing the page. A tapped item flagged as
 * expiring also gets the warning popup.
 */
using Preppy_Mobile.Pages.Home.Popups.ExpiringPopup;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Preppy_Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FoodOverview : ContentPage
    {
        /// <summary>
        /// Built once in the constructor and reused for every expiring item that is tapped.
        /// </summary>
        private ExpiringPopupPage _expiringPopup;

        public FoodOverview()
        {
            InitializeComponent();
            _expiringPopup = new ExpiringPopupPage();
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // Cleared first so that assigning the same list again still makes the view rebuild its
            // rows.
            lv_foodList.ItemsSource = null;
            lv_foodList.ItemsSource = App._vm.foodList;
            // Drops the selection left over from the last tap.
            lv_foodList.SelectedItem = null;
        }

        private void lv_foodList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (lv_foodList.SelectedItem is Model.Food)
            {
                var f = new FoodDetailPage();
                f.selectedFoodItem = lv_foodList.SelectedItem as Model.Food;
                f.newEntry = false;
                Controller.Calculation.GlobalCalculation.recalculateEverything();
                Navigation.PushAsync(f);
                // The warning shows above the opened item.
                if (f.selectedFoodItem.expiring)
                {
                    PopupNavigation.Instance.PushAsync(_expiringPopup);
                }
            }
        }

        private async void b_addFood_ClickedAsync(object sender, EventArgs e)
        {
            var f = new FoodDetailPage();
            f.selectedFoodItem = new Model.Food() { name = "" };
            f.newEntry = true;
            f.cameByBarcodeScan = false;

            Controller.Calculation.GlobalCalculation.recalculateEverything();

            await Navigation.PushAsync(f);
        }

        private async void b_addFoodScan_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new FoodScanner());
        }
    }
}
