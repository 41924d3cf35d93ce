/*
 * A store for Movement records that adds nothing to IBaseStore.
 */
using LANTAVO.Models.DataObjects;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IMovementStore : IBaseStore<Movement>
    {
    }
}
