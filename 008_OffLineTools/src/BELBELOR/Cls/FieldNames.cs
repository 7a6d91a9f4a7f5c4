/*
 * Holds fixed column-label arrays for the project, package group, request, method, criterion,
 * bookmark and implementation-plan tables, and builds a label-to-group map from three of them. The
 * arrays are public static fields, so any change made to them at run time alters every map built
 * afterwards.
 */
using System.Collections.Generic;

namespace Off_Line_Tools.BELBELOR.Cls
{
    /// <summary>
    /// 定义各种表的字段
    /// </summary>
    public class FieldNames
    {
        public static string[] ProjectInfo = new string[] 
        {
            "项目编号","集采机构内部项目编号","项目名称","投标开始时间","投标结束时间","投标地点","开标时间",
            "开标地点","联系电话","报名开始时间","报名结束时间"
        };

        public static string[] PackgroupInfo = new string[] 
        {
            "UUID","包组ID","包组编号","项目编号","子项目编号","包组名称","采购申请编号","采购任务编号",
            "采购金额","供应商资格要求","保证金金额","采购品目","规格说明","计量单位","采购数量","采购来源","供货地点","供货时间",
            "是否终止","终止原因","终止日期","包组状态","投标信封"
        };

        public static string[] RequestInfo = new string[] 
        {
            "UUID","采购需求ID","项目编号","采购申请ID","包组ID","采购品目","商品名称","所属品目","规格型号","数量",
            "单位","单价","预算","接收时间","处理时间","处理意见","需求附件","状态"
        };

        public static string[] MethodInfo =new string[] 
        {
            "UUID","评审方法编号","方法名称","项目编号","包组编号","方法描述","方法指标","条件","计算公式"
        };

        public static string[] QuotaInfo = new string[] 
        {
            "UUID","指标编号","评审方法编号","项目编号","包组编号","指标名称","指标类型","指标参考值","指标评审依据",
            "指标最高分","指标最低分","指标分值","指标权重","指标层级","父指标编号"
        };
        public static string[] BidOpenInfo = new string[] 
        {
            "表格标签"
        };
        public static string[] QuotaTableInfo = new string[] 
        {
            "表格标签"
        };
        public static string[] ScheImplInfo = new string[] 
        {
            "实施方案名称","供应商资格要求","代理商资格要求","协议供货开始日期","协议供货结束日期","中标规则","其他事项","创建机构","创建日期",
            "创建人","方案联系人"
        };

        /// <summary>
        /// Maps each project label, each implementation-plan label and the table-tag label to its
        /// group name, giving 23 entries as the arrays stand. Dictionary.Add throws on a repeated
        /// key, so a label shared by two of these arrays makes the call fail. BidOpenInfo has the
        /// same label as QuotaTableInfo but is not included.
        /// </summary>
        public static IDictionary<string, string> GetBookMarkList()
        {
            IDictionary<string, string> kvp = new Dictionary<string, string>();

            for (int i = 0; i <= ProjectInfo.Length - 1; i++)
            {
                kvp.Add(ProjectInfo[i],"项目信息");
            }

            for (int i = 0; i <= ScheImplInfo.Length - 1; i++)
            {
                kvp.Add(ScheImplInfo[i], "实施方案");
            }

            for (int i = 0; i <= QuotaTableInfo.Length - 1; i++)
            {
                kvp.Add(QuotaTableInfo[i], "评审指标表");
            }

            return kvp;
        }
    }
}
