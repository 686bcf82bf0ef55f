/*
 * Drives a UDClientCenter through its scan, inquiry and update states, and keeps one FormClient
 * panel per device in the upper split panel. Each command disables the other buttons, then starts
 * a state; ClientCenter_UpdateEventStatus later re-enables them or re-arms the auto-scan timer.
 * The public callbacks each take a single object argument: device info, a comma-separated file
 * check string, or log text. The static _syncContext and g_FormClientCenter hold the UI-thread
 * context and the current form instance. Device panels are kept in a 256-slot array indexed by the
 * last byte of the device address.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace UDRCSystem
{
    public partial class FormClientCenter : Form
    {
        public static SynchronizationContext _syncContext = null;
        public UDClientCenter mUdrc_ClentServer;
        public static FormClientCenter g_FormClientCenter = null;
        public FormClientCenter()
        {
            InitializeComponent();

            // Captured after InitializeComponent because WinForms installs its synchronization
            // context when the first control is created on the UI thread.
            _syncContext = SynchronizationContext.Current;
            g_FormClientCenter = this;
        }
        /// <summary>
        /// Counts the panels currently shown and also gives the row for the next panel.
        /// </summary>
        private int panel_cnt = 0;
        /// <summary>
        /// One slot per value of the last IPv4 address byte, so devices whose addresses differ only
        /// in earlier bytes share a slot.
        /// </summary>
        FormClient[] frmClientList=new FormClient[256];
        private void FormClientCenter_Load(object sender, EventArgs e)
        {
            mUdrc_ClentServer = new UDClientCenter();
            mUdrc_ClentServer.UDRC_Init();

            // The file path is only passed on when one is configured.
            if(AppConfig.serverFilePath!="")
                mUdrc_ClentServer.UDRC_SetFilePath(AppConfig.serverFilePath);

            //启动后自动扫描
            if (AppConfig.autoScanAfterStart)
            {
                // Uses the same button lockout as a manual inquiry; ClientCenter_UpdateEventStatus
                // unlocks the buttons again.
                buttonAutoScan.Enabled = false;
                buttonClientScan.Enabled = false;
                buttonInqueryFileInfo.Enabled = false;
                buttonUpdateFileToDevice.Enabled = false;
                mUdrc_ClentServer.UDRC_RunStateMachine(UDClientCenter.MachineState.State_Inquery);
            }
        }

        private void FormClientCenter_Activated(object sender, EventArgs e)
        {

        }

        private void FormClientCenter_FormClosing(object sender, FormClosingEventArgs e)
        {
            mUdrc_ClentServer.UDRC_DeInit();
        }

        private void FormClientCenter_Shown(object sender, EventArgs e)
        {

        }

        private void buttonInqueryFileInfo_Click(object sender, EventArgs e)
        {
            buttonAutoScan.Enabled = false;
            buttonClientScan.Enabled = false;
            buttonInqueryFileInfo.Enabled = false;   
            buttonUpdateFileToDevice.Enabled = false;
            mUdrc_ClentServer.UDRC_RunStateMachine(UDClientCenter.MachineState.State_Inquery);
        }

        private void buttonClientScan_Click(object sender, EventArgs e)
        {
            // Old panels are removed before scanning, so the results rebuild the panel list and
            // the count from zero.
            ClientCenter_RemoveAllClients(); //删除所有界面

            buttonAutoScan.Enabled = false;
            buttonClientScan.Enabled = false;
            buttonInqueryFileInfo.Enabled = false;
            buttonUpdateFileToDevice.Enabled = false;
            mUdrc_ClentServer.UDRC_RunStateMachine(UDClientCenter.MachineState.State_Scan);
        }
        private void buttonUpdateFileToDevice_Click(object sender, EventArgs e)
        {
            // The button text doubles as the state flag, so changing either literal breaks the
            // toggle.
            if (buttonUpdateFileToDevice.Text != "停止文件更新")
            {
                buttonAutoScan.Enabled = false;
                buttonClientScan.Enabled = false;
                buttonInqueryFileInfo.Enabled = false;
                buttonUpdateFileToDevice.Text = "停止文件更新";
                mUdrc_ClentServer.UDRC_RunStateMachine(UDClientCenter.MachineState.State_Update);
            }
            else
            { //正在传输文件停止传送
                // Only sets the abort flag; the text is restored to the start label in
                // ClientCenter_UpdateEventStatus.
                mUdrc_ClentServer.bAbortFileThread = true;
            }
        }

        /// <summary>
        /// Fires once per run: the timer is switched off here and re-armed by
        /// ClientCenter_UpdateEventStatus while auto scan is active. buttonAutoScan stays enabled
        /// so the user can stop.
        /// </summary>
        private void timerAutoScan_Tick(object sender, EventArgs e)
        {
            buttonClientScan.Enabled = false;
            buttonInqueryFileInfo.Enabled = false;
            buttonUpdateFileToDevice.Enabled = false;
            mUdrc_ClentServer.UDRC_RunStateMachine(UDClientCenter.MachineState.State_Scan);
            timerAutoScan.Enabled = false;
        }

        private void buttonAutoScan_Click(object sender, EventArgs e)
        {
            
            // The setting is in seconds with a floor of 20: a value of 5 gives 20000 ms, and 60
            // gives 60000 ms.
            int t = AppConfig.autoScanInterval;
            if (t < 20) t = 20;
            timerAutoScan.Interval = t * 1000;

            if (buttonAutoScan.Text == "开始定时扫描")
            {
                buttonAutoScan.Text = "停止定时扫描";
                timerAutoScan.Enabled = true;
                buttonClientScan.Enabled = false;
                buttonInqueryFileInfo.Enabled = false;
                buttonUpdateFileToDevice.Enabled = false;
            }
            else
            {
                buttonAutoScan.Text = "开始定时扫描";
                timerAutoScan.Enabled = false;
                buttonClientScan.Enabled = true;
                buttonInqueryFileInfo.Enabled = true;
                buttonUpdateFileToDevice.Enabled = true;
            }
        }

        /// <summary>
        /// In auto-scan mode this only re-arms the timer for the next scan; otherwise it unlocks
        /// every button and resets the update button's text.
        /// </summary>
        public void ClientCenter_UpdateEventStatus(object obj)
        {
            if (buttonAutoScan.Text == "停止定时扫描")
            {
                timerAutoScan.Enabled = true;
                buttonClientScan.Enabled =false;
                buttonInqueryFileInfo.Enabled = false;
                buttonUpdateFileToDevice.Enabled = false;
            }
            else
            {
                buttonAutoScan.Enabled = true;
                buttonClientScan.Enabled = true;
                buttonInqueryFileInfo.Enabled = true;
                buttonUpdateFileToDevice.Enabled = true;
                buttonUpdateFileToDevice.Text = "更新广告机文件";
            }
        }

        public void ClientCenter_UpdateAClientInfo(object client)
        {
            UDClient c = (UDClient)client;
            FormClient f;     
            byte[] b = c.ip.Address.GetAddressBytes();
            
            if (frmClientList[b[3]] == null)
            {
                frmClientList[b[3]] = new FormClient();
                f = frmClientList[b[3]];
                f.ShowIcon = false;
                f.FormBorderStyle = FormBorderStyle.FixedSingle;
                f.Width = splitContainerClientCenter.Panel1.DisplayRectangle.Width;                
                f.Text = "";
                f.ControlBox = false;
                // A non-top-level form can be placed inside Panel1 as a child control.
                f.TopLevel = false;                
                f.Show();
                // Panels are stacked by count: with a Height of 100, the third panel is placed at
                // Top 200.
                f.Top = panel_cnt * f.Height;
                f.Parent = splitContainerClientCenter.Panel1;
                f.idx_client = b[3];
                panel_cnt++;
            }
            else
            {
                f = frmClientList[b[3]];
            }

            f.FormClient_UpdateClientInfo(c);
            labClientCnt.Text = panel_cnt.ToString();
        }
        public void ClientCenter_RemoveAllClients()
        {
            // Walks all 256 slots and decrements the count once for each panel it closes.
            for(int i=0;i<frmClientList.Length;i++)
            {
                if (frmClientList[i] != null)
                {
                    FormClient f= frmClientList[i];
                    f.Close();
                    f.Dispose();
                    frmClientList[i] = null;
                    panel_cnt--;
                    labClientCnt.Text = panel_cnt.ToString();
                }
            }
        }
        /// <summary>
        /// Expects "client,file,bool", for example "2,5,True", which calls
        /// UDRC_SetFileCheckStatus(2, 5, true). A string with any other number of fields is
        /// ignored, and a non-numeric field makes Convert throw.
        /// </summary>
        public void ClientCenter_UpdateFileCheckStatus(object obj)
        {
            string str = obj.ToString();
            string[] aryStr = str.Split(',');
            if (aryStr.Count() != 3) return;
            int idx = Convert.ToInt32(aryStr[0]);
            int idx_file= Convert.ToInt32(aryStr[1]);
            bool check = Convert.ToBoolean(aryStr[2]);

            mUdrc_ClentServer.UDRC_SetFileCheckStatus(idx, idx_file, check);
        }
        public void logMsg(object text)
        {
            if (g_FormClientCenter.IsDisposed) return;
            DateTime dt = DateTime.Now;            
            string s = dt.ToString("yyyy-MM-dd HH:mm:ss") +" - " + text.ToString();
            // The log is cleared once it passes 2000 characters, then the new line is appended.
            if (richTextBoxLog.TextLength > 2000)
                richTextBoxLog.Clear();
            // Any exception from appending or scrolling is ignored.
            try
            {
                richTextBoxLog.AppendText(s);
                richTextBoxLog.ScrollToCaret();
            }
            catch
            {
               
            }
           
        }

        private void splitContainerClientCenter_SizeChanged(object sender, EventArgs e)
        {
            // Resizes the embedded device forms to the new panel width.
            foreach (Control co in splitContainerClientCenter.Panel1.Controls)
            {
                if (co is Form)
                {
                    ((Form)co).Width = splitContainerClientCenter.Panel1.DisplayRectangle.Width;
                }
            }
        }

        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            mUdrc_ClentServer.UDRC_SelectAllFiles(checkBoxSelectAll.Checked);
        }

        private void buttonRTBClear_Click(object sender, EventArgs e)
        {
            richTextBoxLog.Clear();
        }
    }
}
