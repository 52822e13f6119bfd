/*
 * Checks the food and water calculations and GlobalCalculation.recalculateEverything on the static
 * App._vm. Each test starts from a fresh PreppyViewModel with its default lists and hints.
 */
using System;
using System.Collections.ObjectModel;
using Preppy_Mobile;
using Preppy_Mobile.Controller.Calculation;
using Preppy_Mobile.Model;
using Preppy_Mobile.ViewModel;
using Xunit;

namespace Tests
{
    public class CalculationTests
    {
        public CalculationTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test; the tests
            // add to the lists at once, so the new view model's lists must be empty, not null.
            App._vm = new PreppyViewModel();
        }

        [Fact]
        public void FoodIsExpiringFromSevenDaysBeforeItsDate()
        {
            // Day -1 and day 7 are expiring and day 8 is not, so the warning span is seven days
            // from today: 7 <= 7 holds and 8 <= 7 does not.
            App._vm.foodList.Add(new Food { expirationDate = DateTime.Today.AddDays(-1) });
            App._vm.foodList.Add(new Food { expirationDate = DateTime.Today.AddDays(7) });
            App._vm.foodList.Add(new Food { expirationDate = DateTime.Today.AddDays(8) });

            FoodCalculation.calculateFood();

            Assert.Equal(new[] { true, true, false }, new[] { App._vm.foodList[0].expiring, App._vm.foodList[1].expiring, App._vm.foodList[2].expiring });
        }

        [Fact]
        public void HintsForEmptyOneAndSeveralEntries()
        {
            GlobalCalculation.recalculateEverything();
            Assert.Equal("Add food to your reserves", App._vm.foodReservesHint);
            Assert.Equal("Add water to your reserves", App._vm.waterReservesHint);
            Assert.Equal("Add people to your household", App._vm.peopleHint);

            App._vm.foodList.Add(new Food { calories = 500, expirationDate = DateTime.Today });
            App._vm.waterList.Add(new Water { amountInLiter = 3 });
            App._vm.personList.Add(new Person());
            GlobalCalculation.recalculateEverything();
            Assert.Equal("You have 1 food item with 500 calories", App._vm.foodReservesHint);
            // 3 litres for one person come to 1 whole day.
            Assert.Equal("Your 3 liters of water last your household 1 days", App._vm.waterReservesHint);
            Assert.Equal("Your household consists of 1 person", App._vm.peopleHint);

            App._vm.foodList.Add(new Food { calories = 700, expirationDate = DateTime.Today });
            App._vm.waterList.Add(new Water { amountInLiter = 9 });
            App._vm.personList.Add(new Person());
            GlobalCalculation.recalculateEverything();
            // The lists grow over the three steps, so the totals add up: 500 + 700 = 1200
            // calories, and 3 + 9 = 12 litres for two people give 3 days.
            Assert.Equal("You have 2 food items with 1200 calories", App._vm.foodReservesHint);
            Assert.Equal("Your 12 liters of water last your household 3 days", App._vm.waterReservesHint);
            Assert.Equal("Your household consists of 2 people", App._vm.peopleHint);
        }

        [Fact]
        public void WaterWithoutPeopleGivesTheLitres()
        {
            App._vm.waterList.Add(new Water { amountInLiter = 5 });
            // With nobody in personList there is nothing to divide by, so only the litres are
            // given.
            WaterCalculation.calculateWater();
            Assert.Equal("You have 5 liters of water", App._vm.waterReservesHint);
        }

        [Fact]
        public void NullListsLeaveTheHints()
        {
            // Null lists make the calculations return early, so the hints keep the view model's
            // initial texts rather than the "Add ..." texts set for empty lists.
            App._vm.foodList = null;
            App._vm.waterList = null;
            App._vm.personList = null;
            GlobalCalculation.recalculateEverything();
            Assert.Equal("Please enter your food supplies", App._vm.foodReservesHint);
            Assert.Equal("Please enter your water supplies", App._vm.waterReservesHint);
            Assert.Equal("Please add people", App._vm.peopleHint);
        }
    }
}
