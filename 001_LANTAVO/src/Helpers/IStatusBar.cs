/*
 * Declares four parameterless void calls to hide, show and change the color of the status bar.
 */
namespace LANTAVO.Helpers
{
    public interface IStatusBar
    {
        void HideStatusBar();
        void ShowStatusBar();
        void ChangeStatusBarColor();
        void OriginChangeStatusBarColor();
    }
}
