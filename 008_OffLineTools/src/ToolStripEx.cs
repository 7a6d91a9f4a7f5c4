using System.ComponentModel;
using System.Windows.Forms;

namespace Off_Line_Tools
{
    /// <summary>
    /// ToolStrip that the designer code creates within the form's component container.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        public ToolStripEx(IContainer container)
        {
            container.Add(this);
        }
    }
}
