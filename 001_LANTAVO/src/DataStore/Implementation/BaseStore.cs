/*
 * Gives every table-backed store the same read, insert, update and delete calls against the shared
 * mobile service client. Each call first runs InitializeStore so that StoreManager.MobileService
 * exists, then goes through the lazily fetched Table. Any exception becomes null or false, so
 * callers learn of a failure only through that value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FreshMvvm;
using LANTAVO.DataStore.Abstraction;
using LANTAVO.Models.DataObjects.Base;
using Microsoft.WindowsAzure.MobileServices;

namespace LANTAVO.DataStore.Implementation
{
    /// <summary>
    /// Shared store over one table of the mobile service.
    /// </summary>
    public abstract class BaseStore<T> : IBaseStore<T> where T : class, IBaseDataObject
    {
        /// <summary>
        /// Cached table; null until Table is first read, and again after DropTable.
        /// </summary>
        IMobileServiceTable<T> table;

        public abstract string Identifier { get; }

        protected IMobileServiceTable<T> Table
        {
            get { return table ?? (table = StoreManager.MobileService.GetTable<T>()); }
        }

        /// <summary>
        /// Makes sure the store manager, and so the mobile service, is initialized.
        /// </summary>
        public void InitializeStore()
        {
            // This runs outside each method's try, so a missing IStoreManager registration throws
            // to the caller instead of becoming null or false.
            var storeManager = FreshIOC.Container.Resolve<IStoreManager>();
            if (!storeManager.IsInitialized)
            {
                storeManager.Initialize();
            }
        }

        /// <summary>
        /// Pages 50 items at a time; currentCount is the number already loaded.
        /// </summary>
        public async Task<IEnumerable<T>> GetItemsAsync(int currentCount = 0)
        {
            InitializeStore();
            try
            {
                // Example: currentCount 100 skips the first 100 rows and returns rows 101 to 150.
                // Past the end the result is empty, whereas null means the call failed.
                return await Table.Skip(currentCount).Take(50).IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<T> GetItemAsync(string id)
        {
            InitializeStore();
            try
            {
                // Every exception, whatever its cause, gives null, so a caller cannot tell why no
                // item came back.
                return await Table.LookupAsync(id).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> InsertAsync(T item)
        {
            InitializeStore();
            try
            {
                await Table.InsertAsync(item).ConfigureAwait(false);
                // True only once the service call has finished; the exception itself is dropped.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> UpdateAsync(T item)
        {
            InitializeStore();
            try
            {
                await Table.UpdateAsync(item).ConfigureAwait(false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> RemoveAsync(T item)
        {
            InitializeStore();
            try
            {
                await Table.DeleteAsync(item).ConfigureAwait(false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Forgets the table, so the next call takes it again from the current mobile service.
        /// </summary>
        public void DropTable()
        {
            table = null;
        }
    }
}
