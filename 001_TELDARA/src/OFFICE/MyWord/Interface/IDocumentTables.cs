using System;
using System.Collections.Generic;
using System.Data;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.OFFICE.MyWord.Interface
{
    /// <summary>
    /// Word文档表标签管理类
    /// </summary>
    public interface IDocumentTables : IDisposable
    {
        /// <summary>
        /// 获取数据表事件
        /// </summary>
        event TELDARA.OFFICE.MyWord.Delegate.TableDelegate.GetDataTableHandler GetDataTableEventHandler;

        #region 其他属性

        /// <summary>
        /// 表头定义起始索引数
        /// </summary>
        int NumRows { get; set; }

        /// <summary>
        /// 表格的列数
        /// </summary>
        int NumColumns { get; set; }

        /// <summary>
        /// 文档表格数量
        /// </summary>
        int TableCount { get; }

        #endregion

        #region 基本方法

        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableIndex">表索引</param>
        void Delete(int tableIndex);

        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableID">表格编号</param>
        void Delete(string tableID);

        /// <summary>
        /// 根据指定区域来删除表格
        /// </summary>
        /// <param name="range"></param>
        void Delete(IDocumentRange range);

        /// <summary>
        /// 创建表格
        /// </summary>
        /// <param name="tableID">表格编号</param>
        /// <param name="range">范围</param>
        void CreateTable(string tableID, IDocumentRange range, int numRows, int numColumns);

        /// <summary>
        /// 填表数据填充
        /// </summary>
        /// <param name="rows">表格注入数据集</param>
        void FillTableContent(IList<IDictionaryManager<string, string>> rows);

        /// <summary>
        /// 填充表
        /// </summary>
        /// <param name="data"></param>
        void FillTable(DataTable data, string flag);

        /// <summary>
        /// 创建行
        /// </summary>
        void CreateRow();

        /// <summary>
        /// 创建列
        /// </summary>
        void CreateColumn();

        #endregion
    }

}
