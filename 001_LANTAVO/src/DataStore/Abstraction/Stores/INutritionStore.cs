/*
 * Extends the Nutrition store with a lookup of one Nutrition record by user id.
 */
using LANTAVO.Models.DataObjects;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface INutritionStore : IBaseStore<Nutrition>
    {
        Task<Nutrition> GetNutritionByUserIdAsync(string userId);
    }
}
