/*
 * Lists the local templates and lets the owner react to choose, upload and close through events.
 * The grid is empty until the owner calls LoadTemplate. Choosing a template sets the global
 * SysConfig.PMName and then raises ChooseWhich. Uploading reloads the list and raises
 * LocalTemplateUploaded.
 */
using System;
using System.Windows.Forms;
using TELDARA.ARGS;
using ZENROVIA.CommClass;
using Off_Line_Tools.BELBELOR.Cls;

namespace Off_Line_Tools.BELBELOR.Ctrl
{
    /// <summary>
    /// 本地模板（XmlData\Mapping.xml）：选择编辑、上传服务器、关闭
    /// </summary>
    public class CtrlLocalhostTemplate : UserControl
    {
        /// <summary>
        /// Arg1 is always "Localhost". Arg2 is true when the template's type equals the configured
        /// local template type name.
        /// </summary>
        public event EventHandler<TArgs<string, bool>> ChooseWhich;
        public event EventHandler ClickClose;
        public event EventHandler LocalTemplateUploaded;

        private readonly DataGridView gvTemplate = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly BidDirSetting setting = new BidDirSetting();

        public CtrlLocalhostTemplate()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            AddButton(bar, "编辑", (s, e) => Choose());
            AddButton(bar, "上传服务器", (s, e) => Upload());
            AddButton(bar, "关闭", (s, e) => { if (ClickClose != null) ClickClose(this, EventArgs.Empty); });
            Controls.Add(gvTemplate);
            Controls.Add(bar);
            // A double-click on the header row (RowIndex -1) is ignored.
            gvTemplate.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
        }

        /// <summary>
        /// This helper is also used by CtrlAcceptReq3 to build its button bar.
        /// </summary>
        internal static void AddButton(FlowLayoutPanel bar, string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            bar.Controls.Add(b);
        }

        public void LoadTemplate()
        {
            gvTemplate.DataSource = new Xml_Mapping().SelectList();
            foreach (DataGridViewColumn c in gvTemplate.Columns)
                c.Visible = c.Name == "TemplateName" || c.Name == "TemplateDate" || c.Name == "TemplateType";
        }

        private MappingEntity Selected()
        {
            MappingEntity model = gvTemplate.CurrentRow == null ? null : gvTemplate.CurrentRow.DataBoundItem as MappingEntity;
            // The exception carries the prompt shown to the user, and both callers catch it and
            // display it.
            if (model == null) throw new Exception("请选择模板");
            return model;
        }

        private void Choose()
        {
            try
            {
                MappingEntity model = Selected();
                // The template name is stored globally before the event is raised, so handlers can
                // read it.
                SysConfig.PMName = model.TemplateName;
                if (ChooseWhich != null) ChooseWhich(this, new TArgs<string, bool>("Localhost", model.TemplateType == setting.LocalhostTemplateName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "本地模板", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void Upload()
        {
            try
            {
                // If the upload throws, the reload, the event and the success message are all
                // skipped, and the error is shown instead.
                new Cls_UploadData().UploadData(Selected());
                LoadTemplate();
                if (LocalTemplateUploaded != null) LocalTemplateUploaded(this, EventArgs.Empty);
                MessageBox.Show("上传成功", "上传文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "上传文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
