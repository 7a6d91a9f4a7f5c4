namespace Off_Line_Tools.JALLAVEL.Ctrl
{
    partial class ctrlExportData
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cbkReview = new System.Windows.Forms.CheckBox();
            this.cbkReviewSummary = new System.Windows.Forms.CheckBox();
            this.cbkScore = new System.Windows.Forms.CheckBox();
            this.cbkScoreSummary = new System.Windows.Forms.CheckBox();
            this.cbkPriceScore = new System.Windows.Forms.CheckBox();
            this.cbkTotalScore = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblProcess = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvwReview = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvwReview)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1041, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // cbkReview
            // 
            this.cbkReview.AutoSize = true;
            this.cbkReview.Checked = true;
            this.cbkReview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbkReview.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkReview.Location = new System.Drawing.Point(41, 55);
            this.cbkReview.Name = "cbkReview";
            this.cbkReview.Size = new System.Drawing.Size(123, 20);
            this.cbkReview.TabIndex = 1;
            this.cbkReview.Text = "符合性审核表";
            this.cbkReview.UseVisualStyleBackColor = true;
            // 
            // cbkReviewSummary
            // 
            this.cbkReviewSummary.AutoSize = true;
            this.cbkReviewSummary.Checked = true;
            this.cbkReviewSummary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbkReviewSummary.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkReviewSummary.Location = new System.Drawing.Point(41, 103);
            this.cbkReviewSummary.Name = "cbkReviewSummary";
            this.cbkReviewSummary.Size = new System.Drawing.Size(155, 20);
            this.cbkReviewSummary.TabIndex = 1;
            this.cbkReviewSummary.Text = "符合性审核汇总表";
            this.cbkReviewSummary.UseVisualStyleBackColor = true;
            // 
            // cbkScore
            // 
            this.cbkScore.AutoSize = true;
            this.cbkScore.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkScore.Location = new System.Drawing.Point(41, 154);
            this.cbkScore.Name = "cbkScore";
            this.cbkScore.Size = new System.Drawing.Size(107, 20);
            this.cbkScore.TabIndex = 1;
            this.cbkScore.Text = "专家打分表";
            this.cbkScore.UseVisualStyleBackColor = true;
            // 
            // cbkScoreSummary
            // 
            this.cbkScoreSummary.AutoSize = true;
            this.cbkScoreSummary.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkScoreSummary.Location = new System.Drawing.Point(287, 55);
            this.cbkScoreSummary.Name = "cbkScoreSummary";
            this.cbkScoreSummary.Size = new System.Drawing.Size(139, 20);
            this.cbkScoreSummary.TabIndex = 1;
            this.cbkScoreSummary.Text = "专家打分汇总表";
            this.cbkScoreSummary.UseVisualStyleBackColor = true;
            // 
            // cbkPriceScore
            // 
            this.cbkPriceScore.AutoSize = true;
            this.cbkPriceScore.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkPriceScore.Location = new System.Drawing.Point(287, 103);
            this.cbkPriceScore.Name = "cbkPriceScore";
            this.cbkPriceScore.Size = new System.Drawing.Size(107, 20);
            this.cbkPriceScore.TabIndex = 1;
            this.cbkPriceScore.Text = "价格得分表";
            this.cbkPriceScore.UseVisualStyleBackColor = true;
            // 
            // cbkTotalScore
            // 
            this.cbkTotalScore.AutoSize = true;
            this.cbkTotalScore.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbkTotalScore.Location = new System.Drawing.Point(287, 154);
            this.cbkTotalScore.Name = "cbkTotalScore";
            this.cbkTotalScore.Size = new System.Drawing.Size(107, 20);
            this.cbkTotalScore.TabIndex = 1;
            this.cbkTotalScore.Text = "评分汇总表";
            this.cbkTotalScore.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(37, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "请选择要导出的数据报表：";
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::Off_Line_Tools.Properties.Resources.按钮_背景;
            this.button1.Location = new System.Drawing.Point(951, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 31);
            this.button1.TabIndex = 3;
            this.button1.Text = "导出";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "WinRAR文件(*.rar)|*.rar|ZIP文件(*.zip)|*.zip";
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.Title = "导出文件";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.button1);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1041, 55);
            this.pnlTop.TabIndex = 4;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblProcess);
            this.pnlBottom.Controls.Add(this.progressBar1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 529);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1041, 65);
            this.pnlBottom.TabIndex = 5;
            // 
            // lblProcess
            // 
            this.lblProcess.AutoSize = true;
            this.lblProcess.BackColor = System.Drawing.Color.Transparent;
            this.lblProcess.Location = new System.Drawing.Point(39, 9);
            this.lblProcess.Name = "lblProcess";
            this.lblProcess.Size = new System.Drawing.Size(0, 12);
            this.lblProcess.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvwReview);
            this.panel1.Controls.Add(this.cbkPriceScore);
            this.panel1.Controls.Add(this.cbkReview);
            this.panel1.Controls.Add(this.cbkScoreSummary);
            this.panel1.Controls.Add(this.cbkReviewSummary);
            this.panel1.Controls.Add(this.cbkScore);
            this.panel1.Controls.Add(this.cbkTotalScore);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1041, 474);
            this.panel1.TabIndex = 6;
            // 
            // dgvwReview
            // 
            this.dgvwReview.AllowUserToAddRows = false;
            this.dgvwReview.AllowUserToDeleteRows = false;
            this.dgvwReview.AllowUserToResizeColumns = false;
            this.dgvwReview.AllowUserToResizeRows = false;
            this.dgvwReview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvwReview.BackgroundColor = System.Drawing.Color.LightGray;
            this.dgvwReview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvwReview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvwReview.ColumnHeadersHeight = 60;
            this.dgvwReview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvwReview.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvwReview.GridColor = System.Drawing.SystemColors.ScrollBar;
            this.dgvwReview.Location = new System.Drawing.Point(506, 55);
            this.dgvwReview.Name = "dgvwReview";
            this.dgvwReview.ReadOnly = true;
            this.dgvwReview.RowHeadersVisible = false;
            this.dgvwReview.RowTemplate.Height = 23;
            this.dgvwReview.Size = new System.Drawing.Size(458, 339);
            this.dgvwReview.TabIndex = 18;
            this.dgvwReview.Visible = false;
            // 
            // Column1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Supply_Nm";
            this.Column2.HeaderText = "投标单位/评审内容";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 300;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Assessment_Supply";
            this.Column3.HeaderText = "供应商ID";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoUpdate);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            // 
            // ctrlExportData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "ctrlExportData";
            this.Size = new System.Drawing.Size(1041, 594);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvwReview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox cbkReview;
        private System.Windows.Forms.CheckBox cbkReviewSummary;
        private System.Windows.Forms.CheckBox cbkScore;
        private System.Windows.Forms.CheckBox cbkScoreSummary;
        private System.Windows.Forms.CheckBox cbkPriceScore;
        private System.Windows.Forms.CheckBox cbkTotalScore;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblProcess;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridView dgvwReview;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    }
}
