/*
 * Stores ParagraphXmlEntity records through DefaultXmlDocumentForEntity and hands every add and
 * update to the base class under one fixed table name.
 */
using System;
using TELDARA.XML;

namespace TELDARA.OFFICE.MyWord
{
    public class ParagraphXml : DefaultXmlDocumentForEntity
    {
        /// <summary>
        /// 段落XML，默认编辑到根目录下
        /// </summary>
        public ParagraphXml() : base(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ParagraphXml.xml"), "Root") { }

        /// <summary>
        /// Both AddParagraph and UpdateParagraph pass this same name, so changing it redirects adds
        /// and updates together.
        /// </summary>
        private string tableName = "Paragraph";

        /// <summary>
        /// 写入段落
        /// </summary>
        /// <param name="entity"></param>
        public void AddParagraph(ParagraphXmlEntity entity)
        {
            base.Add<ParagraphXmlEntity>(tableName, entity);
        }

        /// <summary>
        /// 更新段落
        /// </summary>
        /// <param name="oldEntity"></param>
        /// <param name="newEntity"></param>
        public void UpdateParagraph(ParagraphXmlEntity oldEntity,ParagraphXmlEntity newEntity)
        {
            base.Update<ParagraphXmlEntity>(tableName, oldEntity, newEntity);
        }
    }
}
