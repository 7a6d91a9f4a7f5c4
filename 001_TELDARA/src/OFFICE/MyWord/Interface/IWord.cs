/*
 * Declares a disposable contract for an office document host that keeps one document per
 * OfficeType, with path, load, resize, clear, visibility and quit operations.
 */
using System;
using System.Drawing;
using static TELDARA.ENUM.OfficeEnums;

namespace TELDARA.OFFICE.MyWord.Interface
{
    public interface IWord : IDisposable
    {
        string FilePath(OfficeType type);
        IDocument this[OfficeType type] { get; }
        void ClearDocument(OfficeType type);
        bool IsOpen { get; }
        bool IsVisible { get; set; }
        void Quit();
        void SaveQuit();
        /// <summary>
        /// This overload takes a parent window handle and a rectangle, which Resize later replaces
        /// for the same type.
        /// </summary>
        void LoadDocument(string docFilePath, int parentHandle, Rectangle rec, OfficeType type);
        void LoadDocument(string docFilePath, OfficeType type);
        void Resize(Rectangle m_Rectangle, OfficeType type);
    }
}
