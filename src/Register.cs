/*
 * Makes a machine code by MD5-hashing the computer name, the processor count and the sorted
 * non-loopback MAC addresses. The program counts as registered only when license.key beside the
 * executable holds the SHA-256 of a fixed prefix plus that code. getComputerInfo shows the same
 * inputs as text.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace UDRCSystem
{
    /// <summary>
    /// 软件注册: the machine code identifies this computer, and the registration code in
    /// license.key beside the program must be the one-way hash of it.
    /// </summary>
    public class Register
    {
        private static readonly string licenseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "license.key");

        /// <summary>
        /// Each hash byte becomes two uppercase hex digits, so MD5 gives 32 characters and SHA-256
        /// gives 64.
        /// </summary>
        private static string hexHash(HashAlgorithm h, string s)
        {
            return string.Concat(h.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Sorting makes the code independent of the order in which adapters are listed, but adding
        /// or removing an adapter still changes it.
        /// </summary>
        private string[] getMacAddresses()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(m => m != "").OrderBy(m => m).ToArray();
        }

        public string getMachineCode()
        {
            using (MD5 md5 = MD5.Create())
                return hexHash(md5, Environment.MachineName + "|" + Environment.ProcessorCount + "|" + string.Join(",", getMacAddresses()));
        }

        public string getComputerInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("计算机名: " + Environment.MachineName);
            sb.AppendLine("操作系统: " + Environment.OSVersion);
            sb.AppendLine("处理器数: " + Environment.ProcessorCount);
            sb.AppendLine("网卡地址: " + string.Join(", ", getMacAddresses()));
            sb.AppendLine("机器码: " + getMachineCode());
            return sb.ToString();
        }

        public bool checkRegiter()
        {
            if (!File.Exists(licenseFile)) return false;
            // Trim drops a trailing line break from the file; the comparison is case-sensitive, so
            // lowercase hex never matches.
            using (SHA256 sha = SHA256.Create())
                return File.ReadAllText(licenseFile).Trim() == hexHash(sha, "UDRCSystem|" + getMachineCode());
        }
    }
}
