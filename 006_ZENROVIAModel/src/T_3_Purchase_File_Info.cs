using System;
using System.Data.SqlTypes;

namespace ZENROVIA.Model
{
    [Serializable()]
    public partial class T_3_Purchase_File_Info
    {
        #region Model
        /// <summary>
        /// Every property is an auto-property with no check, so any of them may be null or empty
        /// when read.
        /// </summary>
        public string UUID { set; get; }
        /// <summary>
        /// 设置或获取采购文件ID
        /// </summary>
        public string PurchaseFile_id { set; get; }
        /// <summary>
        /// 设置或获取采购项目ID
        /// </summary>
        public string Proj_Id { set; get; }
        /// <summary>
        /// 设置或获取采购文件名称
        /// </summary>
        public string PurchaseFile_Nm { set; get; }
        /// <summary>
        /// 设置或获取采购文件内容
        /// </summary>
        public string PurchaseFile_Attach { set; get; }
        /// <summary>
        /// 设置或获取采购文件状态
        /// </summary>
        public string PurchaseFile_State { set; get; }
        /// <summary>
        /// 设置或采购文件者ID
        /// </summary>
        public string Create_Id { set; get; }
        /// <summary>
        /// 设置或获取采购文件创建时间
        /// </summary>
        public string Create_Time { set; get; }
        /// <summary>
        /// 设置或获取文件附件称
        /// </summary>
        public string PURCHASEFILE_ATTACH_ALL { set; get; }
        #endregion
    }
}
