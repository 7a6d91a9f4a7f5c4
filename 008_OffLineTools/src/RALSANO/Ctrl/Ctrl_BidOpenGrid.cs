using System;
using System.Windows.Forms;

namespace Off_Line_Tools.RALSANO.Ctrl
{
    /// <summary>
    /// 开标一览表编辑控件的共同部分：报价表格、保存按钮与保存成功事件
    /// </summary>
    public abstract class Ctrl_BidOpenGrid : UserControl
    {
        public event EventHandler SuccessSave;
        protected readonly bool isEdit;
        protected readonly DataGridView gvBidOpen = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        protected Ctrl_BidOpenGrid(bool isEdit)
        {
            this.isEdit = isEdit;
        }

        public abstract void Save();

        /// <summary>
        /// 表格放入控件；可编辑时加保存按钮
        /// </summary>
        protected void ShowGrid()
        {
            Controls.Add(gvBidOpen);
            if (isEdit)
            {
                Button btnSave = new Button { Text = "保存开标一览表", Dock = DockStyle.Bottom, Height = 32 };
                btnSave.Click += (s, e) => { try { Save(); } catch (Exception ex) { MessageBox.Show(ex.Message, "开标一览表"); } };
                Controls.Add(btnSave);
            }
        }

        protected DataGridViewColumn AddColumn(string name, string property, string header, bool editable)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn { Name = name, DataPropertyName = property, HeaderText = header, ReadOnly = !editable };
            gvBidOpen.Columns.Add(col);
            return col;
        }

        protected void OnSuccessSave()
        {
            if (SuccessSave != null) SuccessSave(this, EventArgs.Empty);
        }
    }
}
