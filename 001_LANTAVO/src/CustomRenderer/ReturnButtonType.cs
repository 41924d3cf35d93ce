/*
 * Names three options for a return button: Next, Done and None.
 */
using Xamarin.Forms;

namespace LANTAVO.CustomRenderer
{
    public enum ReturnButtonType
    {
        Next,
        Done,
        None,
    }
}
