using Plugin.LocalNotifications;
using Preppy_Mobile.Controller.Settings;
using Preppy_Mobile.Model;

namespace Preppy_Mobile.Controller
{
    public class Notification
    {
        // Each food is notified at timeToCheckForExpiredItems' time of day on the day its expiry
        // warning begins. Showing it again under the same notificationID replaces the earlier one.
        public static void scheduleNotifications()
        {
            if (!App._vm.showNotifications || App._vm.foodList == null)
            {
                return;
            }

            foreach (Food food in App._vm.foodList)
            {
                if (food.notificationID == 0)
                {
                    food.notificationID = ++App._vm.globalNotificationIdCounter;
                }
                CrossLocalNotifications.Current.Show("Food expiring", food.name + " expires on " + food.expirationDate.ToShortDateString(), food.notificationID,
                    food.expirationDate.Date - GlobalSettings.expirationDayCounter + GlobalSettings.timeToCheckForExpiredItems.TimeOfDay);
            }
        }
    }
}
