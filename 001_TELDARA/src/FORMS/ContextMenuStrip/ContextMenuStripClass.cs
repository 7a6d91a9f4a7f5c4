/*
 * Base class for context menus. A subclass builds the WinForms ContextMenuStrip, and this class
 * forwards each item click as an ItemClicked event that carries the clicked item's text. The base
 * constructor calls IniContextMenuStrip before any subclass constructor body runs, so the subclass
 * must assign the menu inside that method.
 */
using System;
using System.Windows.Forms;

using TELDARA.ARGS;
using TELDARA.FORMS.ContextMenuStrip.Interface;

namespace TELDARA.FORMS.ContextMenuStrip
{
    public abstract class ContextMenuStripClass : IContextMenuStrip
    {
        public ContextMenuStripClass()
        {
            IniContextMenuStrip();
            // The click handler is attached only here, so a menu assigned later through Menu is
            // never wired to ItemClicked.
            if (menu != null)
                menu.ItemClicked += new ToolStripItemClickedEventHandler(cms_ItemClicked);
        }

        public abstract void IniContextMenuStrip();

        public abstract void ItemRight(params object[] value);

        private void cms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            OnItemClicked(sender, new TArgs<string>(e.ClickedItem.Text));
        }

        protected virtual void OnItemClicked(object sender, TArgs<string> e)
        {
            if (itemClicked != null)
                itemClicked(sender, e);
        }

        private System.Windows.Forms.ContextMenuStrip menu = null;
        public System.Windows.Forms.ContextMenuStrip Menu
        {
            get { return menu; }
            set { menu = value; }
        }

        private EventHandler<TArgs<string>> itemClicked;
        public event EventHandler<TArgs<string>> ItemClicked { add { itemClicked += value; } remove { itemClicked -= value; } }
    }
}
