namespace Preppy_Mobile.Controller.Calculation
{
    public class GlobalCalculation
    {
        public static void reculculateEverything()
        {
            // Runs in a fixed order: people, then food, then water.
            PeopleCalculation.calculatePeople();
            FoodCalculation.calculateFood();
            WaterCalculation.calculateWater();
        }
    }
}
