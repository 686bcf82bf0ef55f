// Stand-in for one advertising machine (广告机): the machine side of the protocol written at the
// top of src/UDClientCenter.cs. One process is one machine:
//   mono UDRCDevice.exe <own address> <udp port> <tcp port> <sw_ver> <folder>
// A file's version is kept as its last write time, yyyyMMddHHmmss.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UDRCDevice
{
    static class Program
    {
        static IPAddress address;
        static string folder;

        static void Main(string[] args)
        {
            address = IPAddress.Parse(args[0]);
            int udpPort = int.Parse(args[1]);
            int tcpPort = int.Parse(args[2]);
            string swVer = args[3];
            folder = args[4];
            Directory.CreateDirectory(folder);
            DateTime start = DateTime.Now;

            TcpListener listener = new TcpListener(address, tcpPort);
            listener.Start();
            new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();

            // Every machine listens on the same port for the broadcast, and answers from its own address.
            Socket scan = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            scan.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            scan.Bind(new IPEndPoint(IPAddress.Any, udpPort));
            UdpClient reply = new UdpClient(new IPEndPoint(address, 0));
            Console.WriteLine("广告机 " + address + " ready");
            byte[] buf = new byte[1500];
            while (true)
            {
                EndPoint pc = new IPEndPoint(IPAddress.Any, 0);
                int n = scan.ReceiveFrom(buf, ref pc);
                if (Encoding.UTF8.GetString(buf, 0, n) != "UDRC_SCAN") continue;
                string seconds = ((int)(DateTime.Now - start).TotalSeconds).ToString(CultureInfo.InvariantCulture);
                byte[] answer = Encoding.UTF8.GetBytes("UDRC_DEV," + swVer + "," + tcpPort + ",0," + seconds);
                reply.Send(answer, answer.Length, (IPEndPoint)pc);
            }
        }

        static string ReadLine(Stream s)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = s.ReadByte()) != '\n')
            {
                if (b < 0) return null;
                line.WriteByte((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray());
        }

        static void WriteLine(Stream s, string line)
        {
            byte[] b = Encoding.UTF8.GetBytes(line + "\n");
            s.Write(b, 0, b.Length);
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream ns = client.GetStream();
                    string cmd = ReadLine(ns);
                    if (cmd == "LIST")
                    {
                        foreach (FileInfo f in new DirectoryInfo(folder).GetFiles())
                            WriteLine(ns, f.Name + "," + f.LastWriteTime.ToString("yyyyMMddHHmmss"));
                        WriteLine(ns, "END");
                    }
                    else if (cmd != null && cmd.StartsWith("FILE "))
                    {
                        string[] a = cmd.Substring(5).Split(',');
                        byte[] data = new byte[long.Parse(a[2])];
                        int got = 0, n;
                        while (got < data.Length && (n = ns.Read(data, got, data.Length - got)) > 0) got += n;
                        // A transfer that breaks off leaves nothing behind.
                        if (got < data.Length) return;
                        string path = Path.Combine(folder, Path.GetFileName(a[0]));
                        File.WriteAllBytes(path, data);
                        File.SetLastWriteTime(path, DateTime.ParseExact(a[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                        WriteLine(ns, "OK");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
