/*
 * Checks how FoodRequests reads product JSON and how it searches by name against the search
 * service at ScanTests.ApiUrl. Product wraps the given fields in a found-product reply with status
 * 1.
 */
using System;
using System.IO;
using System.Threading;
using Preppy_Mobile.Controller.Settings;
using Preppy_Mobile.Http;
using Xunit;

namespace Tests
{
    public class FoodRequestsTests
    {
        static string Product(string fields) => "{\"status\":1,\"product\":{" + fields + "}}";

        [Fact]
        public void CaloriesAreConvertedAndScaledToTheWholePack()
        {
            // 1000 kJ becomes 239 kcal (1000 / 4.184 ≈ 239).
            Assert.Equal(239, FoodRequests.createProductCalories(Product("\"nutriments\":{\"energy_unit\":\"kJ\",\"energy_value\":1000}")));
            Assert.Equal(400, FoodRequests.createProductCalories(Product("\"nutriments\":{\"energy_unit\":\"kcal\",\"energy_value\":400},\"nutrition_data_per\":\"100g\"")));
            // Values per 100 g are scaled to the pack: 400 × 250 / 100 = 1000. Without a quantity,
            // the value per 100 g is kept.
            Assert.Equal(1000, FoodRequests.createProductCalories(Product("\"nutriments\":{\"energy_unit\":\"kcal\",\"energy_value\":400},\"nutrition_data_per\":\"100g\",\"quantity\":\"250 g\"")));
        }

        [Fact]
        public void NameFallsBackFromGermanToProductToGenericName()
        {
            Assert.Equal("Nudeln", FoodRequests.createFoodObjectFromApiObject(Product("\"product_name_de\":\"Nudeln\",\"product_name\":\"Pasta\"")).name);
            // A name that is only a space counts as missing; a product with no names gives the
            // fixed not-found text.
            Assert.Equal("Pasta", FoodRequests.createFoodObjectFromApiObject(Product("\"product_name_de\":\" \",\"product_name\":\"Pasta\",\"generic_name\":\"Food\"")).name);
            Assert.Equal("Food", FoodRequests.createFoodObjectFromApiObject(Product("\"generic_name\":\"Food\"")).name);
            Assert.Equal("Article not found!", FoodRequests.createFoodObjectFromApiObject(Product("")).name);
        }

        [Theory]
        [InlineData("", "rice", new[] { "API sent these items: ", "Rice pudding", "Wholegrain rice" })]
        [InlineData("/unknown", "rice", new[] { "API sent these items: " })]
        public void QueryByNamePrintsTheNamesFound(string path, string searchItem, string[] printed)
        {
            // An empty path reaches the search endpoint; "/unknown" gets a 404, so only the
            // heading line is printed.
            GlobalSettings.foodSearchApiUrl = ScanTests.ApiUrl + path;
            var console = new StringWriter();
            TextWriter original = Console.Out;
            Console.SetOut(console);
            try
            {
                FoodRequests.queryFoodByName(searchItem);
                // The printing may finish after the call returns, so the test polls the captured
                // output for the last expected line, for up to 100 × 100 ms = 10 s.
                for (int i = 0; i < 100 && !console.ToString().Contains(printed[^1]); i++)
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // Console.Out belongs to the whole process, so it is restored even when the test
                // fails.
                Console.SetOut(original);
            }
            Assert.Equal(printed, console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
