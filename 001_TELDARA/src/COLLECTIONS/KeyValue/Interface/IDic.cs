using System.Collections.Generic;

namespace TELDARA.COLLECTIONS.KeyValue.Interface
{
    /// <summary>
    /// 类名：IDic
    /// 功能：该项目用于映射 SortedList<>类型的方法接口
    /// </summary>
    public interface IDic<TKey, TValue> : IDictionaryManager<TKey, TValue>
    {
        #region SortedList方法映射
        #region 清空数据
        /// <summary>
        /// 清空数据
        /// </summary>
        void Clear();
        #endregion

        #region 增加数据
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        void Add(TKey key, TValue value);
        #endregion

        #region 移除数据
        /// <summary>
        /// 移除数据
        /// </summary>
        /// <param name="key">键</param>
        void Remove(TKey key);
        #endregion

        #region 是否存在该键的数据
        /// <summary>
        /// 是否存在该键的数据
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>是或否</returns>
        bool ContainsKey(TKey key);
        #endregion

        #region 是否存在该值的数据
        /// <summary>
        /// 是否存在该值的数据
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>是或否</returns>
        bool ContainsValue(TValue value);
        #endregion

        #region 字典的索引器
        /// <summary>
        /// 字典索引器
        /// </summary>
        TValue this[TKey key] { get; set; }
        #endregion

        #region 返回字典的所有键值
        /// <summary>
        /// 返回字典
        /// </summary>
        IDictionary<TKey, TValue> Dictionary { get; }
        #endregion

        #region 返回所有的键
        /// <summary>
        /// 返回所有的键
        /// </summary>
        IList<TKey> Keys { get; }
        #endregion

        #region 返回键值的个数
        /// <summary>
        /// 返回键值的个数
        /// </summary>
        int Count { get; }
        #endregion
        #endregion
    }
}
