/*
 * Plain holder for fourteen string values of a template record, where each public property passes
 * straight through to one m_ field. Unlike most classes in this namespace it has no [Serializable]
 * attribute, so .NET runtime binary serialization refuses it.
 */
namespace ZENROVIA.Model
{
    public class T_1_Template
    {
        private string m_UUID;
        private string m_Template_Id;
        private string m_Template_Kind_Code;
        private string m_Template_Nm;
        private string m_Issue_Org_Id;
        private string m_Template_Scope;
        private string m_Area_Code;
        /// <summary>
        /// Issue_Date, Begin_Date and End_Date are plain strings that are never parsed or
        /// format-checked here. Callers must agree on one text format, and string order matches
        /// date order only for fixed-width, year-first text.
        /// </summary>
        private string m_Issue_Date;
        private string m_Template_Ver;
        private string m_Template_Desc;
        private string m_Begin_Code;
        private string m_Begin_Date;
        private string m_End_Date;
        private string m_Template_Attr_Code;
        /// <summary>
        /// No property has side effects, and every field starts null, so a value that was never set
        /// reads back as null.
        /// </summary>
        public string UUID { get { return m_UUID; } set { m_UUID = value; } }
        public string Template_Id { get { return m_Template_Id; } set { m_Template_Id = value; } }
        public string Template_Kind_Code { get { return m_Template_Kind_Code; } set { m_Template_Kind_Code = value; } }
        public string Template_Nm { get { return m_Template_Nm; } set { m_Template_Nm = value; } }
        public string Issue_Org_Id { get { return m_Issue_Org_Id; } set { m_Issue_Org_Id = value; } }
        public string Template_Scope { get { return m_Template_Scope; } set { m_Template_Scope = value; } }
        public string Area_Code { get { return m_Area_Code; } set { m_Area_Code = value; } }
        public string Issue_Date { get { return m_Issue_Date; } set { m_Issue_Date = value; } }
        public string Template_Ver { get { return m_Template_Ver; } set { m_Template_Ver = value; } }
        public string Template_Desc { get { return m_Template_Desc; } set { m_Template_Desc = value; } }
        public string Begin_Code { get { return m_Begin_Code; } set { m_Begin_Code = value; } }
        public string Begin_Date { get { return m_Begin_Date; } set { m_Begin_Date = value; } }
        public string End_Date { get { return m_End_Date; } set { m_End_Date = value; } }
        public string Template_Attr_Code { get { return m_Template_Attr_Code; } set { m_Template_Attr_Code = value; } }
    }
}
