// Stand-in for the Rg.Plugins.Popup package (not served here): only the members LANTAVO calls or its XAML sets.
namespace Rg.Plugins.Popup.Interfaces.Animations
{
    /// <summary>
    /// The animation a pop-up page is given; no animation runs here.
    /// </summary>
    public interface IPopupAnimation
    {
    }
}
