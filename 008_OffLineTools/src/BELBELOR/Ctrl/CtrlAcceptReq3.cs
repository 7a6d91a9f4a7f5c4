/*
 * Lists the local templates and opens the purchase-file editor for the chosen template and the
 * project. Before building that form, it stores the template zip path, the template ID and the
 * project's pack groups in static properties, where other code can read them. These statics are
 * overwritten each time a purchase file is opened.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using ZENROVIA.BLL;
using Off_Line_Tools.BELBELOR.Cls;
using Off_Line_Tools.BELBELOR.Frm;

namespace Off_Line_Tools.BELBELOR.Ctrl
{
    /// <summary>
    /// 编辑采购文件：为项目选择本地模板，打开 FrmPurchaseFile；所选模板压缩包、项目包组与模板ID留在静态成员中供其读取
    /// </summary>
    public class CtrlAcceptReq3 : UserControl
    {
        public static string PurchaseFilePath { get; set; }
        public static IDictionaryManager<string, string> PackageGroupList { get; set; }
        public static string PurchaseFileID { get; set; }

        private readonly string projId;
        private readonly DataGridView gvTemplate = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public CtrlAcceptReq3(string projId)
        {
            this.projId = projId;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            CtrlLocalhostTemplate.AddButton(bar, "编辑采购文件", (s, e) => EditPurchaseFile());
            Controls.Add(gvTemplate);
            Controls.Add(bar);
            // The grid lists templates from Xml_Mapping. Only the name, date and type columns stay
            // visible.
            gvTemplate.DataSource = new Xml_Mapping().SelectList();
            foreach (DataGridViewColumn c in gvTemplate.Columns)
                c.Visible = c.Name == "TemplateName" || c.Name == "TemplateDate" || c.Name == "TemplateType";
        }

        private void EditPurchaseFile()
        {
            try
            {
                // Both checks throw, so the catch below shows their text in the same message box.
                if (string.IsNullOrEmpty(projId)) throw new Exception("请选择项目");
                MappingEntity model = gvTemplate.CurrentRow == null ? null : gvTemplate.CurrentRow.DataBoundItem as MappingEntity;
                if (model == null) throw new Exception("请选择模板");
                OpenPurchaseFile(model).ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "采购文件", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 项目与模板的采购文件编辑窗体
        /// </summary>
        public FrmPurchaseFile OpenPurchaseFile(MappingEntity model)
        {
            // The editor opens the template's zip, whose path is TemplatePath followed by ".zip".
            PurchaseFilePath = model.TemplatePath + ".zip";
            PurchaseFileID = model.TemplateID;
            // The pack-group map is rebuilt for each call. A repeated pack group ID overwrites the
            // earlier name.
            PackageGroupList = new SortedListManager<string, string>();
            DataSet ds = new BLL_T_3_PackGroup_Info().GetPackGroupInfoByProjId(projId);
            foreach (DataRow row in ds.Tables[0].Rows)
                PackageGroupList[row["PackGroup_Id"].ToString()] = row["PackGroup_Nm"].ToString();
            // The form is returned without being shown, and EditPurchaseFile shows it as a modal
            // dialog.
            return new FrmPurchaseFile(PurchaseFilePath, model.TemplateID, model.TemplateName, projId);
        }
    }
}
