using System;
using System.Linq;
using System.Windows.Forms;
using TELDARA.ARGS;
using TELDARA.OFFICE.MyWord;
using Off_Line_Tools.RALSANO.Cls;
using OfficeType = TELDARA.ENUM.OfficeEnums.OfficeType;

namespace Off_Line_Tools.BELBELOR.Frm
{
    /// <summary>
    /// 删除当前文档的书签；给出 outputPath 时同时删除该目录 ResponsePoint.xml 中的响应点，
    /// 并以 QuotaDelSuccess 报出 {包组ID, 指标名称}
    /// </summary>
    public class FrmDeleteMark : Form
    {
        public event EventHandler<TArgs<string[]>> QuotaDelSuccess;

        private readonly WordClass wc;
        private readonly string outputPath;
        private readonly CheckedListBox clbMarks = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        /// <summary>
        /// Without an output path only bookmarks are deleted; no response points are removed and
        /// QuotaDelSuccess is never raised.
        /// </summary>
        public FrmDeleteMark(WordClass wc) : this(wc, null) { }

        public FrmDeleteMark(WordClass wc, string outputPath)
        {
            this.wc = wc;
            this.outputPath = outputPath;
            Text = "删除标签";
            Size = new System.Drawing.Size(360, 400);
            StartPosition = FormStartPosition.CenterParent;
            Button btnDelete = new Button { Text = "删除", Dock = DockStyle.Bottom };
            btnDelete.Click += btnDelete_Click;
            Controls.Add(clbMarks);
            Controls.Add(btnDelete);
            LoadMarks();
        }

        private void LoadMarks()
        {
            clbMarks.Items.Clear();
            string[] names = wc[OfficeType.Document].DocumentBookMarks.GetBookmarkNames();
            // A null name list leaves the box empty.
            if (names != null) clbMarks.Items.AddRange(names);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (clbMarks.CheckedItems.Count == 0)
            {
                MessageBox.Show("请选择要删除的标签", "删除标签");
                return;
            }
            Xml_ResponsePoint xml = string.IsNullOrEmpty(outputPath) ? null : new Xml_ResponsePoint(outputPath);
            foreach (string name in clbMarks.CheckedItems.Cast<string>().ToList())
            {
                wc[OfficeType.Document].DocumentBookMarks.DeleteBookmark(name);
                if (xml == null) continue;
                // Every response point with this name is deleted, and each one raises the event.
                foreach (ResponsePoint point in xml.SelectResponsePoint(new ResponsePoint { ResponsePointName = name }))
                {
                    xml.DeleteResponsePoint(point);
                    if (QuotaDelSuccess != null)
                        QuotaDelSuccess(this, new TArgs<string[]>(new[] { point.GroupPack, name.Substring(name.IndexOf('_') + 1) }));
                }
            }
            // Reloaded so the list shows only the bookmarks that remain.
            LoadMarks();
            MessageBox.Show("标签删除成功", "删除标签");
        }
    }
}
