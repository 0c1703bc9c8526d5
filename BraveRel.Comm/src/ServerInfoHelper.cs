/*
 * Picks a local network adapter and formats its hardware address as text.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace BraveRel.Comm
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public static class ServerInfoHelper
    {
        /// <summary>
        /// 本机第一块在用、非回环网卡的 MAC 地址，如 "00:1A:2B:3C:4D:5E"；没有时为空串
        /// </summary>
        public static string GetMacAddr_Local()
        {
            // Only adapters that are up and not loopback are considered. The first of those whose
            // physical address has at least one byte is chosen.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .FirstOrDefault(n => n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            if (nic == null)
            {
                return string.Empty;
            }
            // Each byte becomes two uppercase hex digits joined by colons, so a six-byte address
            // gives 17 characters.
            return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }
    }
}
