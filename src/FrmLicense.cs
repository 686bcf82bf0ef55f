/*
 * Shows the machine information and the registration state reported by Register. When the software
 * is registered, a close button appears. Otherwise a 30-second countdown driven by timer1 closes
 * the form, and user, owner and MDI closes are cancelled until the countdown reaches zero.
 */
using System;
using System.Windows.Forms;

namespace UDRCSystem
{
    public partial class FrmLicense : Form
    {
        private bool swRegistered = false;
        public FrmLicense()
        {
            InitializeComponent();

            buttonExit.Visible = false;
            labelCountDown.Visible = false;
        }

        /// <summary>
        /// Seconds left before the automatic close; timer1 ticks every 1000 ms.
        /// </summary>
        private int countDown = 30;
        private void FrmLicense_Load(object sender, EventArgs e)
        {
            Register reg = new Register();
            richTextBoxInfo.Text = reg.getComputerInfo();
            swRegistered = reg.checkRegiter();

            if (swRegistered)
            {
                labelLicense.Text = "软件已注册!";
                buttonExit.Visible = true;
                labelCountDown.Visible = false;
            }
            else
            {
                labelLicense.Text = "软件未注册, 请联系客服提供注册信息进行注册! 30s后自动关闭!";
                timer1.Enabled = true;
                labelCountDown.Visible = true;
                labelCountDown.Text = countDown.ToString();
                buttonExit.Visible = false;
            }
        }

        /// <summary>
        /// Closing is allowed once the software is registered or the countdown has ended. Before
        /// that, application exit, Task Manager and Windows shutdown may still close the form.
        /// </summary>
        private void FrmLicense_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (swRegistered) return;
            if (countDown == 0) return;

            switch (e.CloseReason)
            {
                case CloseReason.ApplicationExitCall:
                    e.Cancel = false;
                    break;
                case CloseReason.FormOwnerClosing:
                    e.Cancel = true;
                    break;
                case CloseReason.MdiFormClosing:
                    e.Cancel = true;
                    break;
                case CloseReason.None:
                    break;
                case CloseReason.TaskManagerClosing:
                    e.Cancel = false;
                    break;
                case CloseReason.UserClosing:
                    e.Cancel = true;
                    break;
                case CloseReason.WindowsShutDown:
                    e.Cancel = false;
                    break;
                default:
                    break;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // After 30 ticks the count reaches 0, which stops the timer and lets the Close call
            // pass FormClosing.
            countDown--;
            labelCountDown.Text = countDown.ToString();
            if (countDown == 0)
            {
                timer1.Enabled = false;
                this.Close();
            }
            
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
       
    }
}
