using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Fluency
{
    /// <summary>
    /// Facts about this computer sent to the vendor's services: the hardware id a licence is registered to,
    /// and the operating system named in error reports.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>The address of the first network card that is not a loopback; the machine name when there is none.</summary>
        public static string HardwareID
        {
            get
            {
                NetworkInterface card = NetworkInterface.GetAllNetworkInterfaces()
                    .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
                return card != null ? card.GetPhysicalAddress().ToString() : Environment.MachineName;
            }
        }

        /// <summary>The operating system's name and version, and whether it is 64-bit.</summary>
        public static string GetOSInfo()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
        }
    }
}
