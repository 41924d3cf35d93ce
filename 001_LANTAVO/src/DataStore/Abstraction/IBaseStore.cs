/*
 * Generic contract for a store of T items: an Identifier, an initialise call, async fetching of
 * many or one item, insert, update and remove returning Boolean results, and dropping the table;
 * the typed store interfaces below extend it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Abstraction
{
    public interface IBaseStore<T>
    {
        String Identifier { get; }

        void InitializeStore();
        Task<IEnumerable<T>> GetItemsAsync(int currentCount = 0);
        Task<T> GetItemAsync(string id);
        Task<Boolean> InsertAsync(T item);
        Task<Boolean> UpdateAsync(T item);
        Task<Boolean> RemoveAsync(T item);
        void DropTable();
    }
}
