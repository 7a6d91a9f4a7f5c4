/*
 * Mutable struct that bundles a document path, a handle, a rectangle and an IDocument; copies
 * share the same IDocument reference.
 */
using System.Drawing;
using TELDARA.OFFICE.MyWord.Interface;

namespace TELDARA.OFFICE.MyWord
{
    public struct DocumentPackage
    {
        public string filePath;
        public int Handler;
        public Rectangle Rec;
        public IDocument Document;
    }
}
