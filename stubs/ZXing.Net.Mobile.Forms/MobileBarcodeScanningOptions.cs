// Stand-in for the ZXing.Net.Mobile.Forms library: which barcode formats the scanner decodes.
using System.Collections.Generic;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
    }
}
