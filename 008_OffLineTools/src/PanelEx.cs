using System.ComponentModel;
using System.Windows.Forms;

namespace Off_Line_Tools
{
    /// <summary>
    /// Panel that the designer code creates within the form's component container.
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx(IContainer container)
        {
            container.Add(this);
        }
    }
}
