/*
 * Runs a full data download on user request and reports its progress. After the user confirms a
 * warning, it discards any previous run, fetches a data string from JavaWebService and passes it
 * to a download object from DownloadFactory. It then runs that object's SaveOnlineTable on a
 * background thread. The object's per-table and message events are handled by methods that marshal
 * to the UI thread with Invoke, moving the progress bar and appending lines to the list box.
 * DownloadEndHandler is raised with false before a run starts and with true when the worker ends.
 * The button stays disabled from the start of a run until the worker finishes or setup throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using TELDARA.LOG;
using TELDARA.ARGS;
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using ZENROVIA.CommClass;

using Off_Line_Tools.PubControl.Download;

namespace Off_Line_Tools.JALLAVEL.Ctrl.BidOpenOnline
{
    public partial class Ctrl_DownloadOnline : UserControl
    {
        public Ctrl_DownloadOnline()
        {
            InitializeComponent();

            methodName = GetAppName();
        }

        #region 事件
        /// <summary>
        /// Raised with null as sender, with false from the UI thread and with true from the worker
        /// thread, so subscribers that touch controls must marshal to the UI thread themselves.
        /// </summary>
        public event EventHandler<TArgs<bool>> DownloadEndHandler;
        #endregion

        #region 内部变量
        /// <summary>
        /// The download object and its worker thread persist across clicks so that Clear can
        /// dispose the object and abort the thread before the next run.
        /// </summary>
        private DownloadData downloadData = null;
        private Thread t = null;
        private TELDARA.SERIALIZATION.UserTokenSerializationDES us = null;
        private PubControl.OperateBySFtp sftp = null;
        
        private string methodName = string.Empty;
        #endregion



        #region 获取数据
        //获取本单位项目的数据
        private void btn_Data_Click(object sender, EventArgs e)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("此操作会初始化所有数据，会使现有数据归0，请谨慎操作，是否继续？\r\n---如果您初次操作，请选择 - 是",
                    "同步数据", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    ZENROVIA.CommClass.WaitForm.Show(this, false);
                    

                    // Clear must come before the new download object is assigned, or the previous
                    // object and its still-running worker would be orphaned rather than disposed
                    // and aborted.
                    Clear();

                    if (DownloadEndHandler != null) DownloadEndHandler(null, new TArgs<bool>(false));

                    //获取数据源
                    string str = JavaWebService.GetData();

                    downloadData = DownloadFactory.CreateDownloadClass("MysqlOnline");
                    downloadData.LoadData(str);
                    // Both handlers are attached before the worker starts, so every event raised
                    // during SaveOnlineTable reaches them.
                    downloadData.InsertingHandler += new EventHandler<TArgs<string, int>>(downloadData_InsertingHandler);
                    downloadData.DownloadHandler += new EventHandler<TArgs<string>>(downloadData_DownloadHandler);

                   

                    pb.Value = 0;
                    lbMsg.Items.Clear();
                    // The bar advances by one per InsertingHandler event, so its maximum is the
                    // number of tables the loaded data reports.
                    pb.Maximum = downloadData.LoadTableCount;
                    lbMsg.Items.Add(string.Format("开始下载开标数据,共{0}张表.", downloadData.LoadTableCount));
                    btn_Data.Enabled = false;
                    // The worker is started last, after the UI reset, so early progress events
                    // find an empty list and a zeroed bar.
                    t = new Thread(Work); t.Start();
                }
            }
            catch(Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                // The original exception text goes only to the debug log; the user is shown a
                // fixed network message.
                ZENROVIA.CommClass.WaitForm.Close();
                btn_Data.Enabled = true;
                System.Windows.Forms.MessageBox.Show("同步数据出错！请检查网络！", "同步数据",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        void downloadData_DownloadHandler(object sender, TArgs<string> e)
        {
            try
            {
                // The sleep runs on the thread that raised the event. The blocking Invoke then
                // adds the line on the UI thread, and any failure, such as a disposed control, is
                // swallowed.
                System.Threading.Thread.Sleep(100);
                this.Invoke(new ThreadStart(() =>
                {
                    lbMsg.Items.Add(string.Format("{0}", e.Arg1));
                }));
            }
            catch { }
        }



        void Work()
        {
            try
            {
                // Blocks this worker thread while the download object raises its table and message
                // events.
                downloadData.SaveOnlineTable(null);

                if (DownloadEndHandler != null) DownloadEndHandler(null, new TArgs<bool>(true));

                this.Invoke(new ThreadStart(() =>
                {
                    lbMsg.Items.Add("数据下载完成！");
                    btn_Data.Enabled = true;
                }));

                // Invoke is synchronous, so the completion line is already shown and the button
                // re-enabled when the wait form closes.
                ZENROVIA.CommClass.WaitForm.Close();
               
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(ex.Message);
                
                // The failure path still reports true, exactly like success; only the list box
                // message tells the two apart.
                if (DownloadEndHandler != null) DownloadEndHandler(null, new TArgs<bool>(true));

                this.Invoke(new ThreadStart(() =>
                {
                    lbMsg.Items.Add("获取开标数据失败，请重新同步！");
                    btn_Data.Enabled = true;
                }));

                ZENROVIA.CommClass.WaitForm.Close();
            }
        }

        void downloadData_InsertingHandler(object sender, TArgs<string, int> e)
        {
            try
            {
                System.Threading.Thread.Sleep(100);
                this.Invoke(new ThreadStart(() =>
                {
                    string tableName = string.Empty;
                    // Maps the reported name to a display name; an empty result means no mapping
                    // exists.
                    tableName = GetEntityTableName(e.Arg1);

                    pb.Value = pb.Value + 1;

                    // With no mapping the raw name from the event is shown, e.g. table "abc" with
                    // 10 rows is listed under "abc" with count 10.
                    if (tableName.Equals(string.Empty)) lbMsg.Items.Add
                        (string.Format("正在获取[{0}]数据,共{1}条.", e.Arg1, e.Arg2));
                    else
                        lbMsg.Items.Add
                        (string.Format("正在获取[{0}]数据,共{1}条.", tableName, e.Arg2));
                }));
            }
            catch { }
        }
        #endregion



        #region 通用
        /// <summary>
        /// Appends one digit from 1 to 6 chosen by the current user's software type, and any other
        /// type also gets 1; for example 政府采购 yields "gs5g02".
        /// </summary>
        private string GetAppName()
        {
            string methodName = "gs5g0";

            switch (UserInfo.myUser.softName)
            {
                case SoftName.建设工程: methodName = string.Format("{0}{1}", methodName, "1"); break;
                case SoftName.政府采购: methodName = string.Format("{0}{1}", methodName, "2"); break;
                case SoftName.医药采购: methodName = string.Format("{0}{1}", methodName, "3"); break;
                case SoftName.药品议价: methodName = string.Format("{0}{1}", methodName, "4"); break;
                case SoftName.大型设备采购: methodName = string.Format("{0}{1}", methodName, "5"); break;
                case SoftName.医药耗材采购: methodName = string.Format("{0}{1}", methodName, "6"); break;
                default: methodName = string.Format("{0}{1}", methodName, "1"); break;
            }

            return methodName;
        }

        private void Clear()
        {
            if (downloadData != null)
            {
                // Only the per-table handler is detached here before the object is disposed and
                // the reference cleared.
                downloadData.InsertingHandler -= new EventHandler<TArgs<string, int>>(downloadData_InsertingHandler);
                downloadData.Dispose();
                downloadData = null;
            }

            if (t != null)
            {
                // Aborts a worker that may still be running from a previous click.
                t.Abort();
                t = null;
            }
        }

        private string GetEntityTableName(string _dbName)
        {
            string str = string.Empty;
            TELDARA.COLLECTIONS.KeyValue.Interface.IDictionaryManager<string, string> dicTable
                = new TELDARA.COLLECTIONS.KeyValue.SortedListManager<string, string>();

            dicTable = DownloadTable.GetEntityTableNameList();

            foreach (KeyValuePair<string, string> item in dicTable.Dictionary)
            {
                // Names are compared case-insensitively and the first match ends the search; if
                // nothing matches, the empty string is returned.
                if (_dbName.ToLower().Equals(item.Key.ToLower()))
                {
                    str = item.Value;
                    break;
                }
            }

            return str;
        }
        #endregion
    }
}
