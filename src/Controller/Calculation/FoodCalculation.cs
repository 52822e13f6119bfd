/*
 * Refreshes the food state derived in App._vm: it flags each food as expiring or not, and it sets
 * the reserves hint from the item count and the total calories. A null foodList leaves both the
 * flags and the hint unchanged.
 */
using System;
using System.Linq;
using Preppy_Mobile.Controller.Settings;
using Preppy_Mobile.Model;

namespace Preppy_Mobile.Controller.Calculation
{
    public class FoodCalculation
    {
        public static void calculateFood()
        {
            if (App._vm.foodList == null)
            {
                return;
            }

            // A food is expiring from expirationDayCounter before its expiration date on.
            foreach (Food food in App._vm.foodList)
            {
                food.expiring = food.expirationDate <= DateTime.Today + GlobalSettings.expirationDayCounter;
            }

            // Example: two foods of 500 and 700 calories give "You have 2 food items with 1200
            // calories".
            int calories = App._vm.foodList.Sum(food => food.calories);
            if (App._vm.foodList.Count == 0)
            {
                App._vm.foodReservesHint = "Add food to your reserves";
            }
            else if (App._vm.foodList.Count == 1)
            {
                App._vm.foodReservesHint = "You have 1 food item with " + calories + " calories";
            }
            else
            {
                App._vm.foodReservesHint = "You have " + App._vm.foodList.Count + " food items with " + calories + " calories";
            }
        }
    }
}
