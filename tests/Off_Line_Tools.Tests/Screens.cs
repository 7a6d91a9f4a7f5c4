using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using PlatformService;
using TELDARA.ARGS;
using TELDARA.FORMS.ContextMenuStrip;
using Xunit;
using ZENROVIA.CommClass;

namespace Off_Line_Tools.Tests
{
    // What the screen tests share: a screen's private fields and handlers, its controls and tree menu, SQL on a
    // local database file, and the platform stand-in.
    static class Screens
    {
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        internal static IEnumerable<T> All<T>(Control c) where T : Control
        {
            foreach (Control x in c.Controls)
            {
                if (x is T) yield return (T)x;
                foreach (T y in All<T>(x)) yield return y;
            }
        }

        // A right click on the node of the screen's tree, then the entry of its menu (the field menu names; the
        // BELBELOR screens' m_TemplateMenu unless named), which must be offered.
        internal static void Menu(UserControl ctrl, TreeNode node, string item, string menu = "m_TemplateMenu")
        {
            Call(ctrl, "tvDir_NodeMouseClick", node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            Assert.True(Offered(ctrl, item, menu), item);
            Call(ctrl, menu + "_ItemClicked", null, new TArgs<string>(item));
        }

        internal static bool Offered(UserControl ctrl, string item, string menu = "m_TemplateMenu")
        {
            return Field<ContextMenuStripClass>(ctrl, menu).Menu.Items.Cast<ToolStripItem>().First(i => i.Text == item).Available;
        }

        internal static void RunSql(string db, string sql)
        {
            using (SqliteConnection c = new SqliteConnection("Data Source=" + db))
            {
                c.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        internal static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // The platform stand-in on a free port, with the program pointed at it.
        internal static PlatformServer Platform(string folder)
        {
            int port = FreePort();
            SysConfig.GetWebServise1 = "http://127.0.0.1:" + port + "/";
            return new PlatformServer(port, folder);
        }
    }
}
