/*
 * Carries import progress as event data: the current table's name, the table count and current
 * table index, and the row count and current row index.
 */
using System;

namespace ZENROVIA.BLL
{
    public class ImportEventArgs : EventArgs
    {
        public String TableName { get; set; }
        public Int32 TableCount { get; set; }
        public Int32 CurrentTableIndex { get; set; }
        public Int32 DataCount { get; set; }
        public Int32 CurrentDataIndex { get; set; }
    }
}
