namespace UDRCSystem
{
    partial class FormClientCenter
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientCenter));
            this.buttonClientScan = new System.Windows.Forms.Button();
            this.buttonInqueryFileInfo = new System.Windows.Forms.Button();
            this.buttonUpdateFileToDevice = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonRTBClear = new System.Windows.Forms.Button();
            this.buttonAutoScan = new System.Windows.Forms.Button();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labClientCnt = new System.Windows.Forms.Label();
            this.splitContainerClientCenter = new System.Windows.Forms.SplitContainer();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.timerAutoScan = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerClientCenter)).BeginInit();
            this.splitContainerClientCenter.Panel2.SuspendLayout();
            this.splitContainerClientCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClientScan
            // 
            this.buttonClientScan.Image = ((System.Drawing.Image)(resources.GetObject("buttonClientScan.Image")));
            this.buttonClientScan.Location = new System.Drawing.Point(41, 357);
            this.buttonClientScan.Name = "buttonClientScan";
            this.buttonClientScan.Size = new System.Drawing.Size(131, 50);
            this.buttonClientScan.TabIndex = 2;
            this.buttonClientScan.Text = "扫描网内广告机";
            this.buttonClientScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonClientScan.UseVisualStyleBackColor = true;
            this.buttonClientScan.Click += new System.EventHandler(this.buttonClientScan_Click);
            // 
            // buttonInqueryFileInfo
            // 
            this.buttonInqueryFileInfo.Image = ((System.Drawing.Image)(resources.GetObject("buttonInqueryFileInfo.Image")));
            this.buttonInqueryFileInfo.Location = new System.Drawing.Point(41, 473);
            this.buttonInqueryFileInfo.Name = "buttonInqueryFileInfo";
            this.buttonInqueryFileInfo.Size = new System.Drawing.Size(131, 50);
            this.buttonInqueryFileInfo.TabIndex = 3;
            this.buttonInqueryFileInfo.Text = "查询文件信息";
            this.buttonInqueryFileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonInqueryFileInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonInqueryFileInfo.UseVisualStyleBackColor = true;
            this.buttonInqueryFileInfo.Click += new System.EventHandler(this.buttonInqueryFileInfo_Click);
            // 
            // buttonUpdateFileToDevice
            // 
            this.buttonUpdateFileToDevice.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpdateFileToDevice.Image")));
            this.buttonUpdateFileToDevice.Location = new System.Drawing.Point(41, 589);
            this.buttonUpdateFileToDevice.Name = "buttonUpdateFileToDevice";
            this.buttonUpdateFileToDevice.Size = new System.Drawing.Size(131, 50);
            this.buttonUpdateFileToDevice.TabIndex = 4;
            this.buttonUpdateFileToDevice.Text = "更新广告机文件";
            this.buttonUpdateFileToDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonUpdateFileToDevice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonUpdateFileToDevice.UseVisualStyleBackColor = true;
            this.buttonUpdateFileToDevice.Click += new System.EventHandler(this.buttonUpdateFileToDevice_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.MediumTurquoise;
            this.groupBox2.Controls.Add(this.buttonRTBClear);
            this.groupBox2.Controls.Add(this.buttonAutoScan);
            this.groupBox2.Controls.Add(this.checkBoxSelectAll);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.labClientCnt);
            this.groupBox2.Controls.Add(this.buttonUpdateFileToDevice);
            this.groupBox2.Controls.Add(this.buttonInqueryFileInfo);
            this.groupBox2.Controls.Add(this.buttonClientScan);
            this.groupBox2.Location = new System.Drawing.Point(1150, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 836);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            // 
            // buttonRTBClear
            // 
            this.buttonRTBClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonRTBClear.Image")));
            this.buttonRTBClear.Location = new System.Drawing.Point(41, 718);
            this.buttonRTBClear.Name = "buttonRTBClear";
            this.buttonRTBClear.Size = new System.Drawing.Size(131, 50);
            this.buttonRTBClear.TabIndex = 13;
            this.buttonRTBClear.Text = "清除输出信息";
            this.buttonRTBClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRTBClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRTBClear.UseVisualStyleBackColor = true;
            this.buttonRTBClear.Click += new System.EventHandler(this.buttonRTBClear_Click);
            // 
            // buttonAutoScan
            // 
            this.buttonAutoScan.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoScan.Image")));
            this.buttonAutoScan.Location = new System.Drawing.Point(41, 241);
            this.buttonAutoScan.Name = "buttonAutoScan";
            this.buttonAutoScan.Size = new System.Drawing.Size(131, 50);
            this.buttonAutoScan.TabIndex = 12;
            this.buttonAutoScan.Text = "开始定时扫描";
            this.buttonAutoScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAutoScan.UseVisualStyleBackColor = true;
            this.buttonAutoScan.Click += new System.EventHandler(this.buttonAutoScan_Click);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Checked = true;
            this.checkBoxSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(41, 809);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(72, 16);
            this.checkBoxSelectAll.TabIndex = 11;
            this.checkBoxSelectAll.Text = "全部选中";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(68, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "广告机数量";
            // 
            // labClientCnt
            // 
            this.labClientCnt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labClientCnt.BackColor = System.Drawing.SystemColors.ControlText;
            this.labClientCnt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labClientCnt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labClientCnt.ForeColor = System.Drawing.Color.LawnGreen;
            this.labClientCnt.Location = new System.Drawing.Point(41, 104);
            this.labClientCnt.Name = "labClientCnt";
            this.labClientCnt.Size = new System.Drawing.Size(131, 30);
            this.labClientCnt.TabIndex = 10;
            this.labClientCnt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainerClientCenter
            // 
            this.splitContainerClientCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerClientCenter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerClientCenter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerClientCenter.Location = new System.Drawing.Point(5, 2);
            this.splitContainerClientCenter.Name = "splitContainerClientCenter";
            this.splitContainerClientCenter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerClientCenter.Panel1
            // 
            this.splitContainerClientCenter.Panel1.AutoScroll = true;
            this.splitContainerClientCenter.Panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            // 
            // splitContainerClientCenter.Panel2
            // 
            this.splitContainerClientCenter.Panel2.AutoScroll = true;
            this.splitContainerClientCenter.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerClientCenter.Panel2.Controls.Add(this.richTextBoxLog);
            this.splitContainerClientCenter.Size = new System.Drawing.Size(1139, 836);
            this.splitContainerClientCenter.SplitterDistance = 678;
            this.splitContainerClientCenter.TabIndex = 11;
            this.splitContainerClientCenter.SizeChanged += new System.EventHandler(this.splitContainerClientCenter_SizeChanged);
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxLog.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxLog.Location = new System.Drawing.Point(5, 3);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.Size = new System.Drawing.Size(1127, 144);
            this.richTextBoxLog.TabIndex = 5;
            this.richTextBoxLog.Text = "";
            // 
            // timerAutoScan
            // 
            this.timerAutoScan.Tick += new System.EventHandler(this.timerAutoScan_Tick);
            // 
            // FormClientCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1364, 841);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainerClientCenter);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormClientCenter";
            this.Text = "管理中心";
            this.Activated += new System.EventHandler(this.FormClientCenter_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClientCenter_FormClosing);
            this.Load += new System.EventHandler(this.FormClientCenter_Load);
            this.Shown += new System.EventHandler(this.FormClientCenter_Shown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.splitContainerClientCenter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerClientCenter)).EndInit();
            this.splitContainerClientCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonClientScan;
        private System.Windows.Forms.Button buttonInqueryFileInfo;
        private System.Windows.Forms.Button buttonUpdateFileToDevice;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.SplitContainer splitContainerClientCenter;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.Label labClientCnt; 
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Timer timerAutoScan;
        private System.Windows.Forms.Button buttonAutoScan;
        private System.Windows.Forms.Button buttonRTBClear;
    }
}
