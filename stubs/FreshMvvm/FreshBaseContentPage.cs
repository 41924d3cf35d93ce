// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using Xamarin.Forms;

namespace FreshMvvm
{
    public class FreshBaseContentPage : ContentPage
    {
    }
}
