/*
 * Shows a Word document inside a panel of this form through WordClass, embedding it by the panel's
 * window handle and bounds. Load opens the file if it exists, Resize keeps the embedded window
 * matched to the panel, and the toolbar button saves in place. FormClosed asks whether to save
 * before quitting. Each handler checks wc for null, since closing releases it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELDARA.ENUM;
using TELDARA.LOG;
using TELDARA.OFFICE.MyWord;

namespace Off_Line_Tools.RALSANO.Frm
{
    public class FrmViewBidTenderFile : Form
    {
        private IContainer components = null;

        private string filePath = string.Empty;

        private string proj_ID = string.Empty;

        private Panel p_Main;

        private ToolStripEx toolStripEx1;

        private ToolStripButton tsbtnSave;

        private WordClass wc = null;

        /// <summary>
        /// wc is always null here, so every instance creates its own WordClass before Load uses it.
        /// </summary>
        public FrmViewBidTenderFile(string _filePath)
        {
            InitializeComponent();
            filePath = _filePath;
            if (wc == null)
                wc = new WordClass();
        }

        private void FrmViewBidTenderFile_Load(object sender, EventArgs e)
        {
            string text = $"{filePath}";
            if (System.IO.File.Exists(text))
            {
                try
                {
                    wc.LoadDocument(text, p_Main.Handle.ToInt32(),
                        new Rectangle(p_Main.Bounds.X, p_Main.Bounds.Y, p_Main.Bounds.Width, p_Main.Bounds.Height),
                        OfficeEnums.OfficeType.Word);
                    Resize += FrmViewBidTenderFile_Resize;
                    wc.IsVisible = true;
                }
                catch (Exception ex)
                {
                    // The form stays open after a failed load; only the log entry and the message
                    // report it.
                    WordLog.Instance.WriteLog("查看投标文件时，打开出错，出错原因为：" + ex.Message);
                    MessageBox.Show("文件损坏，无法打开！");
                }
            }
            else
            {
                MessageBox.Show("未能找到对应文件！", "查看文件", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Closing from Load still raises FormClosed, whose prompt then calls SaveQuit or
                // Quit on the WordClass made in the constructor.
                Close();
            }
        }

        /// <summary>
        /// Both branches set wc to null, so any later Resize or save click does nothing.
        /// </summary>
        private void FrmViewBidTenderFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (MessageBox.Show("是否保存关闭？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
                DialogResult.Yes)
            {
                if (wc != null)
                {
                    wc.SaveQuit();
                    wc = null;
                }
            }
            else if (wc != null)
            {
                wc.Quit();
                wc = null;
            }
        }

        /// <summary>
        /// p_Main is anchored on all four sides, so its bounds follow the form and are passed as
        /// the new embedding rectangle.
        /// </summary>
        private void FrmViewBidTenderFile_Resize(object sender, EventArgs e)
        {
            if (wc != null)
                wc.Resize(new Rectangle(p_Main.Bounds.X, p_Main.Bounds.Y, p_Main.Bounds.Width, p_Main.Bounds.Height),
                    OfficeEnums.OfficeType.Word);
        }

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            if (wc != null && wc[OfficeEnums.OfficeType.Word] != null)
            {
                // Saves to the path WordClass reports for the Word document, not to filePath
                // directly.
                wc[OfficeEnums.OfficeType.Word].Save(wc.FilePath(OfficeEnums.OfficeType.Word));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The window opens maximized with a fixed single border, and the toolbar sits above
        /// p_Main, which starts at a y offset of 25.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewBidTenderFile));
            p_Main = new System.Windows.Forms.Panel();
            toolStripEx1 = new ToolStripEx(components);
            tsbtnSave = new System.Windows.Forms.ToolStripButton();
            toolStripEx1.SuspendLayout();
            SuspendLayout();
            p_Main.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            p_Main.Location = new System.Drawing.Point(0, 25);
            p_Main.Name = "p_Main";
            p_Main.Size = new System.Drawing.Size(1174, 486);
            p_Main.TabIndex = 0;
            toolStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbtnSave });
            toolStripEx1.Location = new System.Drawing.Point(0, 0);
            toolStripEx1.Name = "toolStripEx1";
            toolStripEx1.Size = new System.Drawing.Size(1173, 25);
            toolStripEx1.TabIndex = 1;
            toolStripEx1.Text = "toolStripEx1";
            tsbtnSave.Image = (System.Drawing.Image)resources.GetObject("tsbtnSave.Image");
            tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnSave.Name = "tsbtnSave";
            tsbtnSave.Size = new System.Drawing.Size(52, 22);
            tsbtnSave.Text = "保存";
            tsbtnSave.Click += new System.EventHandler(tsbtnSave_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1173, 510);
            Controls.Add(toolStripEx1);
            Controls.Add(p_Main);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MinimizeBox = false;
            Name = "FrmViewBidTenderFile";
            Text = "查看投标文件";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmViewBidTenderFile_FormClosed);
            Load += new System.EventHandler(FrmViewBidTenderFile_Load);
            Resize += new System.EventHandler(FrmViewBidTenderFile_Resize);
            toolStripEx1.ResumeLayout(false);
            toolStripEx1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
