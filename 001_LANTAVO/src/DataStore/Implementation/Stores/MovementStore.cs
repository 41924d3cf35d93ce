/*
 * A store for Movement records with no queries of its own; its Identifier returns "Evolution".
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class MovementStore : BaseStore<Movement>, IMovementStore
    {
        public override string Identifier
        {
            get
            {
                return "Evolution";
            }
        }
    }
}
