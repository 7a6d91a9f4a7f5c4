/*
 * Edits one bid-evaluation method record by binding three text boxes to a T_3_BidEva_Sche held in
 * the model field and persisting it through Xml_BidEva_Sche. SelectBidEva loads a record by method
 * id into model and fills the boxes. AddBidEva validates the name, removes the stored record for
 * the current model, refreshes that model from the boxes (creating a new one with fresh ids if
 * none is loaded), and adds it again. Because the model keeps its ids, selecting and then adding
 * replaces the stored record instead of duplicating it.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Model;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.BELBELOR.Cls
{
    public class Cls_BidEva_ScheEdit
    {
        TextBox txt_Method_Nm;
        TextBox txt_Method_Attr;
        RichTextBox txt_Calculation_Formula;
        Xml_BidEva_Sche m_Xml_BidEva_Sche;
        T_3_BidEva_Sche model = null;
        public Cls_BidEva_ScheEdit(TextBox txt_Method_Nm, TextBox txt_Method_Attr, RichTextBox txt_Calculation_Formula)
        {
            this.txt_Method_Nm = txt_Method_Nm;
            this.txt_Method_Attr = txt_Method_Attr;
            this.txt_Calculation_Formula = txt_Calculation_Formula;
            if (m_Xml_BidEva_Sche == null)
                m_Xml_BidEva_Sche = new Xml_BidEva_Sche();
        }
        /// <summary>
        /// Signals failure by throwing rather than returning false, after moving focus to the name
        /// box, so callers must catch the exception.
        /// </summary>
        private bool CheckInputInfo()
        {
            if (string.IsNullOrEmpty(txt_Method_Nm.Text.Trim()))
            {
                txt_Method_Nm.Focus();
                throw new Exception("方法名称不能为空.");
            }
            return true;
        }
        private T_3_BidEva_Sche GetBidEva_Sche()
        {
            if (CheckInputInfo())
            {
                if (model == null)
                {
                    model = new T_3_BidEva_Sche();
                    // A GUID with its hyphens removed is 32 hex characters; UUID and Method_Id get
                    // separate GUIDs.
                    model.UUID = Guid.NewGuid().ToString().Replace("-", "");
                    model.Method_Id = Guid.NewGuid().ToString().Replace("-", "");
                    model.Template_Id = string.Empty;
                    model.Proj_Id = ComControlClass.pProjectID;
                    model.PackGroup_Id = ComControlClass.pPackGroup_Id;
                    model.Method_Quota = string.Empty;
                    model.BidEva_Conditions = string.Empty;
                    model.Create_Id = UserInfo.myUser.UID;
                    // Ids and creation fields are set only when the model is first built, so later
                    // edits keep the original creation time and ids.
                    model.Create_Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                // These three fields are refreshed from the boxes on every call, whether the model
                // is new or was loaded.
                model.Method_Nm = txt_Method_Nm.Text;
                model.Method_Attr = txt_Method_Attr.Text;
                model.Calculation_Formula = txt_Calculation_Formula.Text;
            }
            return model;
        }
        public void AddBidEva(out string methodID)
        {
            CheckInputInfo();
            // Deletes by the current model's Method_Id before re-adding, so an edited record
            // replaces the stored one; with no model loaded, nothing is deleted.
            DeleteBidEva();
            model = GetBidEva_Sche();
            m_Xml_BidEva_Sche.AddBidEva(model);
            methodID = model.Method_Id;
        }
        public void SelectBidEva(string methodID)
        {
            // If no record matches, model becomes null and the boxes keep their old text, so the
            // next AddBidEva creates a new record.
            model = m_Xml_BidEva_Sche.SelectBidEva(methodID);
            if (model != null)
            {
                txt_Method_Nm.Text = model.Method_Nm;
                txt_Method_Attr.Text = model.Method_Attr;
                txt_Calculation_Formula.Text = model.Calculation_Formula;
            }
        }
        public void DeleteBidEva()
        {
            if (model != null)
                m_Xml_BidEva_Sche.DeleteBidEva(model.Method_Id);
        }
    }

}
