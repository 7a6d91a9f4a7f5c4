/*
 * Serializable link row that pairs one Sche_Id with one Area_Id under its own UUID; the properties
 * only store and return their fields.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 执法检查计划范围
    /// </summary>
    [Serializable]
    public class T_4_Sche_Exec_Scope
    {
        /// <summary>
        /// Nothing here prevents two rows with the same Sche_Id and Area_Id, so duplicate pairs
        /// must be kept out by the code that creates them.
        /// </summary>
        private string _uuid;
        private string _sche_id;
        private string _area_id;

        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_Sche_Exec_Scope()
        { }

        /// <summary>
        /// UUID对应的属性
        /// </summary>
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        /// <summary>
        /// 执行计划Id对应的属性
        /// </summary>
        public string Sche_Id
        {
            set { _sche_id = value; }
            get { return _sche_id; }
        }
        /// <summary>
        /// 设计范围地点Id对应的属性
        /// </summary>
        public string Area_Id
        {
            set { _area_id = value; }
            get { return _area_id; }
        }
    }
}
