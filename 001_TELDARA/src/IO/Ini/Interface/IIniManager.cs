using System;

namespace TELDARA.IO.Ini.Interface
{
    /// <summary>
    /// Access to INI files by section and key.
    /// </summary>
    public interface IIniManager : IDisposable
    {
        // 摘要: 是否包含，某一段中指定的键
        bool Contains(string section, string key);

        /// <summary>
        /// 获取某一段中指定的键的所对应的值
        /// </summary>
        /// <param name="section">某一段</param>
        /// <param name="key">指定的键</param>
        /// <returns></returns>
        T ReadValue<T>(string section, string key);

        /// <summary>
        /// 写入某一段中指定的键的所对应的值
        /// </summary>
        /// <param name="section">所对应的段</param>
        /// <param name="key">指定的键</param>
        /// <param name="value">所对应的键的值</param>
        void WriteValue<T>(string section, string key, T value);

        /// <summary>
        /// 移除某一段
        /// </summary>
        /// <param name="section"></param>
        void RemoveSection(string section);

        /// <summary>
        /// 移除某一段中指定的键
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        void RemoveValue(string section, string key);

        // 摘要: 返回 Ini 文件的完整路径
        //
        // 返回结果: Ini 文件的完整路径。
        string FileName { get; }

        // 摘要: 返回 Ini 文件中的指定段中指定的所对应的值
        //
        // 参数: section: 段，它是要查找的 Ini 的节
        // 
        //     key:段中指定的键
        //
        // 返回结果:Ini 文件中某段中指定的所对应的值
        string this[string section, string key] { get; set; }
    }

    /// <summary>
    /// A single named section, so keys are addressed without a section name.
    /// </summary>
    public interface IIniSection : IIniManager, IDisposable
    {
        /// <summary>
        /// 清除段下的所有键
        /// </summary>
        void Clear();

        /// <summary>
        /// 判断是否包含指定的键
        /// </summary>
        /// <param name="key">指定的键</param>
        /// <returns></returns>
        bool Contains(string key);

        /// <summary>
        /// 移除指定的键
        /// </summary>
        /// <param name="key">指定的键</param>
        void Remove(string key);

        /// <summary>
        /// 返回指定的平所对应的值
        /// </summary>
        /// <param name="key">指定的键</param>
        /// <returns>所对应的值</returns>
        string this[string key] { get; set; }

        /// <summary>
        /// 当前节名
        /// </summary>
        string Name { get; }
    }
}
