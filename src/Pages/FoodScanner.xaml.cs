/*
 * Scans EAN-13 barcodes with the camera, looks up the scanned code and opens a food detail page
 * for it as a new entry. Scanning runs only while the page is visible, and the shared App._vm
 * carries the busy flag and the raw barcode text.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace Preppy_Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FoodScanner : ContentPage
    {
        public FoodScanner()
        {
            InitializeComponent();

            // Only EAN-13 codes are reported; other symbologies are ignored.
            scannerView.Options = new ZXing.Mobile.MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<ZXing.BarcodeFormat>
                {
                    ZXing.BarcodeFormat.EAN_13
                }
            };

            scannerView.OnScanResult += ScannerView_OnScanResultAsync;
            scannerOverlay.FlashButtonClicked += ScannerOverlay_FlashButtonClicked;
        }

        protected override void OnAppearing()
        {
            BindingContext = App._vm;
            // Scanning restarts on every appearance, including a return from the detail page.
            scannerView.IsScanning = true;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            scannerView.IsScanning = false;
            base.OnDisappearing();
        }

        private void ScannerOverlay_FlashButtonClicked(Button sender, EventArgs e)
        {
            scannerView.ToggleTorch();
        }

        private async void ScannerView_OnScanResultAsync(ZXing.Result result)
        {
            // Blank results are skipped and scanning keeps running.
            if (result == null || string.IsNullOrWhiteSpace(result.Text))
                return;

            // Stopping first keeps later frames from starting another lookup and push.
            scannerView.IsScanning = false;

            App._vm.IsBusy = true;
            App._vm.barcodeScannerResult = result.Text;
            // The text is parsed as a number, so leading zeros drop out, for example
            // "0012345678905" becomes 12345678905, and non-digit text throws.
            var queriedFood = Http.FoodRequests.queryFoodByBarcodeNonAsync(Convert.ToInt64(App._vm.barcodeScannerResult));

            App._vm.IsBusy = false;

            // The page push runs on the main thread, as navigation needs.
            Device.BeginInvokeOnMainThread(async () =>
            {

                await Navigation.PushAsync(new FoodDetailPage()
                {
                    selectedFoodItem = queriedFood,
                    newEntry = true,
                    cameByBarcodeScan = true
                });
            });
        }
    }

}
