/*
 * Contract for a keyed store that offers per-key add, remove, lookup and indexer access, a count,
 * a list of its keys, and the IDictionary it manages.
 */
using System.Collections.Generic;

namespace TELDARA.COLLECTIONS.KeyValue.Interface
{
    public interface IDictionaryManager<TKey, TValue>
    {
        void Clear();

        void Add(TKey key, TValue value);

        void Remove(TKey key);

        bool ContainsKey(TKey key);

        bool ContainsValue(TValue value);

        TValue this[TKey key] { get; set; }

        int Count { get; }

        // 摘要: 获取所管理的 System.Collections.Generic.IDictionary`2。
        System.Collections.Generic.IDictionary<TKey, TValue> Dictionary { get; }

        // 摘要: 获取包含所有键的列表。
        System.Collections.Generic.IList<TKey> Keys { get; }
    }
}
