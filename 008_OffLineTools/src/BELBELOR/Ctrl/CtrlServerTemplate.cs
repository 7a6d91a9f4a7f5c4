using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TELDARA.ARGS;
using TELDARA.IO.Zip;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.PubControl;

namespace Off_Line_Tools.BELBELOR.Ctrl
{
    /// <summary>
    /// 服务器模板（T_1_Template：本机构的私有模板与公共模板）：下载到本地模板列表后编辑
    /// </summary>
    public class CtrlServerTemplate : UserControl
    {
        public event EventHandler<TArgs<string, bool>> ChooseWhich;
        public event EventHandler ClickClose;

        private readonly DataGridView gvTemplate = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly BidDirSetting setting = new BidDirSetting();

        public CtrlServerTemplate()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            CtrlLocalhostTemplate.AddButton(bar, "下载编辑", (s, e) => Download());
            CtrlLocalhostTemplate.AddButton(bar, "关闭", (s, e) => { if (ClickClose != null) ClickClose(this, EventArgs.Empty); });
            Controls.Add(gvTemplate);
            Controls.Add(bar);
        }

        /// <summary>
        /// Same as RefreshServerTemplateList.
        /// </summary>
        public void LoadServerTemplate()
        {
            RefreshServerTemplateList();
        }

        public void RefreshServerTemplateList()
        {
            BLL_T_1_Purchase_Item bll = new BLL_T_1_Purchase_Item();
            // No catch here: a platform failure throws to the caller.
            string orgId = JavaWebService.getOrgIdByUserInfo();
            DataTable dt = bll.GetAllFiles(orgId, true);
            // Both lists end up in one table. Merge appends the second list's rows, unless the
            // table has a primary key, in which case matching rows are updated in place.
            dt.Merge(bll.GetAllFiles(orgId, false));
            gvTemplate.DataSource = dt;
        }

        /// <summary>
        /// 下载模板压缩包，解压到服务器模板目录并登记到 Mapping.xml
        /// </summary>
        private void Download()
        {
            try
            {
                DataRowView row = gvTemplate.CurrentRow == null ? null : gvTemplate.CurrentRow.DataBoundItem as DataRowView;
                if (row == null) throw new Exception("请选择模板");
                string name = row["Template_Nm"].ToString();
                // One folder per template name under the temp path, so two templates with the same
                // name share and overwrite it.
                string folder = Path.Combine(SysConfig.GetTempFilePath(), setting.ServerTemplateName, name);
                string templatePath = Path.Combine(folder, setting.PurchaseFileName);
                // Created before the download so the archive can be written; an existing folder is
                // kept.
                Directory.CreateDirectory(folder);
                // A false result becomes an exception, shown by the catch below.
                if (!CommonDownLoad.DownLoadFileFromServer(row["Template_Id"].ToString(), templatePath + ".zip"))
                    throw new Exception("模板下载失败");
                // Extracts into the same folder as the archive.
                new SimpleUnZipClass(templatePath + ".zip", folder).UnZip();

                Xml_Mapping mapping = new Xml_Mapping();
                // Registered only when the path is not yet in Mapping.xml, so downloading again
                // keeps the first entry's ID and date.
                if (mapping.SelectModel(templatePath) == null)
                    mapping.AddMapping(new MappingEntity
                    {
                        TemplateID = row["Template_Id"].ToString(), TemplatePath = templatePath, TemplateName = name, MethodID = string.Empty,
                        PurchaseItem = string.Empty, TemplateDate = row["Issue_Date"].ToString(), TemplateType = setting.ServerTemplateName,
                        IssueOrgId = JavaWebService.getOrgIdByUserInfo(), TemplateAttrCode = row["Template_Attr_Code"].ToString()
                    });
                SysConfig.PMName = name;
                // Server templates are always reported with false, unlike local ones.
                if (ChooseWhich != null) ChooseWhich(this, new TArgs<string, bool>("Server", false));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "服务器模板", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
