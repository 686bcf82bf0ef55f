/*
 * Shared test plumbing: reflection access to private fields and handlers, a message pump that
 * waits for a condition, unique temp folders, and the Machines class that runs two UDRCDevice
 * processes under mono. Parallel runs are turned off for the whole assembly because tests share
 * AppConfig statics, fixed loopback addresses and fixed TCP ports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UDRCSystem.Tests
{
    static class TestHelpers
    {
        public static T Get<T>(object o, string field)
        {
            // Reads public or non-public instance fields. A wrong name makes GetField return null,
            // so the call fails with a NullReferenceException.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Call(object o, string method)
        {
            // Invokes a non-public instance method with (o, EventArgs.Empty). It therefore fits
            // only event handlers taking (object, EventArgs), and the form itself is passed as
            // sender.
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>
        /// Gives this thread a Windows Forms context, so that what other threads post runs in Pump.
        /// </summary>
        public static void UseUiThread()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Runs DoEvents every 20 ms until the condition holds or ms (default 20000) passes. A
        /// final DoEvents and check let a condition met at the deadline still pass, otherwise the
        /// test fails with "timed out".
        /// </summary>
        public static void Pump(Func<bool> until, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
            Assert.True(until(), "timed out");
        }

        public static string NewFolder()
        {
            // Guid "N" gives 32 hex digits, so each call gets a new folder under the temp path.
            string dir = Path.Combine(Path.GetTempPath(), "udrc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Two stand-in advertising machines, 127.0.0.2 and 127.0.0.3, each with its own folder.
    /// </summary>
    sealed class Machines : IDisposable
    {
        public readonly string[] Folders = { TestHelpers.NewFolder(), TestHelpers.NewFolder() };
        private readonly Process[] procs = new Process[2];

        public Machines()
        {
            for (int i = 0; i < 2; i++) Start(i);
        }

        public void Start(int i)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UDRCDevice.exe");
            ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + exe + "\" 127.0.0." + (i + 2) + " " + AppConfig.udpPort + " " + (19310 + i) + " 1.0." + i + " \"" + Folders[i] + "\"");
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            procs[i] = Process.Start(si);
            // Blocks until the process prints its ready line, so tests start only once both
            // machines are listening.
            Assert.Contains("ready", procs[i].StandardOutput.ReadLine());
        }

        public void Stop(int i)
        {
            procs[i].Kill();
            procs[i].WaitForExit();
        }

        public void Dispose()
        {
            // Only processes still running are killed, so a machine already stopped by Stop is
            // skipped.
            foreach (Process p in procs)
                if (!p.HasExited) { p.Kill(); p.WaitForExit(); }
        }
    }
}
