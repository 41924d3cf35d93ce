// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using System;
using System.Collections.Generic;

namespace FreshMvvm
{
    /// <summary>
    /// The shared container: FreshIOC.Container.
    /// </summary>
    public static class FreshIOC
    {
        public static FreshIOCContainer Container { get; } = new FreshIOCContainer();
    }

    /// <summary>
    /// One shared instance per registered interface, created on the first Resolve.
    /// </summary>
    public class FreshIOCContainer
    {
        private readonly Dictionary<Type, Lazy<object>> _registrations = new Dictionary<Type, Lazy<object>>();

        /// <summary>
        /// Registering an interface again replaces its registration, so a new instance is created.
        /// </summary>
        public void Register<TInterface, TImpl>()
            where TImpl : class, TInterface, new()
        {
            lock (_registrations)
            {
                _registrations[typeof(TInterface)] = new Lazy<object>(() => new TImpl());
            }
        }

        public T Resolve<T>()
        {
            Lazy<object> registration;
            lock (_registrations)
            {
                registration = _registrations[typeof(T)];
            }
            return (T)registration.Value;
        }
    }
}
