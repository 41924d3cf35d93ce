/*
 * Adds category filtering to the Food store, both as one call and as a next-items variant that
 * takes a current item count.
 */
using LANTAVO.Models.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IFoodStore : IBaseStore<Food>
    {
        Task<IEnumerable<Food>> GetItemsByCategoryAsync(string category);
        Task<IEnumerable<Food>> GetNextItemsByCategoryAsync(int currentitemCount, string category);
    }
}
