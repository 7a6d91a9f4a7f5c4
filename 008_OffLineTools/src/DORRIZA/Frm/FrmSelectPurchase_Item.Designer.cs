namespace Off_Line_Tools.DORRIZA.Frm
{
    partial class FrmSelectPurchase_Item
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tv_Purchase_Item = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tv_Purchase_Item
            // 
            this.tv_Purchase_Item.CheckBoxes = true;
            this.tv_Purchase_Item.Dock = System.Windows.Forms.DockStyle.Top;
            this.tv_Purchase_Item.Location = new System.Drawing.Point(0, 0);
            this.tv_Purchase_Item.Name = "tv_Purchase_Item";
            this.tv_Purchase_Item.Size = new System.Drawing.Size(192, 317);
            this.tv_Purchase_Item.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(49, 323);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmSelectPurchase_Item
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 354);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tv_Purchase_Item);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectPurchase_Item";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSelectPurchase_Item_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tv_Purchase_Item;
        private System.Windows.Forms.Button btnOK;
    }
}
