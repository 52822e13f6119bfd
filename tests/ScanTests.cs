/*
 * Drives the barcode scanner end to end against a food API started in the same process. Each test
 * begins on an empty app at the scanner page and feeds it a rendered barcode image. The tests then
 * check the torch button, the lookup result shown on the detail page, adding and saving the item
 * on back, that going back stops scanning, and that a QR code is ignored.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Preppy_Mobile;
using Preppy_Mobile.Pages;
using Preppy_Mobile.Pages.Home;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Set once when the class is first used, so every test shares one running API.
        /// </summary>
        public static readonly string ApiUrl = StartFoodApi();

        readonly NavigationPage _foodTab;
        readonly ZXingScannerView _camera;

        static string StartFoodApi()
        {
            // Binding port 0 lets the system pick a free port, which is read back and released so
            // the API can listen on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            FoodApi.Program.Start(port);
            return $"http://127.0.0.1:{port}";
        }

        // Started with no data, on the scanner opened by the Food tab's Scan button.
        public ScanTests()
        {
            // xUnit builds a new instance for each test, so each test restarts the app; the URL is
            // set first so it is in place when the app starts.
            Environment.SetEnvironmentVariable("FOOD_FACTS_API_URL", ApiUrl);
            var home = (Home)Phone.Start().MainPage;
            Phone.Tap(PopupNavigation.Instance.PopupStack.Single(), "b_no");
            _foodTab = (NavigationPage)home.Children[1];
            home.CurrentPage = _foodTab;
            Phone.Tap(_foodTab.CurrentPage, "b_addFoodScan");
            _camera = Phone.Find<ZXingScannerView>(Assert.IsType<FoodScanner>(_foodTab.CurrentPage), "scannerView");
        }

        void Show(BarcodeFormat format, string contents)
        {
            // The barcode is drawn as a 400 by 200 pixel image and handed to the scanner as if the
            // camera had captured it.
            var frame = new BarcodeWriterPixelData { Format = format, Options = { Width = 400, Height = 200 } }.Write(contents);
            _camera.ReceiveFrame(frame.Pixels, frame.Width, frame.Height);
        }

        [Fact]
        public void ScannedProductIsLookedUpAndAddedOnBack()
        {
            Phone.Find<ZXingDefaultOverlay>(_foodTab.CurrentPage, "scannerOverlay").Children.OfType<Button>().Single().SendClicked();
            Assert.True(_camera.IsTorchOn);

            Show(BarcodeFormat.EAN_13, "4001234000015");

            var page = Assert.IsType<FoodDetailPage>(_foodTab.CurrentPage);
            Assert.Equal(("Haferflocken", 1860), (page.selectedFoodItem.name, page.selectedFoodItem.calories));
            _foodTab.PopAsync();
            Assert.Equal("Haferflocken", App._vm.foodList.Single().name);
            Assert.Contains("Haferflocken", File.ReadAllText(Phone.SaveFile));
        }

        [Fact]
        public void UnknownBarcodeIsNotFound()
        {
            Show(BarcodeFormat.EAN_13, "4009999000004");

            Assert.Equal("Article not found!", Assert.IsType<FoodDetailPage>(_foodTab.CurrentPage).selectedFoodItem.name);
        }

        [Fact]
        public void GoingBackWithoutScanningStopsTheScanner()
        {
            _foodTab.PopAsync();

            Assert.False(_camera.IsScanning);
        }

        [Fact]
        public void CodeOfAnotherFormatIsNotRead()
        {
            Show(BarcodeFormat.QR_CODE, "4001234000015");

            Assert.IsType<FoodScanner>(_foodTab.CurrentPage);
        }
    }
}
