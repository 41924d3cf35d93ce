// Stand-in for the HtmlLabel.Forms.Plugin package (not served here): only the type LANTAVO's XAML uses.
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    /// <summary>
    /// A plain Label; the HTML text is shown as it is.
    /// </summary>
    public class HtmlLabel : Label
    {
    }
}
