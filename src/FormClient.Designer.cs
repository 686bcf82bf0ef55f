namespace UDRCSystem
{
    partial class FormClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewFileInfo = new System.Windows.Forms.DataGridView();
            this.labelIP = new System.Windows.Forms.Label();
            this.labelSwVer = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelOnLine = new System.Windows.Forms.Label();
            this.labelPresent = new System.Windows.Forms.Label();
            this.labelThroughPut = new System.Windows.Forms.Label();
            this.labelNotMatch = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewFileInfo
            // 
            this.dataGridViewFileInfo.AllowUserToAddRows = false;
            this.dataGridViewFileInfo.AllowUserToDeleteRows = false;
            this.dataGridViewFileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewFileInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFileInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFileInfo.Location = new System.Drawing.Point(8, 26);
            this.dataGridViewFileInfo.Name = "dataGridViewFileInfo";
            this.dataGridViewFileInfo.RowHeadersVisible = false;
            this.dataGridViewFileInfo.RowTemplate.Height = 23;
            this.dataGridViewFileInfo.Size = new System.Drawing.Size(1100, 130);
            this.dataGridViewFileInfo.TabIndex = 0;
            this.dataGridViewFileInfo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFileInfo_CellValueChanged);
            this.dataGridViewFileInfo.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewFileInfo_CurrentCellDirtyStateChanged);
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(8, 6);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(200, 16);
            this.labelIP.TabIndex = 1;
            // 
            // labelSwVer
            // 
            this.labelSwVer.Location = new System.Drawing.Point(210, 6);
            this.labelSwVer.Name = "labelSwVer";
            this.labelSwVer.Size = new System.Drawing.Size(140, 16);
            this.labelSwVer.TabIndex = 2;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(350, 6);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(80, 16);
            this.labelStatus.TabIndex = 3;
            // 
            // labelOnLine
            // 
            this.labelOnLine.Location = new System.Drawing.Point(430, 6);
            this.labelOnLine.Name = "labelOnLine";
            this.labelOnLine.Size = new System.Drawing.Size(140, 16);
            this.labelOnLine.TabIndex = 4;
            // 
            // labelPresent
            // 
            this.labelPresent.Location = new System.Drawing.Point(570, 6);
            this.labelPresent.Name = "labelPresent";
            this.labelPresent.Size = new System.Drawing.Size(50, 16);
            this.labelPresent.TabIndex = 5;
            // 
            // labelThroughPut
            // 
            this.labelThroughPut.Location = new System.Drawing.Point(620, 6);
            this.labelThroughPut.Name = "labelThroughPut";
            this.labelThroughPut.Size = new System.Drawing.Size(260, 16);
            this.labelThroughPut.TabIndex = 6;
            // 
            // labelNotMatch
            // 
            this.labelNotMatch.Location = new System.Drawing.Point(880, 6);
            this.labelNotMatch.Name = "labelNotMatch";
            this.labelNotMatch.Size = new System.Drawing.Size(100, 16);
            this.labelNotMatch.TabIndex = 7;
            this.labelNotMatch.ForeColor = System.Drawing.Color.Red;
            this.labelNotMatch.Text = "文件不一致!";
            this.labelNotMatch.Visible = false;
            // 
            // FormClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1116, 162);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.labelSwVer);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelOnLine);
            this.Controls.Add(this.labelPresent);
            this.Controls.Add(this.labelThroughPut);
            this.Controls.Add(this.labelNotMatch);
            this.Controls.Add(this.dataGridViewFileInfo);
            this.Name = "FormClient";
            this.Text = "FormClient";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewFileInfo;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.Label labelSwVer;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelOnLine;
        private System.Windows.Forms.Label labelPresent;
        private System.Windows.Forms.Label labelThroughPut;
        private System.Windows.Forms.Label labelNotMatch;
    }
}
