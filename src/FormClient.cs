using System;
using System.Drawing;
using System.Windows.Forms;

namespace UDRCSystem
{
    /// <summary>
    /// One advertising machine's panel in 管理中心, keyed there by idx_client, the fourth byte of
    /// the machine's address.
    /// </summary>
    public partial class FormClient : Form
    {
        public int idx_client;
        public FormClient()
        {
            InitializeComponent();
        }

        public void FormClient_UpdateClientInfo(UDClient c)
        {
            labelIP.Text = "地址: " + c.ip.Address;
            labelSwVer.Text = "软件版本: " + c.sw_ver;
            labelStatus.Text = "状态: " + c.status_code;
            labelOnLine.Text = "在线时长: " + c.onLinePeriod + "s";
            labelPresent.Text = c.flag_present ? "在线" : "离线";
            labelPresent.ForeColor = c.flag_present ? Color.Green : Color.Red;
            labelThroughPut.Text = "传输: " + c.throughPut + " " + c.tpTime;
            labelNotMatch.Visible = c.devFileListNotMatch;
            if (dataGridViewFileInfo.DataSource != c.dtFileInfo)
            {
                dataGridViewFileInfo.DataSource = c.dtFileInfo;
                foreach (DataGridViewColumn col in dataGridViewFileInfo.Columns)
                {
                    // Rows stay in table order, so a grid row index is the file index.
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.ReadOnly = col.Index != 0;
                }
            }
        }

        private void dataGridViewFileInfo_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A tick is committed at once, so CellValueChanged follows the click.
            if (dataGridViewFileInfo.IsCurrentCellDirty)
                dataGridViewFileInfo.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewFileInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex < 0) return;
            bool check = Convert.ToBoolean(dataGridViewFileInfo.Rows[e.RowIndex].Cells[0].Value);
            FormClientCenter.g_FormClientCenter.ClientCenter_UpdateFileCheckStatus(idx_client + "," + e.RowIndex + "," + check);
        }
    }
}
