/*
 * Builds the main window: a menu, a bar with project and pack-group combos, and a panel that holds
 * one user control at a time. The constructor adds the data menu and then only the role items that
 * match the logged-in software name. When the window first shows, it may download data, then lists
 * the local projects. Choosing a project or pack group copies that selection into static
 * ComControlClass fields, which the role screens read when they open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Off_Line_Tools.PubControl;
using ZENROVIA.BLL;
using ZENROVIA.CommClass;
using ZENROVIA.Model;

namespace Off_Line_Tools
{
    /// <summary>
    /// 主窗口：当前角色的功能菜单、项目与包组选择，用户控件停靠在面板中
    /// </summary>
    public partial class FrmMain : Form
    {
        private readonly ComboBox cboProject = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly ComboBox cboPackGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly Panel panelMain = new Panel { Dock = DockStyle.Fill };
        private readonly MenuStrip menu = new MenuStrip();

        public FrmMain()
        {
            Text = "Off_Line_Tools - " + UserInfo.myUser.UName + " (" + UserInfo.myUser.softName + ")";
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "项目", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboProject,
                new Label { Text = "包组", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboPackGroup });
            // The Fill panel is added before the bar and the menu so that it takes only the space
            // they leave.
            Controls.Add(panelMain);
            Controls.Add(bar);
            Controls.Add(menu);
            MainMenuStrip = menu;

            ToolStripMenuItem data = AddMenu("数据");
            AddItem(data, "下载/导入数据", () =>
            {
                GetBaseTable download = new GetBaseTable();
                // 下载、导入之后项目框即列出本地数据库中的项目
                foreach (Control button in download.Controls.Find("panel1", true)[0].Controls) button.Click += (s, e) => LoadProjects();
                ShowControl(download);
            });
            AddItem(data, "项目信息", () => new ProjectInfo(ComControlClass.pProjectID).ShowDialog(this));
            ToolStripMenuItem role = AddMenu("业务");
            // At most one role's menu items are added, chosen by the software name set at login.
            if (UserInfo.myUser.softName == SoftName.BELBELOR) AddBelbelorScreens(role);
            if (UserInfo.myUser.softName == SoftName.DORRIZA) AddDorrizaScreens(role);
            if (UserInfo.myUser.softName == SoftName.RALSANO) AddRalsanoScreens(role);
            if (UserInfo.myUser.softName == SoftName.JALLAVEL) AddJallavelScreens(role);

            cboProject.SelectedIndexChanged += (s, e) => SelectProject();
            cboPackGroup.SelectedIndexChanged += (s, e) => SelectPackGroup();
            Shown += (s, e) =>
            {
                // The automatic download, when configured, runs before the project list is loaded,
                // so the combo shows the newly downloaded projects.
                if (SysConfig.IsAutoDownloadData) new ZENROVIA.CommClass.GetBaseTable().DownLoadData();
                LoadProjects();
            };
        }

        partial void AddBelbelorScreens(ToolStripMenuItem role);
        partial void AddDorrizaScreens(ToolStripMenuItem role);
        partial void AddRalsanoScreens(ToolStripMenuItem role);
        partial void AddJallavelScreens(ToolStripMenuItem role);

        private ToolStripMenuItem AddMenu(string text)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            menu.Items.Add(item);
            return item;
        }

        private void AddItem(ToolStripMenuItem parent, string text, Action open)
        {
            // Each action is wrapped, so any exception it throws becomes a message box and does
            // not leave the click handler.
            parent.DropDownItems.Add(text, null, (s, e) =>
            {
                try { open(); }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            });
        }

        /// <summary>
        /// 用户控件停靠到主面板
        /// </summary>
        public void ShowControl(Control ctrl)
        {
            panelMain.Controls.Clear();
            ctrl.Dock = DockStyle.Fill;
            panelMain.Controls.Add(ctrl);
        }

        /// <summary>
        /// 本地数据库中的项目
        /// </summary>
        public void LoadProjects()
        {
            // Binding the list makes the combo select a project, and SelectProject updates the
            // statics through the index-change handler.
            List<T_4_Proj_Info> projects = new BLL_T_4_Proj_Info().GetModelList("");
            cboProject.DisplayMember = "Proj_Nm";
            cboProject.DataSource = projects;
        }

        private void SelectProject()
        {
            T_4_Proj_Info proj = cboProject.SelectedItem as T_4_Proj_Info;
            // With no project, the static project fields are set to null, so screens do not keep a
            // stale project.
            ComControlClass.pProjectID = proj == null ? null : proj.Proj_Id;
            ComControlClass.ProjectCode = proj == null ? null : proj.Intra_Proj_Code;
            ComControlClass.ProjectName = proj == null ? null : proj.Proj_Nm;
            DataSet ds = proj == null ? null : new BLL_T_3_PackGroup_Info().GetPackGroupInfoByProjId(proj.Proj_Id);
            cboPackGroup.DisplayMember = "PackGroup_Nm";
            cboPackGroup.ValueMember = "PackGroup_Id";
            cboPackGroup.DataSource = ds == null ? null : ds.Tables[0];
            // This call is explicit so that the pack-group statics are reset even when the new
            // binding raises no index change, for example when the data source is null.
            SelectPackGroup();
        }

        private void SelectPackGroup()
        {
            DataRowView row = cboPackGroup.SelectedItem as DataRowView;
            ComControlClass.pPackGroup_Id = row == null ? null : row["PackGroup_Id"].ToString();
            ComControlClass.pPackGroup_Nm = row == null ? null : row["PackGroup_Nm"].ToString();
        }

        /// <summary>
        /// 当前项目下全部包组编号
        /// </summary>
        private List<string> PackGroupIds()
        {
            DataTable dt = cboPackGroup.DataSource as DataTable;
            // The IDs come from the pack-group combo's bound table, in row order. Without a table
            // the list is empty.
            return dt == null ? new List<string>() : dt.Rows.Cast<DataRow>().Select(r => r["PackGroup_Id"].ToString()).ToList();
        }
    }
}
