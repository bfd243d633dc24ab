// Stand-ins for the maker's system helpers (RENRALIO.Utils), which can't be had. Nothing here
// calls out of this machine: the OS name comes from the runtime, "connected" means a network
// interface is up, and the "WAN" address is this machine's own.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace RENRALIO.Utils.OSInfo
{
    public static class OSInfo
    {
        public static string GetOSName()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}

namespace RENRALIO.Utils.Net
{
    public static class ExternalIp
    {
        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static string GetWanIp()
        {
            IPAddress address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(u => u.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return (address ?? IPAddress.Loopback).ToString();
        }
    }
}
