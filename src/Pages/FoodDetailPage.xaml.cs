/*
 * Shows one food item whose fields are edited through bindings, deletes it from the shared list on
 * request, and saves the whole model each time the page goes away. selectedFoodItem must be set
 * before the page appears, because the Appearing handler binds it then. When newEntry is true,
 * leaving the page adds the item to the food list; totals are then recalculated and the save file
 * rewritten.
 */
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using ZXing;
using ZXing.Common;
using Preppy_Mobile.Model;
using System.Linq;
using Plugin.LocalNotifications;
using Preppy_Mobile.Controller;
using System.Collections.Generic;
using Newtonsoft.Json;
using Preppy_Mobile.Serializer;
using Preppy_Mobile.Controller.Calculation;
using Xamarin.Essentials;

namespace Preppy_Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FoodDetailPage : ContentPage
    {
        public Model.Food selectedFoodItem { get; set; }
        public bool newEntry { get; set; }
        public bool cameByBarcodeScan { get; set; }
        public FoodDetailPage()
        {
            InitializeComponent();
        }

        //Loading Fooditem into the Detailpage
        private void FoodDetailsPage_Appearing(object sender, EventArgs e)
        {
            //Refreshing BindingContext and passing SelectedFooditem to Detailpage
            sl_foodDetails.BindingContext = selectedFoodItem;
        }

        //Deleting FoodItem and going to birds-eye-view-page
        async void b_deleteFood_ClickedAsync(object sender, EventArgs e)
        {
            //Vibrates phone
            try
            {
                // Vibration failures are ignored so the delete prompt still appears on devices
                // that cannot vibrate.
                Vibration.Vibrate(TimeSpan.FromSeconds(0.2));
            }
            catch (FeatureNotSupportedException fnsEx) { }
            catch (Exception ex) { }
            //Sure? :O
            if (await this.DisplayAlert("Delete?", "Are you sure?", "Yes", "No"))
            {
                if (selectedFoodItem == null)
                {
                    return;
                }
                else
                {
                    // Looks for the element equal to the selected item; if none matches, null is
                    // passed and Remove changes nothing unless the list holds a null.
                    App._vm.foodList.Remove(App._vm.foodList.Where(item => item == selectedFoodItem).FirstOrDefault());
                    // Cleared before PopAsync, because the Disappearing handler that runs as the
                    // page leaves would otherwise add the just-deleted new item back to the list.
                    newEntry = false;
                    await Navigation.PopAsync();
                    return;
                }
            }
        }
        //Saving Food to AppList
        private void ContentPage_Disappearing(object sender, EventArgs e)
        {
            if (newEntry)
            {
                App._vm.foodList.Add(selectedFoodItem);      //We'll just never need it to delete from view, because its a new page
            }
            GlobalCalculation.recalculateEverything();
            XStorage.WriteStorageFile<Preppy_Mobile.ViewModel.PreppyViewModel>(JsonConvert.SerializeObject(App._vm), "Savefile.json");         
        }
    }
}
