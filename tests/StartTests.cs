/*
 * Covers the first-start tutorial and saving. A fresh folder starts with the tutorial popup and no
 * save file. Sleep writes the file, and a later start in the same folder reads it back without
 * showing the tutorial. The tutorial's yes and no buttons replace the data with sample items or
 * with nothing, and save at once.
 */
using System.IO;
using System.Linq;
using Preppy_Mobile;
using Preppy_Mobile.Pages.Home;
using Preppy_Mobile.Pages.Home.TutorialPopUp;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheTutorialAndSleepSavesForTheNextStart()
        {
            App app = Phone.Start();

            Assert.IsType<Home>(app.MainPage);
            var tutorial = Assert.IsType<TutorialPopupPage>(PopupNavigation.Instance.PopupStack.Single());
            Assert.StartsWith("Welcome to Preppy.", Phone.Find<Label>(tutorial, "l_mainLabel").Text);
            // The save file is absent until the app is sent to sleep.
            Assert.False(File.Exists(Phone.SaveFile));

            App._vm.personList.Add(new Preppy_Mobile.Model.Person { name = "Kim" });
            app.SendSleep();
            Assert.True(File.Exists(Phone.SaveFile));

            // keepFolder reuses the same data folder, so the restart reads the file saved on
            // sleep.
            Phone.Start(keepFolder: true);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Equal("Kim", App._vm.personList.Single().name);
            // One person gives the singular wording, unlike the plural shown for the two people in
            // the sample data.
            Assert.Equal("Your household consists of 1 person", App._vm.peopleHint);
        }

        [Fact]
        public void TutorialYesCreatesSampleDataAndSavesIt()
        {
            App app = Phone.Start();

            Phone.Tap(PopupNavigation.Instance.PopupStack.Single(), "b_yes");

            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Equal(3, App._vm.foodList.Count);
            Assert.Equal(2, App._vm.waterList.Count);
            Assert.Equal(2, App._vm.personList.Count);
            var home = (Home)app.MainPage;
            Assert.Equal("You have 3 food items with 6500 calories", Phone.Find<Label>(home, "l_foodReservesHint").Text);
            Assert.Equal("Your 12 liters of water last your household 3 days", Phone.Find<Label>(home, "l_waterReservesHint").Text);
            Assert.Equal("Your household consists of 2 people", Phone.Find<Label>(home, "l_peopleHint").Text);
            Assert.Contains("Crispbread", File.ReadAllText(Phone.SaveFile));
        }

        [Fact]
        public void TutorialNoEmptiesTheDataAndSavesIt()
        {
            Phone.Start();
            // A person added before tapping no shows that no clears existing data rather than only
            // skipping the samples.
            App._vm.personList.Add(new Preppy_Mobile.Model.Person());

            Phone.Tap(PopupNavigation.Instance.PopupStack.Single(), "b_no");

            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Empty(App._vm.personList);
            Assert.Contains("\"personList\":[]", File.ReadAllText(Phone.SaveFile));
        }
    }
}
