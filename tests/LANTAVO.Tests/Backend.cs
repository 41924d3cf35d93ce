using System;
using System.IO;
using FreshMvvm;
using LANTAVO.DataStore.Abstraction;
using LANTAVO.PageModels.Base;
using Xunit;

// The app keeps static state (the IOC container, the mobile service, Application.Current).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANTAVO.Tests
{
    /// <summary>
    /// A fresh copy of the sample backend data and an empty settings folder, named by the
    /// environment variables the backend and settings stand-ins read.
    /// </summary>
    static class Backend
    {
        public static string Folder { get; private set; }

        public static void Fresh()
        {
            var root = Path.Combine(Path.GetTempPath(), "lantavo-tests", Guid.NewGuid().ToString("N"));
            Folder = Path.Combine(root, "backend");
            Directory.CreateDirectory(Folder);
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "SampleData")))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            Environment.SetEnvironmentVariable("LANTAVO_BACKEND_DIR", Folder);
            Environment.SetEnvironmentVariable("LANTAVO_SETTINGS_DIR", Path.Combine(root, "settings"));
        }

        /// <summary>
        /// The stores as the app registers them, on fresh data, without starting the app.
        /// </summary>
        public static IStoreManager Stores()
        {
            Fresh();
            BasePageModel.Init();
            var storeManager = FreshIOC.Container.Resolve<IStoreManager>();
            storeManager.Initialize();
            return storeManager;
        }
    }
}
