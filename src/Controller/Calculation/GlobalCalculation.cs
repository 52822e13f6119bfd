namespace Preppy_Mobile.Controller.Calculation
{
    public class GlobalCalculation
    {
        public static void reculculateEverything()
        {
            // Runs in a fixed order: people, then food and its expiry notifications, then water.
            PeopleCalculation.calculatePeople();
            FoodCalculation.calculateFood();
            Notification.scheduleNotifications();
            WaterCalculation.calculateWater();
        }
    }
}
