/*
 * Sets the household hint text on the shared view model from the size of its person list, with
 * separate wording for empty, one person and several people.
 */
namespace Preppy_Mobile.Controller.Calculation
{
    public class PeopleCalculation
    {
        public static void calculatePeople()
        {
            // A null list returns early and leaves the previous hint unchanged.
            if (App._vm.personList == null)
            {
                return;
            }

            if (App._vm.personList.Count == 0)
            {
                App._vm.peopleHint = "Add people to your household";
            }
            else if (App._vm.personList.Count == 1)
            {
                App._vm.peopleHint = "Your household consists of 1 person";
            }
            else
            {
                App._vm.peopleHint = "Your household consists of " + App._vm.personList.Count + " people";
            }
        }
    }
}
