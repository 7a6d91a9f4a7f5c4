namespace TELDARA.ENTITY.Interface
{
    /// <summary>
    /// 基础属性类
    /// </summary>
    public interface IBasicProperty
    {
        /// <summary>
        /// 主键。例:唯一编号
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// 外健。例:外部编号
        /// </summary>
        string ParentID { get; set; }

        /// <summary>
        /// 名称。例:名字
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 注。例:多余备份
        /// </summary>
        string Remark { get; set; }
    }
}
