/*
 * A store for Rating records with no queries of its own; its Identifier returns "Evolution".
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class RatingStore : BaseStore<Rating>, IRatingStore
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
