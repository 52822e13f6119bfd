// Stand-in for the SuaveControls.MaterialForms library (not served by the package registry):
// an Entry with an accent colour, which only a renderer would draw.
using Xamarin.Forms;

namespace SuaveControls.MaterialForms
{
    public class MaterialEntry : Entry
    {
        public Color AccentColor { get; set; }
    }
}
