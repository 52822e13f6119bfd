using System;
using System.Text.RegularExpressions;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.Collections.Generic;
using Plugin.Connectivity;
using Preppy_Mobile.Model;
using Preppy_Mobile.Controller.Settings;

namespace Preppy_Mobile.Http
{
    public class FoodRequests
    {
        //Grabs the API Object and parses it with CreateFoodObjectFromApiObject, Forward Processed Data
        public static Food queryFoodByBarcodeNonAsync(long barcode)
        {
            // A zero barcode returns an empty Food and sends no request.
            if (barcode == 0)
            {
                return new Food();
            }

            RestClient restClient = new RestClient(GlobalSettings.foodFactsApiUrl);
            RestRequest request = new RestRequest($"/api/v0/product/{barcode}.json", Method.GET);
            request.AddUrlSegment("barcode", barcode);
            return createFoodObjectFromApiObject(restClient.Execute(request).Content);
        }

        //Parse API Object with JSON Parser
        public static Food createFoodObjectFromApiObject(string json)
        {
            Food food = new Food();

            try
            {
                food.name = createProductName(json);
                food.calories = createProductCalories(json);
            }
            catch (Exception)
            {
                // A name found before the failure is kept; only a blank name gets the placeholder.
                if (string.IsNullOrWhiteSpace(food.name))
                {
                    food.name = "Article not found!";
                }
                // Any exception from missing JSON fields, parsing or the scaling step ends here.
                return food;
            }

            return food;
        }

        //Grabs product_name and goes through product_name_de to product_name to generic_name until a product is found
        public static string createProductName(string json)
        {
            // Name order is product_name_de, then product_name, then generic_name. If all three
            // are missing, temp stays null and ToString throws, which the caller catches.
            var o = JObject.Parse(json);
            var temp = o["product"]["product_name_de"];
            if (temp == null || string.IsNullOrWhiteSpace(temp.ToString()))
            {
                temp = o["product"]["product_name"];
            }
            if (temp == null || string.IsNullOrWhiteSpace(temp.ToString()))
            {
                temp = o["product"]["generic_name"];
            }
            return temp.ToString();
        }

        //Retrieves Calories in kcal and then calculates calories for the whole quantity of product 
        public static int createProductCalories(string json)
        {
            //Create variable for kcal value
            int calories = 0;
            long caloriesKj = 0;


            var o = JObject.Parse(json);

            //Get nutrition energy_unit sign
            var tempUnit = o["product"]["nutriments"]["energy_unit"];
            // Units other than "kcal" and "kJ" leave calories at 0.
            if (tempUnit != null && !string.IsNullOrWhiteSpace(tempUnit.ToString()))
            {
                if (tempUnit.ToString() == "kcal")
                {
                    // A value that is not a whole number fails TryParse and leaves 0.
                    int.TryParse(o["product"]["nutriments"]["energy_value"].ToString(), out calories);
                }
                else if (tempUnit.ToString() == "kJ")
                {
                    long.TryParse(o["product"]["nutriments"]["energy_value"].ToString(), out caloriesKj);
                    // Converts kJ to kcal and truncates: 1000 kJ gives 239 kcal.
                    calories = (int)(caloriesKj * 0.239006);
                }
            }

            //Calculate calories if necessary
            if (calories == 0)
            {
                // Zero skips scaling, so the caller gets 0 calories.
                return 0;
            }

            //Get quantities which the API grabbed the calories from
            var tempCaloriesQuantity = o["product"]["nutrition_data_per"];


            //Get the quantity of the actual product
            var tempCaloriesAllQuantity = o["product"]["quantity"];

            // Both quantities are needed to scale; otherwise the per-reference value is returned
            // as is.
            if (tempCaloriesQuantity != null && !string.IsNullOrWhiteSpace(tempCaloriesQuantity.ToString()) && tempCaloriesAllQuantity != null && !string.IsNullOrWhiteSpace(tempCaloriesAllQuantity.ToString()))
            {
                //Grab Numbers for Calorie Quantity and Product Quantity
                int caloriesQuantity;
                // Strips units, so "100g" parses as 100; an unparsable string gives 0.
                int.TryParse(CleanStringOfNonDigits(tempCaloriesQuantity.ToString()), out caloriesQuantity);
                int caloriesAllQuantity;
                int.TryParse(CleanStringOfNonDigits(tempCaloriesAllQuantity.ToString()), out caloriesAllQuantity);

                calories = calculateCaloriesForWholeQuantityOfProduct(caloriesQuantity, calories, caloriesAllQuantity);
            }

            return calories;
        }

        //Retrieves the Calories for the Whole Quantity of a Product
        public static int calculateCaloriesForWholeQuantityOfProduct(int caloriesQuantity, int apiCalories, int caloriesAllQuantity)
        {
            // Multiplies before it divides, so 400 kcal per 100 g in a 250 g pack gives 1000.
            // A zero reference quantity throws DivideByZeroException.
            return apiCalories * caloriesAllQuantity / caloriesQuantity;
        }

        //Private variable for matching all non-digit characters
        private static readonly Regex rxNonDigits = new Regex(@"[^\d]+");
        private static string CleanStringOfNonDigits(string s)
        {
            // Null or empty is passed through unchanged, and TryParse then yields 0.
            if (string.IsNullOrEmpty(s)) return s;
            return rxNonDigits.Replace(s, "");
        }

        internal static dynamic queryFoodByBarcode(long barcode)
        {
            RestClient restClient = new RestClient(GlobalSettings.foodFactsApiUrl);
            RestRequest request = new RestRequest("/api/v0/product/{barcode}.json", Method.GET);
            request.AddUrlSegment("barcode", barcode);

            restClient.ExecuteAsync<List<dynamic>>(request, r => {
                if (r.ResponseStatus == ResponseStatus.Error)
                {
                    Console.WriteLine($"{r.StatusCode} - {r.StatusDescription}");
                }
                else if (r.ResponseStatus == ResponseStatus.Completed)
                {
                    Console.WriteLine($"API sent these items: {JObject.Parse(r.Content)}");
                }
            });
            return null;
        }

        /// <summary>
        /// The search term and branded flag go into the query string.
        /// </summary>
        public static void queryFoodByName(string searchItem, bool searchForBrandItems = false)
        {
            RestClient restClient = new RestClient(GlobalSettings.foodSearchApiUrl);
            RestRequest request = new RestRequest("/track-api/v2/search/instant?common=true&self=false", Method.GET);
            request.AddQueryParameter("query", searchItem);
            request.AddQueryParameter("branded", searchForBrandItems ? "true" : "false");

            // Returns before the response arrives; results are only written to the console.
            // The answer is an object, read from its content below.
            restClient.ExecuteAsync(request, r => {
                if (r.ResponseStatus == ResponseStatus.Error)
                {
                    Console.WriteLine($"{r.StatusCode} - {r.StatusDescription}");
                }
                else if (r.ResponseStatus == ResponseStatus.Completed)
                {
                    // An answer without the common array lists no names.
                    List<string> listOfFoodNames =
                        (JObject.Parse(r.Content)["common"] ?? new JArray()).Select(p => (string)p["food_name"]).ToList();

                    Console.WriteLine("API sent these items: ");
                    foreach (var items in listOfFoodNames)
                    {
                        Console.WriteLine(items);
                    }
                }
            });
        }
    }
}
