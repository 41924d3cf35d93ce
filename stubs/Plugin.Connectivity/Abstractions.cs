// Stand-in for the Plugin.Connectivity package (not served here): only the members LANTAVO calls.
using System;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
