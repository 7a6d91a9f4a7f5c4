/*
 * Reads paragraph texts by name from ParagraphXml.xml in the application's base directory, using
 * the entity-based XML store that its base class provides.
 */
using TELDARA.XML;
using System;
using System.Collections.Generic;
using System.IO;
using TELDARA.COLLECTIONS.KeyValue;

namespace Off_Line_Tools.BELBELOR.Cls
{
    public class Xml_Paragraph : DefaultXmlDocumentForEntity
    {
        static string outputPath = AppDomain.CurrentDomain.BaseDirectory;
        string tableName = "Paragraph";
        public Xml_Paragraph()
            : base(Path.Combine(outputPath, "ParagraphXml.xml"), "Root")
        {
            
        }

        /// <summary>
        /// 根据名称获取其所对应的段落的文本
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string SelectParagraphContent(string name)
        {
            IList<TELDARA.OFFICE.MyWord.ParagraphXmlEntity> temp = base.SelectAll<TELDARA.OFFICE.MyWord.ParagraphXmlEntity>(tableName);
            TELDARA.OFFICE.MyWord.ParagraphXmlEntity entity = new TELDARA.OFFICE.MyWord.ParagraphXmlEntity();
            entity.Name = name;
            // Matches on Name and returns the first match's Remark; no match gives an empty
            // string.
            IList<TELDARA.OFFICE.MyWord.ParagraphXmlEntity> result = base.SelectByCondition<TELDARA.OFFICE.MyWord.ParagraphXmlEntity>(tableName, entity);

            if (result != null && result.Count > 0)
                return result[0].Remark;
            else
                return string.Empty;
        }
    }
}
