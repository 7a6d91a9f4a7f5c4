using System;
using System.Collections.Generic;
using System.Xml;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.XML.Interface
{
    /// <summary>
    /// Base contract for one XML file, shared by both managers below. Each manager treats the file
    /// as a set of tables addressed by tableName. IXmlManagerForDictionary exchanges each record as
    /// a string-to-string dictionary and selects records either by matching values or by matching
    /// attributes. IXmlManagerForEntity exchanges records as class instances. Its Select methods
    /// also need a public parameterless constructor, the new() constraint, so that results can be
    /// built from nodes. Create makes a new file with the given root name. LoadXml reads a document
    /// from a string instead of a file. Refresh reloads the document, and Clear removes all its
    /// nodes.
    /// </summary>
    public interface IXml
    {
        /// <summary>
        /// XML文件的路径+文件名称
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// 创建xml文件
        /// </summary>
        /// <param name="filePath">xml文件的路径+文件名称</param>
        /// <param name="rootName">xml文档根节点名称</param>
        void Create(string filePath, string rootName);

        /// <summary>
        /// 加载Xml文档
        /// </summary>
        /// <param name="xmlData">xml字符串数据</param>
        void LoadXml(string xmlData);

        /// <summary>
        /// 获取XML文档的根节点
        /// </summary>
        XmlNode Root { get; }

        /// <summary>
        /// 获取文件内的xml字符串内容
        /// </summary>
        string InnerXmlString { get; }

        /// <summary>
        /// 获取子节点名称
        /// </summary>
        /// <returns>节点名称</returns>
        string[] GetChildNodesName();

        /// <summary>
        /// 清除所有节点
        /// </summary>
        void Clear();

        /// <summary>
        /// 重载文档
        /// </summary>
        void Refresh();
    }

    /// <summary>
    /// 字典形式的XML文件管理
    /// </summary>
    public interface IXmlManagerForDictionary : IXml, IDisposable
    {
        #region 增加方法

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="values">类集</param>
        void Add(string tableName, IList<IDictionaryManager<string, string>> values);

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="value">实体类代理</param>
        void Add(string tableName, IDictionaryManager<string, string> value);

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="value">实体类代理</param>
        /// <param name="attrValue">属性类代理</param>
        void Add(string tableName, IDictionaryManager<string, string> value, IDictionaryManager<string, string> attrValue);

        #endregion


        #region 删除方法

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="value">实体类代理</param>
        void Remove(string tableName, IDictionaryManager<string, string> value);

        /// <summary>
        /// 删除属性节点
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="attrValue">属性类代理</param>
        void RemoveAttr(string tableName, IDictionaryManager<string, string> attrValue);

        #endregion


        #region 更新方法

        /// <summary>
        /// 更新新的节点
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="oldValue">旧的类</param>
        /// <param name="newValue">新的类</param>
        void Update(string tableName, IDictionaryManager<string, string> oldValue, IDictionaryManager<string, string> newValue);

        #endregion


        #region 查找方法

        /// <summary>
        /// 查找所有节点数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>类实体</returns>
        IList<IDictionaryManager<string, string>> SelectAll(string tableName);

        /// <summary>
        /// 查找节点数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="value">实体类代理</param>
        /// <returns>实体类集</returns>
        IList<IDictionaryManager<string, string>> SelectByCondition(string tableName, IDictionaryManager<string, string> value);

        /// <summary>
        /// 查找节点数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="attrValue">属性类代理</param>
        /// <returns>实体类集</returns>
        IList<IDictionaryManager<string, string>> SelectByAttr(string tableName, IDictionaryManager<string, string> attrValue);

        #endregion

        /// <summary>
        /// 释放内存资源
        /// </summary>
        void MyDispose();
    }

    /// <summary>
    /// 实体类形式的XML文件管理
    /// </summary>
    public interface IXmlManagerForEntity : IXml, IDisposable
    {
        #region 增加方法

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="entity">实体</param>
        void Add<T>(string tableName, T entity) where T : class;

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="entitys">实体类集</param>
        void Add<T>(string tableName, IList<T> entitys) where T : class;

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <typeparam name="T">泛型是实体属性类</typeparam>
        /// <typeparam name="K">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="tableAttr">属性实体</param>
        /// <param name="entity">实体</param>
        void Add<T, K>(string tableName, T tableAttr, K entity) where T : class where K : class;

        /// <summary>
        /// 新增新的节点
        /// </summary>
        /// <typeparam name="T">泛型是实体属性类</typeparam>
        /// <typeparam name="K">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="tableAttr">属性实体</param>
        /// <param name="entitys">实体类集</param>
        void Add<T, K>(string tableName, T tableAttr, IList<K> entitys) where T : class where K : class;

        #endregion


        #region 删除方法

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="entity">实体</param>
        void Remove<T>(string tableName, T entity) where T : class;

        /// <summary>
        /// 删除属性节点
        /// </summary>
        /// <typeparam name="T">泛型是实体属性类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="tableAttr">属性实体</param>
        void RemoveAttr<T>(string tableName, T tableAttr) where T : class;

        #endregion


        #region 更新方法

        /// <summary>
        /// 更新新的节点
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="oldEntity">旧的实体</param>
        /// <param name="newEntity">新的实体</param>
        void Update<T>(string tableName, T oldEntity, T newEntity) where T : class;

        #endregion


        #region 查找方法

        /// <summary>
        /// 查找所有节点数据
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <returns>实体类集</returns>
        IList<T> SelectAll<T>(string tableName) where T : class, new();

        /// <summary>
        /// 查找节点数据
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="entity">实体</param>
        /// <returns>实体类集</returns>
        IList<T> SelectByCondition<T>(string tableName, T entity) where T : class, new();

        /// <summary>
        /// 查找节点数据
        /// </summary>
        /// <typeparam name="T">泛型是实体类</typeparam>
        /// <typeparam name="K">泛型是实体类</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="tableAttr">属性实体</param>
        /// <returns>实体类集</returns>
        IList<T> SelectByAttr<T, K>(string tableName, K tableAttr) where T : class, new() where K : class;

        #endregion
    }
}
