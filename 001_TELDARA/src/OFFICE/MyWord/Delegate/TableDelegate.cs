/*
 * Only declares GetDataTableHandler, which maps a column name to a DataTable.
 */
using System;
using System.Data;

namespace TELDARA.OFFICE.MyWord.Delegate
{
    public class TableDelegate
    {
        public TableDelegate()
        { }

        public delegate DataTable GetDataTableHandler(string columnName);
    }
}
