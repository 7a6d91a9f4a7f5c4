/*
 * Lets the user tick target package groups for a copy. The project's package groups are listed
 * except the one named in the source path. OK raises ChooseClick with each ticked name prefixed by
 * the project name and a backslash, then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TELDARA.ARGS;
using ZENROVIA.BLL;

namespace Off_Line_Tools.RALSANO.Frm
{
    /// <summary>
    /// 选择要复制到的其他包组：回传“项目名\包组名”列表
    /// </summary>
    public class FrmChoosePackgroup : Form
    {
        public event EventHandler<TArgs<IList<string>>> ChooseClick;
        private readonly CheckedListBox clbPackgroup = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly string projectName;

        /// <param name="nodePath">复制源节点路径：项目名\包组名\...</param>
        public FrmChoosePackgroup(string projId, string nodePath)
        {
            // Empty segments are dropped, so the path P\G\X gives project P and group G, and every
            // group named G is left out of the list. A path with a single segment excludes no
            // group.
            string[] data = nodePath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            projectName = data[0];
            DataTable dt = new BLL_T_4_Proj_Items().GetPackGroupInfoByID(projId, string.Empty).Tables[0];
            foreach (DataRow dr in dt.Rows)
                if (data.Length < 2 || dr["PackGroup_Nm"].ToString() != data[1])
                    clbPackgroup.Items.Add(dr["PackGroup_Nm"].ToString());
            Button btnOk = new Button { Text = "确定", Dock = DockStyle.Bottom, Height = 32 };
            btnOk.Click += (s, e) =>
            {
                IList<string> names = new List<string>();
                foreach (object item in clbPackgroup.CheckedItems)
                    names.Add(projectName + "\\" + item);
                if (ChooseClick != null) ChooseClick(this, new TArgs<IList<string>>(names));
                Close();
            };
            Controls.Add(clbPackgroup);
            Controls.Add(btnOk);
            ClientSize = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            Text = "复制到其他包组";
        }
    }
}
