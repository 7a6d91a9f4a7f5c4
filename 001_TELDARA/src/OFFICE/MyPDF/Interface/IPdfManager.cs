using System;
using TELDARA.ENUM;

namespace TELDARA.OFFICE.MyPDF.Interface
{
    /// <summary>
    /// PDF writing contract; the order of use is Create, then Write, then Close.
    /// </summary>
    public interface IPdfManager : IDisposable
    {
        /// <summary>
        /// 创建
        /// </summary>
        void Create(string path);

        /// <summary>
        /// 打开
        /// </summary>
        void Open();

        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="text"></param>
        /// <param name="size"></param>
        /// <param name="alignment"></param>
        void Write(string text, float size, EnumList.Alignment alignment);
    }
}
