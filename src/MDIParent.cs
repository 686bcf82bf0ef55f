using System;
using System.Windows.Forms;

namespace UDRCSystem
{
    public partial class MDIParent : Form
    {
        /// <summary>
        /// The main window, for code that reports progress without a reference to it.
        /// </summary>
        public static MDIParent g_FormMain = null;
        public MDIParent()
        {
            InitializeComponent();

            g_FormMain = this;
        }

        private void MDIParent_Shown(object sender, EventArgs e)
        {
            FrmLicense frmLicense = new FrmLicense();
            frmLicense.ShowDialog(this);

            if (!new Register().checkRegiter())
            {
                this.Close();
                return;
            }

            FormClientCenter frmClientCenter = new FormClientCenter();
            frmClientCenter.MdiParent = this;
            frmClientCenter.WindowState = FormWindowState.Maximized;
            frmClientCenter.Show();
        }

        /// <summary>
        /// Shows m on the status bar; a value past the bar's maximum shows as full.
        /// </summary>
        public void updateProcessBar(int m)
        {
            toolStripProgressBar.Value = Math.Min(m, toolStripProgressBar.Maximum);
        }
    }
}
