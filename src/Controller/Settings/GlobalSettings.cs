using System;

namespace Preppy_Mobile.Controller.Settings
{
    public class GlobalSettings
    {
        /*  Settings for People-Class  */
        public static int waterConsumptionPerDayPerPersonInLiter = 2;


        /*  Settings for Food-Class  */
        public static TimeSpan expirationDayCounter = TimeSpan.FromDays(7);


        /*  Settings for Notification-Class  */
        public static DateTime timeToCheckForExpiredItems = new DateTime(2000, 1, 1, 10, 0, 0);


        /*  Settings for the web APIs of FoodRequests  */
        public static string foodFactsApiUrl = "https://world.openfoodfacts.org";
        public static string foodSearchApiUrl = "https://www.nutritionix.com";

    }
}
