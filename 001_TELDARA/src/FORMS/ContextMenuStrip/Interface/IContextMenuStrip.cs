/*
 * Contract that wraps a WinForms ContextMenuStrip, set up through IniContextMenuStrip, and reports
 * item clicks as TArgs<string>.
 */
using System;
using System.Windows.Forms;
using TELDARA.ARGS;

namespace TELDARA.FORMS.ContextMenuStrip.Interface
{
    public interface IContextMenuStrip
    {
        void IniContextMenuStrip();

        void ItemRight(params object[] value);

        System.Windows.Forms.ContextMenuStrip Menu { get; set; }

        event EventHandler<TArgs<string>> ItemClicked;
    }
}
