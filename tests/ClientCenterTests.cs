/*
 * Drives FormClientCenter through its own buttons against two UDRCDevice processes, reading its
 * private controls and fields by reflection through TestHelpers. Each test gets a new class
 * instance, so every test starts two fresh machine processes with empty folders and a new empty
 * server folder. Press clicks a button and then pumps messages until buttonClientScan is enabled
 * again, which the tests treat as the end of the background job. Server files are written with one
 * fixed last write time, so the version strings in the grids can be compared exactly.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UDRCSystem.Tests
{
    /// <summary>
    /// 管理中心 against two stand-in machines, 127.0.0.2 (machine 0) and 127.0.0.3 (machine 1).
    /// </summary>
    public class ClientCenterTests : IDisposable
    {
        private readonly Machines machines = new Machines();
        private readonly string server = TestHelpers.NewFolder();
        private readonly DateTime version = new DateTime(2026, 1, 2, 3, 4, 5);
        /// <summary>
        /// Null until Open. Dispose uses null-conditional calls, so a test that fails before Open
        /// still cleans up.
        /// </summary>
        private FormClientCenter center;

        public ClientCenterTests()
        {
            TestHelpers.UseUiThread();
            // Set before any test opens the form. Dispose puts it back to empty.
            AppConfig.serverFilePath = server;
        }

        public void Dispose()
        {
            center?.Close();
            center?.Dispose();
            // Both settings go back to the values SettingsComeFromAppConfig expects. AppConfig is
            // static and shared across test classes, and tests run one at a time.
            AppConfig.serverFilePath = "";
            AppConfig.autoScanAfterStart = false;
            machines.Dispose();
        }

        private void Open()
        {
            center = new FormClientCenter();
            center.Show();
        }

        private Button Btn(string name) { return TestHelpers.Get<Button>(center, name); }

        /// <summary>
        /// Clicks a button and waits until the job gives the buttons back.
        /// </summary>
        private void Press(string name)
        {
            Btn(name).PerformClick();
            // Pump waits up to its default 20 s. If the scan button never comes back, the test
            // fails with "timed out".
            TestHelpers.Pump(() => Btn("buttonClientScan").Enabled);
        }

        private string Count { get { return TestHelpers.Get<Label>(center, "labClientCnt").Text; } }
        private string Log { get { return TestHelpers.Get<RichTextBox>(center, "richTextBoxLog").Text; } }
        /// <summary>
        /// Machine 0 is element 2 of frmClientList and machine 1 is element 3.
        /// </summary>
        private FormClient Panel(int machine) { return TestHelpers.Get<FormClient[]>(center, "frmClientList")[machine + 2]; }
        private DataGridView Grid(int machine) { return TestHelpers.Get<DataGridView>(Panel(machine), "dataGridViewFileInfo"); }
        private DataTable Table(int machine) { return (DataTable)Grid(machine).DataSource; }
        private bool NotMatch(int machine) { return TestHelpers.Get<Label>(Panel(machine), "labelNotMatch").Visible; }

        private string ServerFile(string name, int size)
        {
            string path = Path.Combine(server, name);
            // (byte)i wraps at 256, so a file's bytes repeat 0..255. A content comparison would
            // catch bytes written in the wrong place.
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)i).ToArray());
            File.SetLastWriteTime(path, version);
            return path;
        }

        private string OnMachine(int machine, string name) { return Path.Combine(machines.Folders[machine], name); }

        [Fact]
        public void ScanShowsOnePanelPerMachineAndLogsEachStep()
        {
            Open();
            Press("buttonClientScan");
            // A second scan must still give a count of 2 and two panels, so repeated scans do not
            // add duplicates.
            Press("buttonClientScan");
            Assert.Equal("2", Count);
            Assert.Equal(2, splitPanelForms());
            Assert.Equal("地址: 127.0.0.3", TestHelpers.Get<Label>(Panel(1), "labelIP").Text);
            // "1.0.1" is the sw_ver Machines.Start passes to machine 1 ("1.0." + i).
            Assert.Equal("软件版本: 1.0.1", TestHelpers.Get<Label>(Panel(1), "labelSwVer").Text);
            Assert.Equal("在线", TestHelpers.Get<Label>(Panel(0), "labelPresent").Text);
            Assert.Contains("广告机数量: 2", Log);

            Btn("buttonRTBClear").PerformClick();
            Assert.Equal("", Log);
        }

        private int splitPanelForms()
        {
            return TestHelpers.Get<SplitContainer>(center, "splitContainerClientCenter").Panel1.Controls.OfType<FormClient>().Count();
        }

        [Fact]
        public void TimedScanRunsEveryTwentySecondsAtLeastUntilStopped()
        {
            Open();
            Button auto = Btn("buttonAutoScan");
            Timer timer = TestHelpers.Get<Timer>(center, "timerAutoScan");
            auto.PerformClick();
            Assert.Equal("停止定时扫描", auto.Text);
            Assert.Equal(20000, timer.Interval);
            Assert.True(timer.Enabled);
            Assert.False(Btn("buttonClientScan").Enabled);

            // Calls the tick handler directly instead of waiting 20 s. The timer is off while the
            // scan runs and is switched back on when it ends, which is what Pump waits for.
            TestHelpers.Call(center, "timerAutoScan_Tick");
            Assert.False(timer.Enabled);
            TestHelpers.Pump(() => timer.Enabled);
            Assert.Equal("2", Count);

            // A second click stops the timed scan and hands the other buttons back.
            auto.PerformClick();
            Assert.Equal("开始定时扫描", auto.Text);
            Assert.False(timer.Enabled);
            Assert.True(Btn("buttonUpdateFileToDevice").Enabled);
        }

        [Fact]
        public void InqueryListsServerFilesWithEachMachinesVersionAndMarksAMismatch()
        {
            // Machine 0 gets both files with the server's time. Machine 1 gets only a.mp4, dated
            // one day earlier, and has no b.jpg.
            string a = ServerFile("a.mp4", 1000);
            string b = ServerFile("b.jpg", 10);
            File.Copy(a, OnMachine(0, "a.mp4"));
            File.Copy(b, OnMachine(0, "b.jpg"));
            File.Copy(a, OnMachine(1, "a.mp4"));
            File.SetLastWriteTime(OnMachine(1, "a.mp4"), version.AddDays(-1));

            Open();
            Press("buttonInqueryFileInfo");

            // Row order follows the server files, a.mp4 then b.jpg. The columns are: ticked, name,
            // size as a string, server version, device version and progress 0.
            Assert.Equal(new object[] { true, "a.mp4", "1000", "20260102030405", "20260102030405", 0 }, Table(0).Rows[0].ItemArray);
            Assert.Equal("20260102030405", Table(0).Rows[1]["设备端版本"]);
            Assert.Equal("20260101030405", Table(1).Rows[0]["设备端版本"]);
            // A file the machine lacks shows an empty device version. That, like the older date,
            // marks machine 1 as not matching.
            Assert.Equal("", Table(1).Rows[1]["设备端版本"]);
            Assert.False(NotMatch(0));
            Assert.True(NotMatch(1));
        }

        [Fact]
        public void UpdateSendsTheFilesAndTheTableShowsTheNewVersions()
        {
            string a = ServerFile("a.mp4", 300000);
            ServerFile("b.jpg", 10);
            Open();
            Press("buttonInqueryFileInfo");
            // The machine folders start empty, so machine 0 does not match before the update.
            Assert.True(NotMatch(0));

            Press("buttonUpdateFileToDevice");
            for (int m = 0; m < 2; m++)
            {
                Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(OnMachine(m, "a.mp4")));
                // The device sets each received file's last write time from the version sent with
                // it, so b.jpg carries the server's time.
                Assert.Equal(version, File.GetLastWriteTime(OnMachine(m, "b.jpg")));
                foreach (DataRow r in Table(m).Rows)
                {
                    Assert.Equal(100, r["进度"]);
                    Assert.Equal(r["服务器版本"], r["设备端版本"]);
                }
                Assert.False(NotMatch(m));
            }
            Assert.NotEqual("停止文件更新", Btn("buttonUpdateFileToDevice").Text);
        }

        [Fact]
        public void StopDuringUpdateLeavesNoPartialFile()
        {
            // This file is 20 MiB. The test relies on the second click landing while the file is
            // still being sent.
            ServerFile("big.mp4", 20 * 1024 * 1024);
            Open();
            Press("buttonInqueryFileInfo");

            Button update = Btn("buttonUpdateFileToDevice");
            update.PerformClick();
            Assert.Equal("停止文件更新", update.Text);
            update.PerformClick();
            TestHelpers.Pump(() => Btn("buttonClientScan").Enabled);

            // The abort flag is cleared again once the stop has been handled.
            Assert.False(center.mUdrc_ClentServer.bAbortFileThread);
            Assert.Contains("文件更新已停止", Log);
            Assert.NotEqual("停止文件更新", update.Text);
            Assert.False(File.Exists(OnMachine(0, "big.mp4")));
            Assert.False(File.Exists(OnMachine(1, "big.mp4")));
        }

        [Fact]
        public void UntickedFilesAreNotSent()
        {
            ServerFile("a.mp4", 100);
            ServerFile("b.jpg", 10);
            Open();
            Press("buttonInqueryFileInfo");

            // Unticks b.jpg for machine 0 only, through the grid. The bound table shows the change
            // at once.
            Grid(0).Rows[1].Cells[0].Value = false;
            Assert.False((bool)Table(0).Rows[1]["选择"]);
            // After this call with "2,0", row 0 of machine 0 is still ticked.
            center.ClientCenter_UpdateFileCheckStatus("2,0");
            Assert.True((bool)Table(0).Rows[0]["选择"]);

            // 0.txt is added after the inquiry, so it has no row yet. The assertion below shows
            // the update still delivers it to machine 0.
            ServerFile("0.txt", 5);
            Press("buttonUpdateFileToDevice");
            Assert.True(File.Exists(OnMachine(0, "0.txt")));
            Assert.True(File.Exists(OnMachine(0, "a.mp4")));
            Assert.False(File.Exists(OnMachine(0, "b.jpg")));
            // Machine 1's rows stayed ticked, so it does receive b.jpg.
            Assert.True(File.Exists(OnMachine(1, "b.jpg")));

            // Clearing select-all unticks every row, including machine 1's. The a.mp4 deleted from
            // machine 1 is then not sent again.
            TestHelpers.Get<CheckBox>(center, "checkBoxSelectAll").Checked = false;
            Assert.All(Table(1).Rows.Cast<DataRow>(), r => Assert.False((bool)r["选择"]));
            File.Delete(OnMachine(1, "a.mp4"));
            Press("buttonUpdateFileToDevice");
            Assert.False(File.Exists(OnMachine(1, "a.mp4")));
        }

        [Fact]
        public void AutoScanAfterStartFindsTheMachinesAndTheirFiles()
        {
            ServerFile("a.mp4", 100);
            // Set before Open. The form starts a scan by itself, which is why the scan button is
            // already disabled on the next line.
            AppConfig.autoScanAfterStart = true;
            Open();
            Assert.False(Btn("buttonClientScan").Enabled);
            TestHelpers.Pump(() => Btn("buttonClientScan").Enabled);
            Assert.Equal("2", Count);
            // Machine 1 has one row for a.mp4. The automatic start therefore also fetched file
            // information, not only the machine list.
            Assert.Equal(1, Table(1).Rows.Count);
        }

        [Fact]
        public void AMachineThatStopsAnsweringIsShownAbsent()
        {
            Open();
            Press("buttonClientScan");
            // Kills machine 1's process, so it answers neither TCP nor the broadcast.
            machines.Stop(1);

            Press("buttonInqueryFileInfo");
            Assert.Equal("离线", TestHelpers.Get<Label>(Panel(1), "labelPresent").Text);
            Assert.Contains("127.0.0.3 广告机无响应", Log);

            Press("buttonClientScan");
            // A fresh scan finds only the machine that is still running.
            Assert.Equal("1", Count);
        }
    }
}
