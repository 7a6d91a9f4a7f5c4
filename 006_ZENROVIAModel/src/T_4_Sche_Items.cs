/*
 * Serializable row that links Sche_Items_Id to a Sche_Id, an Items_Id and a Task_Items_Id,
 * together with a Service_Req text. Each property only stores and returns its field.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// T_4_Sche_items:执法检查计划品目列表 实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class T_4_Sche_Items
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public T_4_Sche_Items()
        { }
        #region Model
        /// <summary>
        /// Every field starts null, and none is required before another can be set.
        /// </summary>
        private string _uuid;
        private string _sche_items_id;
        private string _sche_id;
        /// <summary>
        /// Items_Id and Task_Items_Id are independent strings, and nothing here checks that both
        /// refer to the same item or that either is set.
        /// </summary>
        private string _items_id;
        private string _task_items_id;
        /// <summary>
        /// Service_Req takes any text and starts as null.
        /// </summary>
        private string _service_req;
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Sche_Items_Id
        {
            set { _sche_items_id = value; }
            get { return _sche_items_id; }
        }
        /// <summary>
        /// 执行计划ID
        /// </summary>
        public string Sche_Id
        {
            set { _sche_id = value; }
            get { return _sche_id; }
        }
        public string Items_Id
        {
            set { _items_id = value; }
            get { return _items_id; }
        }
        public string Task_Items_Id
        {
            set { _task_items_id = value; }
            get { return _task_items_id; }
        }
        public string Service_Req
        {
            set { _service_req = value; }
            get { return _service_req; }
        }
        #endregion
    }
}
