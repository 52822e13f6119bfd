/*
 * Fills App._vm with sample reserves or empties it, and in both cases recomputes the hints through
 * GlobalCalculation.recalculateEverything so that they match the new lists. Each list is replaced
 * by a new collection rather than cleared.
 */
using System;
using System.Collections.ObjectModel;
using Preppy_Mobile.Controller.Calculation;
using Preppy_Mobile.Model;

namespace Preppy_Mobile.MockData
{
    public class MockDataCreation
    {
        // Sample reserves for a household of two; two of the foods expire within the week.
        public static void createAllMockData()
        {
            // Dates are relative to today, so Canned beans and Crispbread stay inside the warning
            // span whenever this runs; FoodTests relies on this order and on the 6500 calories in
            // total.
            App._vm.foodList = new ObservableCollection<Food>
            {
                new Food { name = "Canned beans", brandName = "Garden", location = "Basement", calories = 1200, expirationDate = DateTime.Today.AddDays(3) },
                new Food { name = "Crispbread", location = "Kitchen", calories = 1800, expirationDate = DateTime.Today.AddDays(6) },
                new Food { name = "Rice", description = "Long grain", location = "Pantry", calories = 3500, expirationDate = DateTime.Today.AddYears(1) }
            };
            App._vm.waterList = new ObservableCollection<Water>
            {
                new Water { amountInLiter = 6 },
                new Water { amountInLiter = 6 }
            };
            App._vm.personList = new ObservableCollection<Person>
            {
                new Person { name = "Alex" },
                new Person { name = "Sam" }
            };
            GlobalCalculation.recalculateEverything();
        }

        public static void deleteAllData()
        {
            // Empty collections rather than null, so the calculations give the "Add ..." hints
            // instead of returning early.
            App._vm.foodList = new ObservableCollection<Food>();
            App._vm.waterList = new ObservableCollection<Water>();
            App._vm.personList = new ObservableCollection<Person>();
            GlobalCalculation.recalculateEverything();
        }
    }
}
