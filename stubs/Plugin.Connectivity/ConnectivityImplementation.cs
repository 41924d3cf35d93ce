// Stand-in for the Plugin.Connectivity package (not served here): only the members LANTAVO calls.
using System.Net.NetworkInformation;
using System.Threading;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    /// <summary>
    /// Raises ConnectivityChanged when the machine's network availability changes, on the
    /// SynchronizationContext of the latest subscriber (the app's main queue; a new one when the
    /// app is started again in the same process), and when the device calls SetConnected.
    /// </summary>
    public class ConnectivityImplementation : IConnectivity
    {
        private ConnectivityChangedEventHandler _handlers;
        private SynchronizationContext _context;
        private bool _listening;

        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add
            {
                _context = SynchronizationContext.Current;
                if (!_listening)
                {
                    _listening = true;
                    NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
                }
                _handlers += value;
            }
            remove
            {
                _handlers -= value;
            }
        }

        /// <summary>
        /// Raises ConnectivityChanged on the caller's thread (the device's `network off|on`).
        /// </summary>
        public void SetConnected(bool isConnected)
        {
            _handlers?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = isConnected });
        }

        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            if (_context == null)
            {
                SetConnected(e.IsAvailable);
                return;
            }
            _context.Post(_ => SetConnected(e.IsAvailable), null);
        }
    }
}
