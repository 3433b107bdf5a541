// Stand-in for the Glasp40 library (Glasp40.SysInfo and Glasp40.Data.VistaDB5): only the members that
// the program calls.
using System;
using System.Data.Common;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace Glasp40.SysInfo
{
    public static class WMI
    {
        /// <summary>
        /// Serial number of the first physical disk through WMI; empty where WMI is absent.
        /// </summary>
        public static string GetHDDSerialNumber()
        {
            if (!OperatingSystem.IsWindows())
            {
                return string.Empty;
            }
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_PhysicalMedia"))
                {
                    return searcher.Get().Cast<ManagementObject>().Select(m => (m["SerialNumber"] as string)?.Trim()).FirstOrDefault(s => !string.IsNullOrEmpty(s)) ?? string.Empty;
                }
            }
            catch (ManagementException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Physical address of the first network interface that has one, or empty.
        /// </summary>
        public static string GetMACAddress()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a.Length > 0) ?? string.Empty;
        }
    }
}

namespace Glasp40.Data.VistaDB5
{
    public static class VistaDB5ConnectionHelper
    {
        /// <summary>
        /// Connection string of the database file at pPath; the password only when one is given.
        /// </summary>
        public static string BuildConnectionStringAuto(string pPath, string pPassword)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = pPath;
            if (!string.IsNullOrEmpty(pPassword))
            {
                builder["Password"] = pPassword;
            }
            return builder.ConnectionString;
        }
    }
}
