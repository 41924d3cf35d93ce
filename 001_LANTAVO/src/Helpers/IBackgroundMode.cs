/*
 * Contract for running an asynchronous delegate under a name, which the caller may omit to use the
 * default text.
 */
namespace LANTAVO.Helpers
{
    #region Imports
    using System;
    using System.Threading.Tasks;
    #endregion

    public interface IBackgroundMode
    {
        Task RunCodeInBackgroundMode(Func<Task> action, string name = "MyBackgroundTaskName");
    }
}
