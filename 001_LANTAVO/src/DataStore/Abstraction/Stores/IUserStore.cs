/*
 * Extends the generic User store with one asynchronous call that returns a single User.
 */
#region Imports
using System.Threading.Tasks;
using LANTAVO.Models.DataObjects;
#endregion

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IUserStore : IBaseStore<User>
    {
        Task<User> GetCurrentUserAsync();
    }
}
