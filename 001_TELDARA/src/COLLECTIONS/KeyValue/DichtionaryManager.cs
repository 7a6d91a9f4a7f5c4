/*
 * Wraps a SortedList in a manager that exposes add, remove, lookup and count through two
 * interfaces, so entries stay ordered by key. The indexer setter inserts or overwrites, while Add
 * rejects a key already present. Dic derives from it without adding any behaviour.
 */
using System.Collections.Generic;
using System.Collections;
using TELDARA.COLLECTIONS.KeyValue.Interface;

namespace TELDARA.COLLECTIONS.KeyValue
{
    /// <summary>
    /// 类名：SortedListManager
    /// 功能：该项目用于对字典表的增删改查实现
    /// </summary>
    public class SortedListManager<TKey, TValue> : IDic<TKey, TValue>, IDictionaryManager<TKey,TValue>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public SortedListManager()
        {
            // The field has no initializer, so this check always passes and each instance gets its
            // own empty list here.
            if (m_SortedList == null)
                m_SortedList = new SortedList<TKey, TValue>();
        }

        /// <summary>
        /// 集合
        /// </summary>
        SortedList<TKey, TValue> m_SortedList;

        #region 清空数据
        /// <summary>
        /// 清空数据
        /// </summary>
        public void Clear()
        {
            m_SortedList.Clear();
        }
        #endregion

        #region 增加数据
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public void Add(TKey key, TValue value)
        {
            // SortedList.Add throws ArgumentException on a duplicate key; use the indexer to
            // overwrite instead.
            m_SortedList.Add(key, value);
        }
        #endregion

        #region 移除数据
        /// <summary>
        /// 移除数据
        /// </summary>
        /// <param name="key">键</param>
        public void Remove(TKey key)
        {
            // A missing key is ignored, because SortedList.Remove's bool result is dropped.
            m_SortedList.Remove(key);
        }
        #endregion

        #region 是否存在该键的数据
        /// <summary>
        /// 是否存在该键的数据
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>是或否</returns>
        public bool ContainsKey(TKey key)
        {
            return m_SortedList.ContainsKey(key);
        }
        #endregion

        #region 是否存在该值的数据
        /// <summary>
        /// 是否存在该值的数据
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>是或否</returns>
        public bool ContainsValue(TValue value)
        {
            // SortedList checks values one by one, so this takes longer as the list grows, unlike
            // ContainsKey.
            return m_SortedList.ContainsValue(value);
        }
        #endregion

        #region 运算
        /// <summary>
        /// 字典运算
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>返回该键的值</returns>
        public TValue this[TKey key]
        {
            get
            {
                // A missing key throws KeyNotFoundException; call ContainsKey first when absence
                // is possible.
                return m_SortedList[key];
            }
            set
            {
                // Upsert: {"a":1} with ["a"]=2 becomes {"a":2}, and ["b"]=3 adds "b" through Add.
                if (ContainsKey(key))
                    m_SortedList[key] = value;
                else
                    Add(key, value);
            }
        }
        #endregion

        #region 个数
        /// <summary>
        /// 返回键值的个数
        /// </summary>
        public int Count
        {
            get { return m_SortedList.Count; }
        }
        #endregion

        #region 字典
        /// <summary>
        /// 返回KeyValue字典 
        /// </summary>
        public IDictionary<TKey, TValue> Dictionary
        {
            // Returns the backing list itself, so edits made through this dictionary change the
            // manager's contents.
            get { return m_SortedList; }
        }
        #endregion

        #region 所有键的集合
        /// <summary>
        /// 返回键的集合
        /// </summary>
        public IList<TKey> Keys
        {
            // SortedList's Keys view is read-only, follows later changes, and stays in sorted key
            // order.
            get { return m_SortedList.Keys; }
        }
        #endregion

    }

    /// <summary>
    /// 类名：Dic
    /// 功能：该项目用于对字典表的增删改查实现
    /// </summary>
    public class Dic<TKey, TValue> : SortedListManager<TKey, TValue>
    {
        /// <summary>
        /// Adds nothing to SortedListManager; it is a shorter name for the same behaviour.
        /// </summary>
        public Dic() : base() { }
    }
}
