/*
 * Stores bid directory records as rows of the BidDir table in BidDir.xml through
 * DefaultXmlDocument, by default in the application's base directory. Each BidDir model is
 * flattened into a sorted key/value row on add and rebuilt from the same keys on read. Updates and
 * deletes pass key/value rows that select the records. UpdateChildUrls walks a TreeView subtree to
 * rewrite the stored paths.
 */
using TELDARA.COLLECTIONS.KeyValue.Interface;
using TELDARA.COLLECTIONS.KeyValue;
using TELDARA.XML;
using System;
using System.Collections.Generic;
using System.IO;

namespace Off_Line_Tools.BELBELOR.Cls
{
    public class XmlBidDir : DefaultXmlDocument
    {
        /// <summary>
        /// 投标文件根目录输出路径
        /// </summary>
        private static string outputPath = AppDomain.CurrentDomain.BaseDirectory;
        private string tableName = "BidDir";


        public XmlBidDir()
            : this(outputPath)
        {

        }
        /// <summary>
        /// 投标文件目录
        /// </summary>
        /// <param name="outputPath"></param>
        public XmlBidDir(string outputPath) : base(Path.Combine(outputPath,"BidDir.xml"), "TABLELIST")
        {
        }

        public void AddBidDir(BidDir model)
        {
            // Some keys differ from the property names (ID as Dir_ID, ParentID as Parent_Dir_ID,
            // Remark as Dir_Remark); ConvertList reads the same keys, so both must change
            // together.
            IDictionaryManager<string, string> value = new SortedListManager<string, string>();
            value["UUID"] = model.UUID;
            value["Dir_ID"] = model.ID;
            value["Parent_Dir_ID"] = model.ParentID;
            value["If_Word"] = model.If_Word;
            value["Dir_Attr"] = model.Dir_Attr;
            value["Node_Attr"] = model.Node_Attr;
            value["Dir_Url"] = model.Dir_Url;
            value["Dir_Remark"] = model.Remark;
            value["If_Bidtender_file"] = model.If_Bidtender_file;
            base.Add(tableName, value);
        }


        public void DeleteBidDir(IDictionaryManager<string, string> value)
        {
            base.Remove(tableName, value);
        }

        public void UpdateBidDir(IDictionaryManager<string, string> oldValue,IDictionaryManager<string, string> newValue)
        {
            base.Update(tableName, oldValue, newValue);
        }

        /// <summary>
        /// 更新子节点路径: every record below the node takes its node's tree path as Dir_Url,
        /// after the node itself was renamed.
        /// </summary>
        public void UpdateChildUrls(System.Windows.Forms.TreeNode pNode)
        {
            // Visits every descendant depth-first. Nodes whose Tag is not a BidDir are skipped,
            // but their children are still visited. FullPath joins node texts with the TreeView's
            // PathSeparator and throws InvalidOperationException for a node that is not in a
            // TreeView.
            foreach (System.Windows.Forms.TreeNode node in pNode.Nodes)
            {
                BidDir model = node.Tag as BidDir;
                if (model != null)
                {
                    model.Dir_Url = node.FullPath;
                    // Matches the row by UUID and changes only Dir_Url; the tag model was updated
                    // first, so the tree and the file hold the same path.
                    IDictionaryManager<string, string> param1 = new SortedListManager<string, string>();
                    param1["UUID"] = model.UUID;
                    IDictionaryManager<string, string> param2 = new SortedListManager<string, string>();
                    param2["Dir_Url"] = node.FullPath;
                    UpdateBidDir(param1, param2);
                }
                UpdateChildUrls(node);
            }
        }
        
        public IList<BidDir> SelectBidDirList()
        {
            IList<IDictionaryManager<string, string>> list = base.SelectAll(tableName);
            return ConvertList(list);
        }

        public IList<BidDir> SelectBidDirListByConditions(IDictionaryManager<string, string> value)
        {
            IList<IDictionaryManager<string, string>> list = base.SelectByCondition(tableName, value);
            return ConvertList(list);
        }

        private IList<BidDir> ConvertList(IList<IDictionaryManager<string, string>> list)
        {
            IList<BidDir> tmpList = new List<BidDir>();
            foreach (IDictionaryManager<string, string> tmp in list)
            {
                BidDir model = new BidDir();
                // Reads each key by the name AddBidDir wrote it under.
                model.UUID = tmp["UUID"];
                model.ID=tmp["Dir_ID"];
                model.ParentID=tmp["Parent_Dir_ID"];
                model.If_Word = tmp["If_Word"];
                model.Dir_Attr =tmp["Dir_Attr"];
                model.Node_Attr=tmp["Node_Attr"];
                model.Dir_Url = tmp["Dir_Url"];
                model.Remark =tmp["Dir_Remark"];
                model.If_Bidtender_file = tmp["If_Bidtender_file"];
                tmpList.Add(model);
            }
            return tmpList;
        }


    }
}
