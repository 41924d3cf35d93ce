// Stand-in for the Microsoft.Azure.Mobile.Client package (not served here): only the members LANTAVO
// calls. Calls go to LocalBackend, which plays the mobile service over JSON files in a folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
    public class MobileServiceClient
    {
        /// <summary>
        /// The address is not used: LocalBackend answers every call in this process.
        /// </summary>
        public MobileServiceClient(string mobileAppUri)
        {
        }

        /// <summary>
        /// Nothing in this stub reads CurrentUser, whereas the real client sends its token with
        /// every request.
        /// </summary>
        public MobileServiceUser CurrentUser { get; set; }

        public IMobileServiceTable<T> GetTable<T>()
        {
            return new MobileServiceTable<T>();
        }

        /// <summary>
        /// POSTs body to the custom API apiName and converts the answer to U.
        /// </summary>
        public Task<U> InvokeApiAsync<T, U>(string apiName, T body)
        {
            JToken answer = LocalBackend.InvokeApi(apiName, JToken.FromObject(body));
            return Task.FromResult(answer.ToObject<U>());
        }
    }

    public class MobileServiceUser
    {
        public MobileServiceUser(string userId)
        {
            UserId = userId;
        }

        public string UserId { get; set; }

        public string MobileServiceAuthenticationToken { get; set; }
    }

    /// <summary>
    /// The client's exception for a call the service refused.
    /// </summary>
    public class MobileServiceInvalidOperationException : InvalidOperationException
    {
        public MobileServiceInvalidOperationException(string message)
            : base(message)
        {
        }
    }

    public interface IQueryResultEnumerable<T> : IEnumerable<T>
    {
        long TotalCount { get; }
    }

    public interface IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> Skip(int count);

        IMobileServiceTableQuery<T> Take(int count);

        IMobileServiceTableQuery<T> IncludeTotalCount();

        Task<IEnumerable<T>> ToEnumerableAsync();
    }

    public interface IMobileServiceTable<T> : IMobileServiceTableQuery<T>
    {
        Task<T> LookupAsync(object id);

        Task InsertAsync(T instance);

        Task UpdateAsync(T instance);

        Task DeleteAsync(T instance);
    }

    internal class QueryResultEnumerable<T> : IQueryResultEnumerable<T>
    {
        private readonly List<T> items;

        public QueryResultEnumerable(List<T> items, long totalCount)
        {
            this.items = items;
            TotalCount = totalCount;
        }

        public long TotalCount { get; }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A query is a list of steps run in call order over the table's rows; each call returns a new
    /// query. Skip and Take are the paging steps, left out when counting.
    /// </summary>
    internal class MobileServiceTableQuery<T> : IMobileServiceTableQuery<T>
    {
        private readonly List<(Func<IEnumerable<T>, IEnumerable<T>> Run, bool Paging)> steps;
        private readonly bool hasTake;
        private readonly bool includeTotalCount;

        public MobileServiceTableQuery()
            : this(new List<(Func<IEnumerable<T>, IEnumerable<T>>, bool)>(), false, false)
        {
        }

        private MobileServiceTableQuery(List<(Func<IEnumerable<T>, IEnumerable<T>>, bool)> steps, bool hasTake, bool includeTotalCount)
        {
            this.steps = steps;
            this.hasTake = hasTake;
            this.includeTotalCount = includeTotalCount;
        }

        /// <summary>
        /// Where compiles the expression and runs it over the rows in memory, so any C# predicate
        /// works here, whereas the real client translates it to an OData query and rejects
        /// expressions it cannot translate.
        /// </summary>
        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var test = predicate.Compile();
            return With(rows => rows.Where(test), false, false);
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var key = keySelector.Compile();
            return With(rows => rows.OrderBy(key), false, false);
        }

        public IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var key = keySelector.Compile();
            return With(rows => rows.OrderByDescending(key), false, false);
        }

        public IMobileServiceTableQuery<T> Skip(int count)
        {
            return With(rows => rows.Skip(count), true, false);
        }

        public IMobileServiceTableQuery<T> Take(int count)
        {
            return With(rows => rows.Take(count), true, true);
        }

        public IMobileServiceTableQuery<T> IncludeTotalCount()
        {
            return new MobileServiceTableQuery<T>(steps, hasTake, true);
        }

        /// <summary>
        /// Like the service, answers at most 50 rows when the query has no Take. TotalCount counts
        /// the matching rows before Skip and Take, or is -1 without IncludeTotalCount.
        /// </summary>
        public Task<IEnumerable<T>> ToEnumerableAsync()
        {
            List<T> all = LocalBackend.ReadRows(typeof(T).Name).Select(row => row.ToObject<T>()).ToList();

            IEnumerable<T> rows = all;
            IEnumerable<T> matching = all;
            foreach (var step in steps)
            {
                rows = step.Run(rows);
                if (!step.Paging)
                {
                    matching = step.Run(matching);
                }
            }
            if (!hasTake)
            {
                rows = rows.Take(50);
            }

            long totalCount = includeTotalCount ? matching.Count() : -1;
            return Task.FromResult<IEnumerable<T>>(new QueryResultEnumerable<T>(rows.ToList(), totalCount));
        }

        private MobileServiceTableQuery<T> With(Func<IEnumerable<T>, IEnumerable<T>> run, bool paging, bool take)
        {
            var newSteps = new List<(Func<IEnumerable<T>, IEnumerable<T>>, bool)>(steps) { (run, paging) };
            return new MobileServiceTableQuery<T>(newSteps, hasTake || take, includeTotalCount);
        }
    }

    internal class MobileServiceTable<T> : MobileServiceTableQuery<T>, IMobileServiceTable<T>
    {
        private string TableName
        {
            get { return typeof(T).Name; }
        }

        /// <summary>
        /// Null when no row has that id.
        /// </summary>
        public Task<T> LookupAsync(object id)
        {
            JObject row = LocalBackend.ReadRows(TableName).FirstOrDefault(r => (string)r["id"] == id.ToString());
            return Task.FromResult(row == null ? default(T) : row.ToObject<T>());
        }

        /// <summary>
        /// Insert, update and delete run synchronously here, so a failure in LocalBackend throws
        /// from the call itself rather than faulting the returned task, unlike the real client's
        /// asynchronous methods.
        /// </summary>
        public Task InsertAsync(T instance)
        {
            JObject stored = LocalBackend.Insert(TableName, JObject.FromObject(instance));
            CopyBack(stored, instance);
            return Task.CompletedTask;
        }

        public Task UpdateAsync(T instance)
        {
            JObject stored = LocalBackend.Update(TableName, JObject.FromObject(instance));
            CopyBack(stored, instance);
            return Task.CompletedTask;
        }

        public Task DeleteAsync(T instance)
        {
            LocalBackend.Delete(TableName, (string)JObject.FromObject(instance)["id"]);
            return Task.CompletedTask;
        }

        private static void CopyBack(JObject stored, T instance)
        {
            using (var reader = stored.CreateReader())
            {
                new JsonSerializer().Populate(reader, instance);
            }
        }
    }
}
