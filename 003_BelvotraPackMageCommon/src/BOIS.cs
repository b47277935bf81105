/*
 * Gathers identifying details of the local machine: hardware values from WMI queries, the first
 * local address whose text starts with a digit, and a public address plus location text parsed
 * from a web page. GetMachine calls each of the other methods once and joins their results into
 * one bracketed line. The BIOS, MAC and CPU getters return null when their query yields no
 * instance and "" when it throws. GetOuterIP also returns "" on failure, while the two disk
 * getters and GetInnerIP let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Management;//用于获取BOIS序列号
using System.Net; //用于获取本机IP
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.IO;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 声明公共类接口
    /// </summary>
    public class BOIS
    {
        /// <summary>
        /// 获取计算机BIOS号
        /// </summary>
        /// <returns></returns>
        public static string GetBIOSNumber()
        {
            // Only the first instance is read. With no instance the loop body never runs and null
            // is returned; a failing query or a null SerialNumber (ToString on null) ends in the
            // catch with "".
            try
            {
                ManagementObjectSearcher MOS = new ManagementObjectSearcher("Select SerialNumber From Win32_BIOS");
                string BIOSNumber = null;
                foreach (ManagementObject mo in MOS.Get())
                {
                    BIOSNumber = mo["SerialNumber"].ToString();
                    break;
                }
                return BIOSNumber;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 获取MAC
        /// </summary>
        /// <returns></returns>
        public static string GetMACAddress()
        {
            try
            {
                // Adapters without a MAC address, or whose Manufacturer equals the value excluded
                // in the query, are filtered out by WMI itself. The first remaining adapter wins,
                // and null comes back when none remain.
                ManagementObjectSearcher MOS = new ManagementObjectSearcher("SELECT MACAddress FROM Win32_NetworkAdapter WHERE ((MACAddress Is Not NULL) AND (Manufacturer <> 'Microsoft'))");
                string strMAC = null;
                foreach (ManagementObject mo in MOS.Get())
                {
                    strMAC = mo["MACAddress"].ToString();
                    break;
                }
                return strMAC;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// CPU序列号
        /// </summary>
        /// <returns></returns>
        public static string GetProcessorId()
        {
            try
            {
                ManagementObjectSearcher MOS = new ManagementObjectSearcher("Select ProcessorId From Win32_Processor");
                string ProcessorId = null;
                foreach (ManagementObject mo in MOS.Get())
                {
                    ProcessorId = mo["ProcessorId"].ToString();
                    break;
                }
                return ProcessorId;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 硬盘序列号 C盘
        /// </summary>
        /// <returns></returns>
        public static string GetHardDisk_C()
        {
            // There is no try block here, so a WMI failure, or a C: volume whose
            // VolumeSerialNumber is null, throws to the caller. The result stays "" when no
            // logical disk has a DeviceID of exactly "C:".
            string strDiskId = "";
            ManagementClass MOS = new ManagementClass("win32_logicaldisk");
            ManagementObjectCollection MOC = MOS.GetInstances();
            foreach (ManagementObject mo in MOC)
            {
                if (mo["DeviceID"].ToString() == "C:")
                {
                    strDiskId = mo["VolumeSerialNumber"].ToString();
                    break;
                }
            }
            return strDiskId;
        }

        /// <summary>
        /// 硬盘序列号 Model
        /// </summary>
        /// <returns></returns>
        public static string GetHardDiskId()
        {
            string hd = "";
            ManagementObjectSearcher MOS = new ManagementObjectSearcher("select * from Win32_DiskDrive");

            // hd is overwritten on each pass, so with several drives the Model read last is
            // returned; with no drives it stays "".
            foreach (ManagementObject mo in MOS.Get())
            {
                hd = mo["Model"].ToString();
                MOS.Dispose();
            }
            return hd;
        }

        /// <summary>
        /// 机器信息
        /// </summary>
        /// <returns></returns>
        public static string GetMachine()
        {
            string Address;
            string OuterIP = GetOuterIP(out Address);

            return string.Format("InnerIP[{0}],OuterIP[{1}],Address[{2}],BOIS[{3}],MAC[{4}],CPU[{5}],HardC[{6}],HardId[{7}]",
                GetInnerIP(), OuterIP, Address, GetBIOSNumber(), GetMACAddress(), GetProcessorId(), GetHardDisk_C(), GetHardDiskId());
        }

        /// <summary>
        /// 获取本机内网IP
        /// </summary>
        public static string GetInnerIP()
        {
            string hostName = Dns.GetHostName();   //获取本机名
            IPHostEntry localhost = Dns.GetHostEntry(hostName);
            foreach (IPAddress localaddr in localhost.AddressList)//AddressList:与主机关联的 IP 地址列表获取或设置用作特定主机网络接口的 IP 地址
            {
                string str = localaddr.ToString();
                Match ma = Regex.Match(str, @"^[0-9]+", RegexOptions.IgnoreCase);
                if (ma.Success)
                    return str;
            }
            return "";
        }

        /// <summary>
        /// 获取本机外网IP与地址
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string GetOuterIP(out string address)
        {
            address = "";
            string strIP = "";

            try
            {
                Uri httpURL = new Uri("http://www.ikaka.com/ip/index.asp");
                HttpWebRequest httpReq = (HttpWebRequest)HttpWebRequest.Create(httpURL);
                httpReq.Method = "POST";
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = 0;
                httpReq.CookieContainer = new CookieContainer();
                httpReq.GetRequestStream().Write(new byte[0], 0, 0);
                HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();

                StreamReader httpStreamRead = new StreamReader(httpResp.GetResponseStream(), Encoding.GetEncoding("GB18030"));
                string str = httpStreamRead.ReadToEnd();
                httpStreamRead.Close();
                httpReq.Abort();
                httpResp.Close();

                string pattern = @"(?<=IP：[^.]*)[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+";
                Match ma = Regex.Match(str, pattern, RegexOptions.IgnoreCase);
                if (ma.Success)
                    strIP = ma.Value;
                else
                    strIP = "";

                // Takes the text after the 来自： label up to the next '<', skipping at most one tag
                // right after the label. When nothing matches, address keeps its initial "".
                pattern = @"(?<=来自：(<[^\>]+>)?)[^<]+";
                ma = Regex.Match(str, pattern, RegexOptions.IgnoreCase);
                if (ma.Success)
                    address = ma.Value;
            }
            catch
            {
                // address is still "" here because it is assigned as the last step of the try.
                strIP = "";
            }

            return strIP;
        }
    }
}
