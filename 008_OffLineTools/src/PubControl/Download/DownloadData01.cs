/*
 * Sets up a download of five tables on top of the DownloadData base: project info, purchase task,
 * purchase apply, purchase plan item and requirement. Both constructors call SetLoadTable, so
 * LoadTableCount is fixed when the object is created, and SaveTable falls back to the same list
 * when it is given null. UnDeleteTable names four of those five tables and leaves out
 * ProjInfoTable.
 */
using System.Collections.Generic;

namespace Off_Line_Tools.PubControl.Download
{
    public class DownloadData01 : DownloadData
    {

        /// <summary>
        /// Holds the count from the last SetLoadTable call, which is 5 after construction. It keeps
        /// that value even if the shared list in DownloadTable is later refilled by another class.
        /// </summary>
        int loadTableCount = 0;

        public DownloadData01()
        {
            SetLoadTable();
        }

        public DownloadData01(string data) : base(data)
        {
            SetLoadTable();
        }

        public override void SaveTable(IList<string> tables)
        {
            if (tables == null)
                tables = SetLoadTable();
            base.SaveTable(tables);
        }

        IList<string> SetLoadTable()
        {
            IList<string> tables = DownloadTable.SetTable(DownloadTable.ProjInfoTable, DownloadTable.PurchaseTaskTable,
                                                DownloadTable.PurchaseApplyTable, DownloadTable.PurchasePlanItemTable,DownloadTable.ReqTable);
            loadTableCount = tables.Count;
            return tables;
        }

        /// <summary>
        /// 重写不删除表
        /// </summary>
        public override string[] UnDeleteTable
        {
            get {
                return new string[] { DownloadTable.PurchaseTaskTable,
                            DownloadTable.PurchaseApplyTable,DownloadTable.PurchasePlanItemTable,
                            DownloadTable.ReqTable};
            }
        }

        public override int LoadTableCount
        {
            get { return loadTableCount; }
        }

    }
}
