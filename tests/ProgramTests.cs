/*
 * Checks pieces of the application outside the client center: registration and the license
 * window's countdown, the AppConfig defaults, the Excel report template, the daily log file, the
 * color drop-down and the main window's progress bar. The tests that need forms first set a
 * Windows Forms synchronization context through TestHelpers.UseUiThread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;

namespace UDRCSystem.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void LicenseWindowCountsDownAndKeepsAnUnregisteredComputerOut()
        {
            // license.key is removed from the base directory, so the computer counts as
            // unregistered.
            string key = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "license.key");
            File.Delete(key);
            Assert.False(new Register().checkRegiter());
            Assert.Contains("机器码", new Register().getComputerInfo());

            TestHelpers.UseUiThread();
            using (FrmLicense frm = new FrmLicense())
            {
                frm.Show();
                Assert.Contains("未注册", TestHelpers.Get<Label>(frm, "labelLicense").Text);
                Label countDown = TestHelpers.Get<Label>(frm, "labelCountDown");
                Assert.True(countDown.Visible);
                Assert.Equal("30", countDown.Text);
                Assert.True(TestHelpers.Get<Timer>(frm, "timer1").Enabled);

                // While unregistered and counting down, Close leaves the window visible.
                frm.Close();
                Assert.True(frm.Visible);

                // One tick lowers the countdown from 30 to 29.
                TestHelpers.Call(frm, "timer1_Tick");
                Assert.Equal("29", countDown.Text);
            }

            try
            {
                // A key file whose contents are not a valid license still fails the check. The
                // finally block removes it so other tests see no key.
                File.WriteAllText(key, "0123456789ABCDEF");
                Assert.False(new Register().checkRegiter());
            }
            finally
            {
                File.Delete(key);
            }
        }

        [Fact]
        public void SettingsComeFromAppConfig()
        {
            // These hold only because ClientCenterTests.Dispose restores serverFilePath and
            // autoScanAfterStart after each of its tests.
            Assert.Equal("", AppConfig.serverFilePath);
            Assert.False(AppConfig.autoScanAfterStart);
            Assert.Equal(5, AppConfig.autoScanInterval);
            Assert.Equal("127.255.255.255", AppConfig.broadcastAddress);
            Assert.Equal(19300, AppConfig.udpPort);
        }

        [Fact]
        public void ReportTemplateIsWrittenOnceAndNeverOverwritten()
        {
            string file = Path.Combine(TestHelpers.NewFolder(), "report.xlsx");
            Excel.createReportTemplate(file);
            using (ExcelPackage p = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets[1];
                Assert.Equal("首件检测报告", ws.Cells[1, 1].Value);
                Assert.True(ws.Cells["A1:F1"].Merge);
                Assert.True(ws.Cells[1, 1].Style.Font.Bold);
                Assert.Equal("订单编号：", ws.Cells[2, 5].Value);
                Assert.Equal("测试结果", ws.Cells[11, 6].Value);
            }

            // A second call finds the file already there and leaves its contents, "kept",
            // untouched.
            File.WriteAllText(file, "kept");
            Excel.createReportTemplate(file);
            Assert.Equal("kept", File.ReadAllText(file));
        }

        [Fact]
        public void LogFileAddsALine()
        {
            // The log goes to c:\temp\log-<yyyyMMdd>.txt. Lines are counted first, so the test
            // also passes when the day's log already has entries.
            string file = "c:\\temp" + @"\" + "log-" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            int before = File.Exists(file) ? File.ReadAllLines(file).Length : 0;
            LogFile.Write("测试日志");
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(before + 1, lines.Length);
            Assert.EndsWith(" --- 测试日志", lines.Last());
        }

        [Fact]
        public void ColorListHoldsTheKnownColorsWithTheFirstSelected()
        {
            TestHelpers.UseUiThread();
            using (ColorDropDownList list = new ColorDropDownList())
            {
                // Items are the KnownColor names in enum order.
                Assert.Equal(Enum.GetNames(typeof(KnownColor)), list.Items.Cast<string>());
                Assert.Equal(0, list.SelectedIndex);
            }
        }

        [Fact]
        public void ProgressBarShowsTheCountAndStopsAtItsMaximum()
        {
            TestHelpers.UseUiThread();
            using (MDIParent main = new MDIParent())
            {
                // Constructing MDIParent makes the new instance the static g_FormMain.
                Assert.Same(main, MDIParent.g_FormMain);
                ToolStripProgressBar bar = TestHelpers.Get<ToolStripProgressBar>(main, "toolStripProgressBar");
                MDIParent.g_FormMain.updateProcessBar(42);
                Assert.Equal(42, bar.Value);
                // A value above the maximum is clamped to bar.Maximum instead of failing.
                MDIParent.g_FormMain.updateProcessBar(5000);
                Assert.Equal(bar.Maximum, bar.Value);
            }
        }
    }
}
