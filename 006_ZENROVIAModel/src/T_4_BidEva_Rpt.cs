/*
 * Holds one report-template row as a serializable object. Each property is a plain getter and
 * setter over an underscore-prefixed field of the same name, with no checks or derived values.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// Serializable means formatter-based serialization writes the private fields, so renaming a
    /// field such as _Template_File changes the stored form even though the property keeps its
    /// name.
    /// </summary>
    [Serializable]
    public class T_4_BidEva_Rpt
    {
        private string _UUID;
        private string _BidEva_Rpt_Id;
        private string _Template_Id;
        private string _Proj_Id;
        private string _PackGroup_Id;
        private string _Template_Nm;
        private string _Template_Scope;
        private string _Template_Type;
        /// <summary>
        /// A string only: nothing here decides whether it holds a path, a name or file content, and
        /// nothing checks that such a file exists.
        /// </summary>
        private string _Template_File;
        private string _Rpt_Attr;
        private string _Create_Id;
        /// <summary>
        /// Non-nullable DateTime, so an unset creation time reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _Create_Time;

        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        public string BidEva_Rpt_Id
        {
            get { return _BidEva_Rpt_Id; }
            set { _BidEva_Rpt_Id = value; }
        }

        public string Template_Id
        {
            get { return _Template_Id; }
            set { _Template_Id = value; }
        }

        public string Proj_Id
        {
            get { return _Proj_Id; }
            set { _Proj_Id = value; }
        }

        public string PackGroup_Id
        {
            get { return _PackGroup_Id; }
            set { _PackGroup_Id = value; }
        }

        public string Template_Nm
        {
            get { return _Template_Nm; }
            set { _Template_Nm = value; }
        }

        public string Template_Scope
        {
            get { return _Template_Scope; }
            set { _Template_Scope = value; }
        }

        public string Template_Type
        {
            get { return _Template_Type; }
            set { _Template_Type = value; }
        }

        public string Template_File
        {
            get { return _Template_File; }
            set { _Template_File = value; }
        }

        public string Rpt_Attr
        {
            get { return _Rpt_Attr; }
            set { _Rpt_Attr = value; }
        }

        public string Create_Id
        {
            get { return _Create_Id; }
            set { _Create_Id = value; }
        }

        public DateTime Create_Time
        {
            get { return _Create_Time; }
            set { _Create_Time = value; }
        }
    }
}
