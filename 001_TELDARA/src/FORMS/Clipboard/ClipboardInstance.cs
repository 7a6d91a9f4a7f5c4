/*
 * Static entry points that forward to one shared ClipboardClass; Dispose clears that shared field
 * for every caller.
 */
using System;
using System.Windows.Forms;
using TELDARA.FORMS.Clipboard.Interface;

namespace TELDARA.FORMS.Clipboard {
    public class ClipboardInstance : IDisposable {
        public static ClipboardClass clipboard = new ClipboardClass();

        public static void Clear() { clipboard.Clear(); }
        public static T GetCutData<T>() { return clipboard.GetCutData<T>(); }
        public static void SetCutData(object data) { clipboard.SetCutData(data); }

        public void Dispose() { clipboard = null; }
    }
}
