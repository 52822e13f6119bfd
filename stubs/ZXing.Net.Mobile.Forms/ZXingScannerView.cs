// Stand-in for the ZXing.Net.Mobile.Forms library (not served by the package registry). The
// camera is a device: its frames arrive through ReceiveFrame, and ZXing.Net decodes them.
using ZXing.Mobile;
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        public MobileBarcodeScanningOptions Options { get; set; } = new MobileBarcodeScanningOptions();

        public bool IsScanning { get; set; }

        public bool IsTorchOn { get; private set; }

        public void ToggleTorch()
        {
            IsTorchOn = !IsTorchOn;
        }

        // A camera frame in BGRA32 pixels; a barcode of one of Options.PossibleFormats found in it
        // is reported while scanning.
        public void ReceiveFrame(byte[] pixels, int width, int height)
        {
            if (!IsScanning)
            {
                return;
            }
            var reader = new BarcodeReaderGeneric();
            reader.Options.PossibleFormats = Options.PossibleFormats;
            Result result = reader.Decode(new RGBLuminanceSource(pixels, width, height, RGBLuminanceSource.BitmapFormat.BGRA32));
            if (result != null)
            {
                OnScanResult?.Invoke(result);
            }
        }
    }
}
