/*
 * 广告机通讯协议, the PC side:
 * UDP, the machines listening on AppConfig.udpPort:
 *   PC -> AppConfig.broadcastAddress    "UDRC_SCAN"
 *   machine -> PC, from its own address  "UDRC_DEV,<sw_ver>,<tcp_port>,<status_code>,<seconds online>"
 * TCP to <machine address>:<tcp_port>, one command per connection, UTF-8 lines ending in "\n":
 *   "LIST"                                      -> one "<name>,<version>" line per file it holds, then "END"
 *   "FILE <name>,<version>,<size>", then <size> bytes -> "OK" once the machine has stored the file;
 *                                                   a transfer that breaks off is not kept
 * A version is the file's last write time on the PC, yyyyMMddHHmmss.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UDRCSystem
{
    /// <summary>
    /// Keeps the machine list and one background worker: callers hand it a state through
    /// UDRC_RunStateMachine, and the worker scans, queries or updates, then reports to
    /// FormClientCenter only by posting to its synchronization context.
    /// </summary>
    public class UDClientCenter
    {
        public enum MachineState { State_Scan, State_Inquery, State_Update }

        /// <summary>
        /// Raised by 管理中心 to stop a file update between blocks; the update clears it when it ends.
        /// </summary>
        public volatile bool bAbortFileThread = false;

        private UdpClient udp;
        private Thread thread;
        private volatile bool bRunning = false;
        /// <summary>
        /// Each Set releases one WaitOne, and several Sets before the worker waits collapse into a
        /// single run of whatever state was written last.
        /// </summary>
        private readonly AutoResetEvent evState = new AutoResetEvent(false);
        private MachineState state;
        /// <summary>
        /// UDRC_LoadServerFiles creates this folder if it is missing.
        /// </summary>
        private string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerFiles");
        /// <summary>
        /// Sorted by name; index i here is row i of each machine's dtFileInfo and entry i of its
        /// fileChecked, so every per-file index in this class depends on this order.
        /// </summary>
        private FileInfo[] serverFiles = new FileInfo[0];
        /// <summary>
        /// Machines are only ever added, never removed; one that stops answering stays here with
        /// flag_present false.
        /// </summary>
        private readonly List<UDClient> clientList = new List<UDClient>();
        /// <summary>
        /// 全部选中 starts checked, so new files start ticked.
        /// </summary>
        private bool bSelectAll = true;

        /// <summary>
        /// Port 0 lets the system pick a local port, and the machines' replies come back to it.
        /// UDRC_DeInit uses thread and udp, so it needs this call first.
        /// </summary>
        public void UDRC_Init()
        {
            udp = new UdpClient(0);
            udp.EnableBroadcast = true;
            bRunning = true;
            thread = new Thread(UDRC_ThreadProc);
            thread.IsBackground = true;
            thread.Start();
        }

        public void UDRC_DeInit()
        {
            // The flags are set before Set, so the woken worker sees bRunning false and returns.
            // bAbortFileThread stops a transfer at its next block, and the scan loop also checks
            // bRunning. Join waits at most 3000 ms before the socket is closed.
            bRunning = false;
            bAbortFileThread = true;
            evState.Set();
            thread.Join(3000);
            udp.Close();
        }

        /// <summary>
        /// Takes effect at the next UDRC_LoadServerFiles, which is at the start of the next query
        /// or update.
        /// </summary>
        public void UDRC_SetFilePath(string path)
        {
            filePath = path;
        }

        /// <summary>
        /// Hands the state to the worker thread and returns at once; ClientCenter_UpdateEventStatus
        /// is posted when it ends.
        /// </summary>
        public void UDRC_RunStateMachine(MachineState s)
        {
            // The state is written before Set so the woken worker reads the new value.
            state = s;
            evState.Set();
        }

        private void UDRC_ThreadProc()
        {
            // One run per wake-up. An exception in any step is logged and the loop goes on
            // waiting, and the end-of-run notice is posted whether the run failed or not.
            while (true)
            {
                evState.WaitOne();
                if (!bRunning) return;
                try
                {
                    if (state == MachineState.State_Scan)
                        UDRC_Scan();
                    else if (state == MachineState.State_Inquery)
                    {
                        // A query with no machine marked present scans first, so the first query
                        // after start finds machines without a separate scan.
                        if (!clientList.Any(c => c.flag_present)) UDRC_Scan();
                        UDRC_Inquery();
                    }
                    else if (state == MachineState.State_Update)
                        UDRC_Update();
                }
                catch (Exception ex)
                {
                    logMsg("错误: " + ex.Message);
                }
                // Skipped after UDRC_DeInit so nothing reaches the form once shutdown has begun.
                if (bRunning) post(o => FormClientCenter.g_FormClientCenter.ClientCenter_UpdateEventStatus(o));
            }
        }

        private static void post(SendOrPostCallback d)
        {
            // Post queues d on the UI thread and returns at once, so the worker never waits for
            // the form. _syncContext must be set before the first run.
            FormClientCenter._syncContext.Post(d, null);
        }

        private static void logMsg(string text)
        {
            post(o => FormClientCenter.g_FormClientCenter.logMsg(text + "\n"));
        }

        private static void postClient(UDClient c)
        {
            // Captures the client object itself, so the form reads c's fields when the post runs,
            // which may be after the worker has changed them again.
            post(o => FormClientCenter.g_FormClientCenter.ClientCenter_UpdateAClientInfo(c));
        }

        private void UDRC_Scan()
        {
            // Broadcasts once, then collects replies for 2 seconds.
            logMsg("扫描网内广告机...");
            byte[] cmd = Encoding.UTF8.GetBytes("UDRC_SCAN");
            udp.Send(cmd, cmd.Length, new IPEndPoint(IPAddress.Parse(AppConfig.broadcastAddress), AppConfig.udpPort));

            List<UDClient> answered = new List<UDClient>();
            DateTime end = DateTime.Now.AddSeconds(2);
            while (bRunning && DateTime.Now < end)
            {
                // Waits at most 100 ms (100000 µs) per poll, so bRunning and the deadline are
                // checked often even when nothing arrives.
                if (!udp.Client.Poll(100000, SelectMode.SelectRead)) continue;
                IPEndPoint ep = null;
                // Receive fills ep with the sender's address and port.
                string[] a = Encoding.UTF8.GetString(udp.Receive(ref ep)).Split(',');
                // Other packets are ignored. A five-field reply whose port or status is not a
                // number makes uint.Parse throw, which ends the whole scan in UDRC_ThreadProc's
                // catch.
                if (a.Length != 5 || a[0] != "UDRC_DEV") continue;

                // Machines are matched by address only, so a reply from a new source port updates
                // the same entry.
                UDClient c = clientList.Find(x => x.ip.Address.Equals(ep.Address));
                if (c == null)
                {
                    c = new UDClient();
                    c.UDC_Init();
                    // The empty list makes UDRC_LoadServerFiles give every server file the current
                    // bSelectAll tick, because no old index fits in it.
                    c.fileChecked = new List<bool>();
                    clientList.Add(c);
                }
                c.ip = ep;
                c.udp_port = (uint)AppConfig.udpPort;
                c.sw_ver = a[1];
                c.tcp_port = uint.Parse(a[2]);
                c.status_code = uint.Parse(a[3]);
                // Invariant culture, so "12.5" parses the same on any locale.
                c.onLinePeriod = double.Parse(a[4], CultureInfo.InvariantCulture);
                // A machine that answers twice is counted once.
                if (!answered.Contains(c)) answered.Add(c);
            }

            // Present and silent: marked absent, logged and posted. Absent and silent: skipped.
            // Any machine that answered: marked present and posted.
            foreach (UDClient c in clientList)
            {
                // A machine that was absent and still is keeps no panel.
                if (!c.flag_present && !answered.Contains(c)) continue;
                c.flag_present = answered.Contains(c);
                if (!c.flag_present) logMsg(c.ip.Address + " 广告机无响应");
                postClient(c);
            }
            logMsg("扫描结束, 广告机数量: " + answered.Count);
        }

        private void UDRC_Inquery()
        {
            UDRC_LoadServerFiles();
            // ToList snapshots the present machines, because UDRC_InqueryClient can clear
            // flag_present while the loop runs.
            foreach (UDClient c in clientList.Where(x => x.flag_present).ToList())
                UDRC_InqueryClient(c);
        }

        private void UDRC_LoadServerFiles()
        {
            Directory.CreateDirectory(filePath);
            // The old names give each new file's position in the previous list, which is where its
            // tick was stored.
            List<string> oldNames = serverFiles.Select(f => f.Name).ToList();
            serverFiles = new DirectoryInfo(filePath).GetFiles().OrderBy(f => f.Name).ToArray();
            // Each file keeps its tick when files come and go in the server folder.
            foreach (UDClient c in clientList)
                c.fileChecked = serverFiles.Select(f =>
                {
                    int k = oldNames.IndexOf(f.Name);
                    return k >= 0 && k < c.fileChecked.Count ? c.fileChecked[k] : bSelectAll;
                }).ToList();
        }

        private static string fileVersion(FileInfo f)
        {
            // Local time to the second, 14 digits; a rewrite within the same second keeps the same
            // version.
            return f.LastWriteTime.ToString("yyyyMMddHHmmss");
        }

        private static TcpClient connect(UDClient c)
        {
            TcpClient tcp = new TcpClient();
            // These timeouts cover reads and writes on the stream; Connect itself waits as long as
            // the system allows.
            tcp.ReceiveTimeout = 5000;
            tcp.SendTimeout = 5000;
            tcp.Connect(c.ip.Address, (int)c.tcp_port);
            return tcp;
        }

        private static void writeLine(NetworkStream ns, string line)
        {
            byte[] b = Encoding.UTF8.GetBytes(line + "\n");
            ns.Write(b, 0, b.Length);
        }

        private void markAbsent(UDClient c, Exception ex)
        {
            // The machine is skipped by later queries and updates until a scan hears from it
            // again.
            c.flag_present = false;
            logMsg(c.ip.Address + " 广告机无响应: " + ex.Message);
            postClient(c);
        }

        /// <summary>
        /// True when a server file is missing on the machine or is held there in another version.
        /// </summary>
        private void UDRC_CheckFileList(UDClient c)
        {
            // Only server files count: files the machine holds that the server lacks never cause a
            // mismatch. devFileVerList[k] belongs to devFileNameList[k].
            c.devFileListNotMatch = serverFiles.Any(f =>
            {
                int k = c.devFileNameList.IndexOf(f.Name);
                return k < 0 || c.devFileVerList[k] != fileVersion(f);
            });
        }

        /// <summary>
        /// Asks the machine for its files and rebuilds its table, one row per server file.
        /// </summary>
        private bool UDRC_InqueryClient(UDClient c)
        {
            List<string> names = new List<string>();
            List<string> vers = new List<string>();
            try
            {
                using (TcpClient tcp = connect(c))
                {
                    NetworkStream ns = tcp.GetStream();
                    writeLine(ns, "LIST");
                    StreamReader sr = new StreamReader(ns, Encoding.UTF8);
                    string line;
                    // Lines are read until "END"; a null line means the machine closed the
                    // connection first, which is thrown so the machine is marked absent.
                    while ((line = sr.ReadLine()) != "END")
                    {
                        if (line == null) throw new IOException("连接中断");
                        // LastIndexOf keeps commas inside a file name. A line without a comma
                        // gives -1, Substring throws, and the machine is marked absent.
                        int k = line.LastIndexOf(',');
                        names.Add(line.Substring(0, k));
                        vers.Add(line.Substring(k + 1));
                    }
                }
            }
            catch (Exception ex)
            {
                markAbsent(c, ex);
                return false;
            }

            // Set only after a full answer, so a failed query leaves the previous lists in place.
            c.devFileNameList = names;
            c.devFileVerList = vers;
            UDRC_CheckFileList(c);

            // Built on the worker from serverFiles and fileChecked, which UDRC_LoadServerFiles has
            // just aligned. Columns: tick, name, size, server version, machine version ("" when
            // absent), progress 0.
            List<object[]> rows = new List<object[]>();
            for (int i = 0; i < serverFiles.Length; i++)
            {
                FileInfo f = serverFiles[i];
                int k = names.IndexOf(f.Name);
                rows.Add(new object[] { c.fileChecked[i], f.Name, f.Length.ToString(), fileVersion(f), k < 0 ? "" : vers[k], 0 });
            }
            // The DataTable bound to the grid is refilled on the UI thread.
            post(o =>
            {
                c.dtFileInfo.Rows.Clear();
                foreach (object[] r in rows) c.dtFileInfo.Rows.Add(r);
                FormClientCenter.g_FormClientCenter.ClientCenter_UpdateAClientInfo(c);
            });
            logMsg(c.ip.Address + " 文件数: " + names.Count + (c.devFileListNotMatch ? ", 与服务器文件不一致" : ", 与服务器文件一致"));
            return true;
        }

        private void UDRC_Update()
        {
            try
            {
                UDRC_LoadServerFiles();
                // Snapshot as in UDRC_Inquery, since sending can mark a machine absent.
                foreach (UDClient c in clientList.Where(x => x.flag_present).ToList())
                {
                    // Each machine is queried first, so its table lists the files about to be sent.
                    if (!UDRC_InqueryClient(c)) continue;

                    long bytes = 0;
                    DateTime t0 = DateTime.Now;
                    try
                    {
                        for (int i = 0; i < serverFiles.Length; i++)
                        {
                            if (!c.fileChecked[i]) continue;
                            long n = UDRC_SendFile(c, i);
                            if (n < 0)
                            {
                                logMsg("文件更新已停止");
                                return;
                            }
                            bytes += n;
                        }
                    }
                    catch (Exception ex)
                    {
                        markAbsent(c, ex);
                        continue;
                    }
                    // The 1 ms floor avoids dividing by zero. Example: 2097152 bytes in 2 s gives
                    // 2048 KB / 2 = 1024.0KB/s.
                    double secs = Math.Max((DateTime.Now - t0).TotalSeconds, 0.001);
                    c.tpTime = secs.ToString("F2") + "s";
                    c.throughPut = (bytes / 1024.0 / secs).ToString("F1") + "KB/s";
                    // The device lists were updated file by file in UDRC_SendFile, so this check
                    // reflects what was just sent.
                    UDRC_CheckFileList(c);
                    postClient(c);
                    logMsg(c.ip.Address + " 文件更新完成, " + bytes + " 字节");
                }
            }
            finally
            {
                // Cleared in finally so a stop request, or an error, never leaves the next update
                // stopped before it starts.
                bAbortFileThread = false;
            }
        }

        /// <summary>
        /// Sends server file i to the machine; returns the bytes sent, or -1 when stopped by
        /// bAbortFileThread.
        /// </summary>
        private long UDRC_SendFile(UDClient c, int i)
        {
            FileInfo f = serverFiles[i];
            // Refresh re-reads the size and write time, so a file edited since the last listing is
            // sent with its current version.
            f.Refresh();
            string ver = fileVersion(f);
            logMsg(c.ip.Address + " 发送 " + f.Name);
            using (TcpClient tcp = connect(c))
            using (FileStream fs = f.OpenRead())
            {
                NetworkStream ns = tcp.GetStream();
                writeLine(ns, "FILE " + f.Name + "," + ver + "," + fs.Length);
                byte[] buf = new byte[64 * 1024];
                long sent = 0;
                int n, pct = 0;
                while ((n = fs.Read(buf, 0, buf.Length)) > 0)
                {
                    // Checked before each 64 KB block; returning closes the connection and file
                    // through the using blocks.
                    if (bAbortFileThread) return -1;
                    ns.Write(buf, 0, n);
                    sent += n;
                    // Example: 102400 bytes with 65536 sent gives 64, then 100. An empty file
                    // never enters the loop, so there is no division by zero.
                    int p = (int)(sent * 100 / fs.Length);
                    if (p != pct)
                    {
                        pct = p;
                        // p is declared inside the loop, so each queued post writes its own
                        // percentage and not a later one.
                        post(o => c.dtFileInfo.Rows[i]["进度"] = p);
                    }
                }
                // Any answer other than "OK", a read timeout or a closed connection ends up in
                // UDRC_Update's catch.
                if (new StreamReader(ns, Encoding.UTF8).ReadLine() != "OK") throw new IOException(f.Name + " 未存储");

                // The machine's lists are kept current so UDRC_CheckFileList after the loop sees
                // the new version without another query.
                int k = c.devFileNameList.IndexOf(f.Name);
                if (k < 0)
                {
                    c.devFileNameList.Add(f.Name);
                    c.devFileVerList.Add(ver);
                }
                else c.devFileVerList[k] = ver;
                post(o =>
                {
                    c.dtFileInfo.Rows[i]["设备端版本"] = ver;
                    c.dtFileInfo.Rows[i]["进度"] = 100;
                });
                return sent;
            }
        }

        /// <summary>
        /// idx is the panel's idx_client, the fourth byte of the machine's address.
        /// </summary>
        public void UDRC_SetFileCheckStatus(int idx, int idx_file, bool check)
        {
            foreach (UDClient c in clientList.ToArray())
                if (c.ip.Address.GetAddressBytes()[3] == idx) setFileCheck(c, idx_file, check);
        }

        public void UDRC_SelectAllFiles(bool check)
        {
            // Also becomes the tick for server files that appear at a later load.
            bSelectAll = check;
            foreach (UDClient c in clientList.ToArray())
                for (int i = 0; i < c.fileChecked.Count; i++) setFileCheck(c, i, check);
        }

        private static void setFileCheck(UDClient c, int i, bool check)
        {
            c.fileChecked[i] = check;
            // Only a change is written, so the grid's own tick does not come back as another one.
            if (i < c.dtFileInfo.Rows.Count && (bool)c.dtFileInfo.Rows[i]["选择"] != check)
                c.dtFileInfo.Rows[i]["选择"] = check;
        }
    }
}
