/*
 * Checks that expiry reminders follow the Settings notifications switch. The tutorial's sample
 * data schedules one reminder per food item, and switching off clears every pending one. After
 * switching on again and leaving a food's detail page, three are pending.
 */
using System.Linq;
using Plugin.LocalNotifications;
using Preppy_Mobile;
using Preppy_Mobile.Pages;
using Preppy_Mobile.Pages.Home;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class NotificationTests
    {
        [Fact]
        public void SettingsSwitchCancelsAndRestoresTheExpiryNotifications()
        {
            var pending = CrossLocalNotifications.Current.Pending;
            // The pending list belongs to the shared notification plugin, so reminders left by
            // earlier tests are cleared first.
            pending.Clear();
            var home = (Home)Phone.Start().MainPage;
            Phone.Tap(PopupNavigation.Instance.PopupStack.Single(), "b_yes");

            Assert.Equal(3, pending.Count);
            foreach (var food in App._vm.foodList)
            {
                // Each reminder is keyed by the food's notificationID and is due seven days before
                // the expiration date plus ten hours.
                Assert.Equal(food.expirationDate.AddDays(-7).AddHours(10), pending[food.notificationID].NotifyTime);
            }

            var settings = (Settings)home.Children[2];
            home.CurrentPage = settings;
            var notificationsSwitch = ((StackLayout)((StackLayout)settings.Content).Children[0]).Children.OfType<Switch>().Single();
            Assert.True(notificationsSwitch.IsToggled);
            notificationsSwitch.IsToggled = false;
            Assert.False(App._vm.showNotifications);
            Assert.Empty(pending);

            notificationsSwitch.IsToggled = true;
            var foodTab = (NavigationPage)home.Children[1];
            home.CurrentPage = foodTab;
            Phone.Find<ListView>(foodTab.CurrentPage, "lv_foodList").NotifyRowTapped(2, null);
            foodTab.PopAsync();
            Assert.Equal(3, pending.Count);
        }
    }
}
