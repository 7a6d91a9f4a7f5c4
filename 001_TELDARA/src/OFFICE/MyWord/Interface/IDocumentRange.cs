using System;
using System.Drawing;
using TELDARA.ENUM;

namespace TELDARA.OFFICE.MyWord.Interface
{
    /// <summary>
    /// Word区域
    /// </summary>
    public interface IDocumentRange : IDisposable
    {
        /// <summary>
        /// 文档表
        /// </summary>
        IDocumentTables DocumentTables { get; set; }

        /// <summary>
        /// 文档书签
        /// </summary>
        IDocumentBookMarks DocumentBookMarks {get; set; }

        /// <summary>
        /// 起始索引
        /// </summary>
        int StartIndex { get; set; }

        /// <summary>
        /// 终止索引
        /// </summary>
        int EndIndex { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        object IniRange(int start,int end);

        /// <summary>
        /// 返回文本（以TEXT形式）
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// 选择文本
        /// </summary>
        void Select();

        /// <summary>
        /// 选择区域之间的内容
        /// </summary>
        /// <param name="currentEndIndex"></param>
        /// <param name="nextStartIndex"></param>
        void SelectRangeBetween(int currentEndIndex, int nextStartIndex);

        /// <summary>
        /// 删除选择区域的字符数
        /// </summary>
        /// <param name="characterLength">字符长度</param>
        void DeleteSelectionCharacter(int characterLength);

        /// <summary>
        /// 书签数
        /// </summary>
        int RangeBookMarksCount { get; }

        /// <summary>
        /// 区域字体颜色
        /// </summary>
        Color FontColor { set; }

        /// <summary>
        /// 区域加粗
        /// </summary>
        void Bold();

        /// <summary>
        /// 区域倾斜
        /// </summary>
        void Italic();

        /// <summary>
        /// 区域下划线
        /// </summary>
        void Underline();

        /// <summary>
        /// 为区域设置样式
        /// </summary>
        /// <param name="level">文档样式</param>
        void SetStyle(int level);

        /// <summary>
        /// 为区域设置样式
        /// </summary>
        /// <param name="level">文档样式</param>
        void SetStyle(OfficeEnums.ParagraphLevel level);

        /// <summary>
        /// 设置字体大小
        /// </summary>
        float FontSize { set; }

        /// <summary>
        /// 段落对齐方式
        /// </summary>
        OfficeEnums.ParagraphAlignment Alignment { set; }
    }
}
