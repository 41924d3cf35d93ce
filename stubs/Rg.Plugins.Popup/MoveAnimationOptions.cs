// Stand-in for the Rg.Plugins.Popup package (not served here): only the members LANTAVO calls or its XAML sets.
namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}
