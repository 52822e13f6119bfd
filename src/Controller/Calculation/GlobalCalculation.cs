namespace Preppy_Mobile.Controller.Calculation
{
    public class GlobalCalculation
    {
        public static void recalculateEverything()
        {
            // Runs in a fixed order: people, then food and its expiry notifications, then water.
            PeopleCalculation.calculatePeople();
            FoodCalculation.calculateFood();
            Notification.scheduleNotifications();
            WaterCalculation.calculateWater();
        }
    }
}
