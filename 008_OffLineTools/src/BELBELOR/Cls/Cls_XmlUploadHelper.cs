/*
 * Builds the XML text sent as upload data: one template record, then the locally stored evaluation
 * scheme for a method ID and that scheme's criteria, all pointed at the uploaded template ID. The
 * method ID is remembered so that Clear can later delete those local records. Clear uses readers
 * created in GetUploadXmlString, which are null until that method runs, so it must be called
 * afterwards.
 */
using ZENROVIA.Model;
using System.Collections.Generic;

namespace Off_Line_Tools.BELBELOR.Cls
{
    public class Cls_XmlUploadHelper
    {
        private Xml_Upload m_Xml_Upload;
        private Xml_Mapping m_Xml_Mapping;
        private Xml_BidEva_Sche m_Xml_BidEva_Sche;
        private Xml_RatingQuota m_Xml_RatingQuota;

        private string methodID = string.Empty;
        public Cls_XmlUploadHelper()
        {
            if (m_Xml_Upload == null)
                m_Xml_Upload = new Xml_Upload();
        }

        /// <summary>
        /// 获取上传数据xml文本
        /// </summary>
        /// <returns></returns>
        public string GetUploadXmlString(T_1_Template item, string methodID)
        {
            ((TELDARA.XML.XmlManagerForDictionary)m_Xml_Upload).Clear();
            // Added after the document is cleared, so each result holds only this template and its
            // records.
            m_Xml_Upload.AddTemplate(item);

            m_Xml_Mapping = new Xml_Mapping();
            m_Xml_BidEva_Sche = new Xml_BidEva_Sche();
            m_Xml_RatingQuota = new Xml_RatingQuota();
            T_3_BidEva_Sche modEva = m_Xml_BidEva_Sche.SelectBidEva(methodID);
            // Criteria are added only when a scheme exists for the method ID.
            if (modEva != null)
            {
                modEva.Template_Id = item.Template_Id;
                m_Xml_Upload.AddBidEva(modEva);

                IList<T_4_Rating_Quota> listRat = m_Xml_RatingQuota.SelectRatingQuota(methodID);
                foreach (T_4_Rating_Quota temRat in listRat)
                {
                    temRat.Template_Id = item.Template_Id;
                    m_Xml_Upload.AddRatingQuota(temRat);
                }
            }

            this.methodID = methodID;

            return m_Xml_Upload.ToString();
        }

        public void Clear()
        {
            m_Xml_BidEva_Sche.DeleteBidEva(this.methodID);
            m_Xml_RatingQuota.DeleteRatingQuota(this.methodID);

            this.methodID = string.Empty;
        }

    }

}
