// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using System.Threading.Tasks;

namespace FreshMvvm
{
    public interface IPageModelCoreMethods
    {
        Task PushPageModel<T>(object data = null, bool modal = false, bool animate = true)
            where T : FreshBasePageModel, new();

        Task PopPageModel(bool modal = false, bool animate = true);

        Task DisplayAlert(string title, string message, string cancel);

        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);

        void RemoveFromNavigation<T>();
    }
}
