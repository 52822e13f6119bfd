// Stand-in for the two web APIs that the app's FoodRequests calls (the food-facts product lookup
// and the instant food search), answering on 127.0.0.1 from products.json.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace FoodApi
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            var products = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "products.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    Answer(listener.GetContext(), products);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, JObject products)
        {
            string path = context.Request.Url.AbsolutePath;
            JObject answer = null;
            if (path.StartsWith("/api/v0/product/") && path.EndsWith(".json"))
            {
                // An unknown barcode is answered with status 0 and no product.
                string barcode = path.Substring("/api/v0/product/".Length, path.Length - "/api/v0/product/.json".Length);
                answer = new JObject { ["code"] = barcode, ["status"] = products[barcode] == null ? 0 : 1 };
                if (products[barcode] != null)
                {
                    answer["product"] = products[barcode];
                }
            }
            else if (path == "/track-api/v2/search/instant")
            {
                // Request headers are never read here, unlike the public instant-search service,
                // which answers only requests carrying its app id and key headers.
                string query = context.Request.QueryString["query"] ?? "";
                var names = products.Properties()
                    .SelectMany(p => new[] { "product_name_de", "product_name", "generic_name" }.Select(key => (string)p.Value[key]))
                    .Where(name => !string.IsNullOrEmpty(name) && name.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0);
                answer = new JObject { ["common"] = new JArray(names.Select(name => new JObject { ["food_name"] = name })) };
            }
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.ContentType = "application/json";
            byte[] body = Encoding.UTF8.GetBytes(answer?.ToString() ?? "{}");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
