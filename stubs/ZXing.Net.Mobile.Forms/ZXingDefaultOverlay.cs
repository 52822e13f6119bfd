// Stand-in for the ZXing.Net.Mobile.Forms library: the overlay above the camera view, with its
// two texts and the flash button.
using System;
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingDefaultOverlay : Grid
    {
        public delegate void FlashButtonClickedDelegate(Button sender, EventArgs e);

        public event FlashButtonClickedDelegate FlashButtonClicked;

        readonly Label _topText = new Label();
        readonly Label _bottomText = new Label { VerticalOptions = LayoutOptions.End };
        readonly Button _flashButton = new Button { Text = "Flash", IsVisible = false };

        public ZXingDefaultOverlay()
        {
            _flashButton.Clicked += (sender, e) => FlashButtonClicked?.Invoke(_flashButton, e);
            Children.Add(_topText);
            Children.Add(_bottomText);
            Children.Add(_flashButton);
        }

        /// <summary>
        /// These are plain properties here, unlike the library's bindable ones, so they cannot be
        /// the targets of a data binding.
        /// </summary>
        public string TopText { get => _topText.Text; set => _topText.Text = value; }

        public string BottomText { get => _bottomText.Text; set => _bottomText.Text = value; }

        public bool ShowFlashButton { get => _flashButton.IsVisible; set => _flashButton.IsVisible = value; }
    }
}
