using System;
using System.IO;
using System.Linq;
using Preppy_Mobile;
using Preppy_Mobile.Pages;
using Preppy_Mobile.Pages.Home;
using Preppy_Mobile.Pages.Home.Popups.ExpiringPopup;
using Preppy_Mobile.Platform;
using Rg.Plugins.Popup.Services;
using SuaveControls.MaterialForms;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class FoodTests
    {
        readonly NavigationPage _foodTab;
        readonly ListView _list;

        // Started with the tutorial's sample data, on the Food tab.
        public FoodTests()
        {
            var home = (Home)Phone.Start().MainPage;
            // Single also asserts that exactly one popup is open after the app starts.
            Phone.Tap(PopupNavigation.Instance.PopupStack.Single(), "b_yes");
            // Children[1] is the Food tab; setting CurrentPage raises CurrentPageChanged, which
            // the platform turns into appearing events.
            _foodTab = (NavigationPage)home.Children[1];
            home.CurrentPage = _foodTab;
            _list = Phone.Find<ListView>(_foodTab.CurrentPage, "lv_foodList");
        }

        FoodDetailPage Open(string name)
        {
            // Single throws if the name is missing or repeated; the row is the food's place in
            // foodList, and the tap must push a FoodDetailPage.
            int row = App._vm.foodList.IndexOf(App._vm.foodList.Single(f => f.name == name));
            _list.NotifyRowTapped(row, null);
            return Assert.IsType<FoodDetailPage>(_foodTab.CurrentPage);
        }

        /// <summary>
        /// The index counts only the MaterialEntry children: 0 is the name, 3 the calories and 4
        /// the location, as the tests use them.
        /// </summary>
        static MaterialEntry Entry(FoodDetailPage page, int index) =>
            Phone.Find<StackLayout>(page, "sl_foodDetails").Children.OfType<MaterialEntry>().ElementAt(index);

        [Fact]
        public void ListWarnsOfExpiringItemsAndTheirPopupClosesWithOk()
        {
            // The first child in each row's frame is the expiring warning; Canned beans and
            // Crispbread are inside the warning span and Rice is not.
            var warnings = _list.TemplatedItems.Select(cell => ((StackLayout)((Frame)((ViewCell)cell).View).Content).Children[0].IsVisible);
            Assert.Equal(new[] { true, true, false }, warnings);

            FoodDetailPage page = Open("Canned beans");
            Assert.Same(App._vm.foodList[0], page.selectedFoodItem);
            Assert.Equal("Canned beans", Entry(page, 0).Text);
            var popup = Assert.IsType<ExpiringPopupPage>(PopupNavigation.Instance.PopupStack.Single());
            Phone.Tap(popup, "b_ok");
            Assert.Empty(PopupNavigation.Instance.PopupStack);

            // Rice is not expiring, so opening it shows no popup.
            _foodTab.PopAsync();
            Open("Rice");
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void AddedFoodIsListedCountedAndSaved()
        {
            Phone.Tap(_foodTab.CurrentPage, "b_addFood");
            var page = Assert.IsType<FoodDetailPage>(_foodTab.CurrentPage);
            Entry(page, 0).Text = "Pasta";
            Entry(page, 3).Text = "2000";
            Entry(page, 4).Text = "Pantry";
            Phone.Find<DatePicker>(page, "dp_expirationDater").Date = DateTime.Today.AddDays(2);

            // Going back is what stores the new food: afterwards it is listed, counted and written
            // to the save file.
            _foodTab.PopAsync();

            var pasta = App._vm.foodList.Last();
            // Two days out falls inside the warning span; 8500 is the 6500 sample calories plus
            // 2000.
            Assert.Equal(("Pasta", 2000, "Pantry", true), (pasta.name, pasta.calories, pasta.location, pasta.expiring));
            Assert.Equal("You have 4 food items with 8500 calories", App._vm.foodReservesHint);
            Assert.Equal(4, _list.TemplatedItems.Count);
            Assert.Contains("Pasta", File.ReadAllText(Phone.SaveFile));
        }

        [Fact]
        public void EditedFoodIsSaved()
        {
            FoodDetailPage page = Open("Rice");
            Entry(page, 0).Text = "Brown rice";

            _foodTab.PopAsync();

            Assert.Equal("Brown rice", App._vm.foodList[2].name);
            Assert.Equal(3, App._vm.foodList.Count);
            Assert.Contains("Brown rice", File.ReadAllText(Phone.SaveFile));
        }

        [Fact]
        public void DeleteYesRemovesTheFoodAndGoesBack()
        {
            Phone.Tap(Open("Rice"), "b_deleteFood");
            Assert.Equal("Delete?", PhonePlatform.OpenAlert.Title);
            // Answering completes the alert's task, which clears OpenAlert; with true the food is
            // removed and the tab returns to FoodOverview.
            PhonePlatform.OpenAlert.SetResult(true);

            Assert.IsType<FoodOverview>(_foodTab.CurrentPage);
            Assert.DoesNotContain(App._vm.foodList, f => f.name == "Rice");
            Assert.DoesNotContain("Rice", File.ReadAllText(Phone.SaveFile));
        }

        [Fact]
        public void DeleteNoKeepsTheFood()
        {
            FoodDetailPage page = Open("Rice");
            Phone.Tap(page, "b_deleteFood");
            // With false the detail page stays open and the food stays in the list.
            PhonePlatform.OpenAlert.SetResult(false);

            Assert.Same(page, _foodTab.CurrentPage);
            Assert.Contains(App._vm.foodList, f => f.name == "Rice");
        }
    }
}
