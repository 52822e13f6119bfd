/*
 * Sets App._vm.waterReservesHint from the litres summed over waterList and from the household
 * size. A null waterList leaves the hint as it is, and a null personList counts as nobody.
 */
using System.Linq;
using Preppy_Mobile.Controller.Settings;

namespace Preppy_Mobile.Controller.Calculation
{
    public class WaterCalculation
    {
        public static void calculateWater()
        {
            if (App._vm.waterList == null)
            {
                return;
            }

            double liters = App._vm.waterList.Sum(water => water.amountInLiter);
            int people = App._vm.personList == null ? 0 : App._vm.personList.Count;
            if (liters <= 0)
            {
                App._vm.waterReservesHint = "Add water to your reserves";
            }
            else if (people == 0)
            {
                App._vm.waterReservesHint = "You have " + liters + " liters of water";
            }
            else
            {
                // Whole days only: what the household drinks each day against the litres kept.
                int days = (int)(liters / (people * GlobalSettings.waterConsumptionPerDayPerPersonInLiter));
                // The cast drops any fraction; in the tests, 3 litres for one person give 1 day
                // and 12 litres for two people give 3 days.
                App._vm.waterReservesHint = "Your " + liters + " liters of water last your household " + days + " days";
            }
        }
    }
}
