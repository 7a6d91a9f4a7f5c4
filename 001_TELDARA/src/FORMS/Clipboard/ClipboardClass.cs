/*
 * Reads and writes the Windows Forms clipboard; GetCutData picks a clipboard format from the
 * lower-cased name of T and returns the stored object cast to T, or default(T) when T is not
 * mapped or no data in that format is present.
 */
using System;
using System.Windows.Forms;
using TELDARA.FORMS.Clipboard.Interface;

namespace TELDARA.FORMS.Clipboard {
    public class ClipboardClass : IClipboard  {
        /// <summary>
        /// 清空剪贴板
        /// </summary>
        public void Clear() {
            System.Windows.Forms.Clipboard.Clear();
        }

        /// <summary>
        /// 获取剪贴板数据
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <returns>数据</returns>
        public T GetCutData<T>() {
            string findType = String.Empty;
            Type type = typeof(T);
            // Example: GetCutData<string>() reads Unicode text and GetCutData<Bitmap>() reads
            // bitmap data; an unmapped T returns default(T) without touching the clipboard.
            switch (type.Name.ToLower()) {
                case "string": findType = DataFormats.UnicodeText; break;
                case "image": findType = DataFormats.Bitmap; break;
                case "bitmap": findType = DataFormats.Bitmap; break;
                case "html": findType = DataFormats.Bitmap; break;
            }
            if (!String.IsNullOrEmpty(findType)) {
                IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(findType)) {
                    // The cast throws if the stored object is not a T.
                    return (T)iData.GetData(findType);
                }
            }
            return default(T);
        }

        /// <summary>
        /// 设置剪贴板数据
        /// </summary>
        /// <param name="data">数据</param>
        public void SetCutData(object data) {
            System.Windows.Forms.Clipboard.SetDataObject(data);
        }
    }
}
