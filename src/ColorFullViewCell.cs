/*
 * A list cell that adds a bindable SelectedBackgroundColor so XAML can set or bind it; the class
 * only stores the value and does not apply it.
 */
using Xamarin.Forms;

namespace Preppy_Mobile
{
    public class ColorFullViewCell : ViewCell
    {
        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }
        /// <summary>
        /// Cells that never set it report Color.Default.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(propertyName: "SelectedBackgroundColor",
                                    returnType: typeof(Color),
                                    declaringType: typeof(ColorFullViewCell),
                                    defaultValue: Color.Default);
    }
}
