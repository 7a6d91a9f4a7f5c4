/*
 * Stores one record of seven strings, each behind a property that only sets and returns its field;
 * nothing validates or links them.
 */
using System;

namespace ZENROVIA.Model.New_Model
{
    [Serializable()]
    public class T_4_SupperQua
    {
        private string _uuid;
        private string _supid;
        private string _supnm;
        private string _result;
        private string _reason;
        private string _pro_id;
        private string _qua_file_id;

        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Pro_ID
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        public string SupID
        {
            set { _supid = value; }
            get { return _supid; }
        }
        public string SupNm
        {
            set { _supnm = value; }
            get { return _supnm; }
        }
        /// <summary>
        /// Result and Reason are independent free strings, and no rule ties one to the other.
        /// </summary>
        public string Result
        {
            set { _result = value; }
            get { return _result; }
        }
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }
        /// <summary>
        /// QuaFileID reads and writes _qua_file_id; the two names differ in form, so a text search
        /// for one will not find the other.
        /// </summary>
        public string QuaFileID
        {
            set { _qua_file_id = value; }
            get { return _qua_file_id; }
        }
    }
}
