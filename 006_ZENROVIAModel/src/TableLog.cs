/*
 * Serializable log entry that names a table and one of its row UUIDs, with a nullable integer
 * State, a Version string and three nullable timestamps. The properties only store and return
 * their fields.
 */
using System;

namespace ZENROVIA.Model
{
    [Serializable]
    public class TableLog
    {
        private string _uuid;
        private string _table_name;
        private string _table_uuid;
        /// <summary>
        /// State is an int?, so null (never set) differs from 0, and no list of allowed values
        /// exists here.
        /// </summary>
        private int? _state;
        private string _version;
        /// <summary>
        /// Import_Date, Handle_Date and Commit_Date are independent and nothing orders them; null
        /// means no time is stored for that field.
        /// </summary>
        private DateTime? _import_date;
        private DateTime? _handle_date;
        private DateTime? _commit_date;
        public TableLog()
        { }
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Table_Name
        {
            set { _table_name = value; }
            get { return _table_name; }
        }
        public string Table_UUID
        {
            set { _table_uuid = value; }
            get { return _table_uuid; }
        }
        public int? State
        {
            set { _state = value; }
            get { return _state; }
        }
        public string Version
        {
            set { _version = value; }
            get { return _version; }
        }
        public DateTime? Import_Date
        {
            set { _import_date = value; }
            get { return _import_date; }
        }
        public DateTime? Handle_Date
        {
            set { _handle_date = value; }
            get { return _handle_date; }
        }
        public DateTime? Commit_Date
        {
            set { _commit_date = value; }
            get { return _commit_date; }
        }

    }
}
