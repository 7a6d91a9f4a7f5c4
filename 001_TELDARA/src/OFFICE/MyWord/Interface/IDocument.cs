using System;
using System.Windows.Forms;

namespace TELDARA.OFFICE.MyWord.Interface
{
    /// <summary>
    /// Word文档主类
    /// </summary>
    public interface IDocument : IDisposable
    {
        /// <summary>
        /// 文档段落
        /// </summary>
        IDocumentParagraphs DocumentParagraphs { get; set; }

        /// <summary>
        /// 文档书签
        /// </summary>
        IDocumentBookMarks DocumentBookMarks { get; set; }

        /// <summary>
        /// 文档表
        /// </summary>
        IDocumentTables DocumentTables { get; set; }

        /// <summary>
        /// 文档区域
        /// </summary>
        IDocumentRange DocumentRange { get; set; }

        /// <summary>
        /// 当前文档的路径
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// 设置选择区域。相当于光标位置
        /// </summary>
        IDocumentRange SelectionRange { get; }
     
        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

        /// <summary>
        /// 保存
        /// </summary>
        void Save(string savePath);

        /// <summary>
        /// 另存为
        /// </summary>
        void SaveAs(string savePath);

        /// <summary>
        /// 另存为Html格式
        /// </summary>
        /// <param name="savePath"></param>
        void SaveAsHtml(string savePath);

        /// <summary>
        /// 保存并关闭
        /// </summary>
        void SaveClose(string savePath);

        #region 光标操作

        #region 设置向上or向下移动;设置跳转位置

        /// <summary>
        /// 跳到第一行
        /// </summary>
        void GotoFirstLine();

        /// <summary>
        /// 跳到最后行
        /// </summary>
        void GotoLastLine();

        /// <summary>
        /// 光标向下移动
        /// </summary>
        void MoveDown();

        /// <summary>
        /// 光标向下移动
        /// </summary>
        void MoveDown(int lineNum);

        /// <summary>
        /// 将光标向上移动
        /// </summary>
        /// <param name="lineNum">行数</param>
        void MoveUp(int lineNum);

        /// <summary>
        /// 前往绝对的某一行
        /// </summary>
        /// <param name="lineNum">行数</param>
        void GotoAbsolutLine(int lineNum);

        /// <summary>
        /// 跳转当前位置到相对行数位置
        /// </summary>
        /// <param name="lineNum">行数。大于0为向下移动,小于0为向上移动</param>
        void GotoOppositeLine(int lineNum);

        #endregion

        /// <summary>
        /// 查找文档内容并替换长度大于255字符
        /// </summary>
        /// <param name="findText">要查找的文本</param>
        /// <param name="replaceText">要替换的文本</param>
        void FindAndReplaceLong(string findText, string replaceText);

        /// <summary>
        /// 查找文档内容并替换长度小于等于255字符
        /// </summary>
        /// <param name="findText">要查找的文本</param>
        /// <param name="replaceText">要替换的文本</param>
        void FindAndReplace(string findText, string replaceText);

        /// <summary>
        /// 粘贴
        /// </summary>
        void Paste();

        /// <summary>
        /// 复制
        /// </summary>
        void Copy();

        /// <summary>
        /// 全选并复制
        /// </summary>
        void CopyAll();

        /// <summary>
        /// 全选
        /// </summary>
        void SelectAll();

        #endregion

        /// <summary>
        /// 锁定文档
        /// </summary>
        void LockDocument(string password);

        /// <summary>
        /// 解锁文档
        /// </summary>
        void UnLockDocument(string password);

        /// <summary>
        /// 判断当前文档是否处于锁定状态
        /// </summary>
        bool IsLock { get; }

        /// <summary>
        /// 返回word文档内容
        /// </summary>
        string ContentText { get; set; }

        /// <summary>
        /// 激活
        /// </summary>
        void Activate();

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="saveFileName"></param>
        void Print(string saveFileName);

        /// <summary>
        /// 打印预览
        /// </summary>
        void PrintPreview();

        /// <summary>
        /// 回车
        /// </summary>
        void Enter();
    }
}
