/*
 * A store for Rating records that adds nothing to IBaseStore.
 */
using LANTAVO.Models.DataObjects;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IRatingStore : IBaseStore<Rating>
    {
    }
}
