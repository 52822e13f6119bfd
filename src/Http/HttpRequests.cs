/*
 * Checks connectivity, then fetches a string with a per-instance HttpClient; when offline it logs
 * a message and returns.
 */
using Plugin.Connectivity;
using System;
using System.Net.Http;

namespace Preppy_Mobile.Http
{
    public class HttpRequests
    {
        HttpClient client = new HttpClient();

        /// <summary>
        /// Being async void, callers cannot await its completion.
        /// </summary>
        public async void sampleHttpRequest()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                Console.WriteLine("No Internet!");
                return;
            }

            string API_Call = "";

            var result = await client.GetStringAsync(API_Call);
        }

    }
}
