/*
 * Dialog form whose controls all come from InitializeComponent; nothing else is added.
 */
using System.Windows.Forms;

namespace Off_Line_Tools.BELBELOR.Frm
{
    public partial class FrmInputTemplate : Form
    {
        public FrmInputTemplate()
        {
            InitializeComponent();
        }
    }
}
