/*
 * Serves fixed code-to-label lookup tables for purchase method, implementation mode, organisation
 * form and pack state. Each table lives in a static field that its getter fills on first read and
 * returns from then on. Derived classes may replace a table through the protected setter, and
 * setting it to null makes the next read rebuild the default entries. All callers share the same
 * dictionary instance, so a change made through the returned object is seen everywhere.
 */
using System.Collections.Generic;

namespace ZENROVIA.BLL
{
	/// <summary>
	/// 共通数据，用于初始化数据字典
	/// </summary>
	public class CommonParas
	{
		private static IDictionary<string, string> _purchasekind = null;

		/// <summary>
		/// 采购方式 DictionaryCode：cgfs开头,例如 cgfs001
		/// </summary>
        public static IDictionary<string, string> PurchaseKind
		{
			get
			{
				// The dictionary is created and filled only while the field is null, so every read
				// after the first returns the same object.
				if (_purchasekind == null)
				{
                    _purchasekind = new Dictionary<string, string>();
                    _purchasekind.Add("cgfs001", "公开招标");
                    _purchasekind.Add("cgfs002", "邀请招标");
                    _purchasekind.Add("cgfs003", "竞争性谈判");
                    _purchasekind.Add("cgfs004", "询价");
                    _purchasekind.Add("cgfs005", "单一来源");
				}
				return _purchasekind;
			}
			protected set { _purchasekind = value; }
		}


		private static IDictionary<string, string> _purchaseimpl = null;

		/// <summary>
		/// 采购实施方式 DictionaryCode：ssxs开头,例如 ssxs001
		/// </summary>
        public static IDictionary<string, string> PurchaseImpl
		{
			get
			{
				if (_purchaseimpl == null)
				{
                    _purchaseimpl = new Dictionary<string, string>();
                    _purchaseimpl.Add("ssxs001", "批量采购");
                    _purchaseimpl.Add("ssxs002", "协议供货");
                    _purchaseimpl.Add("ssxs003", "网上竞价");
                    _purchaseimpl.Add("ssxs004", "定点采购");
                    _purchaseimpl.Add("ssxs005", "其他");
				}
				return _purchaseimpl;
			}
			protected set { _purchaseimpl = value; }
		}

		private static IDictionary<string, string> _purchaseiest = null;

		/// <summary>
		/// 组织形式 DictionaryCode：zzxs开头,例如 zzxs001
		/// </summary>
        public static IDictionary<string, string> PurchaseEst
		{
			get
			{
				if (_purchaseiest == null)
				{
                    _purchaseiest = new Dictionary<string, string>();
                    _purchaseiest.Add("zzxs001", "集中采购");
                    _purchaseiest.Add("zzxs002", "部门集中采购");
                    _purchaseiest.Add("zzxs003", "分散采购");
				}
				return _purchaseiest;
			}
			protected set { _purchaseiest = value; }
		}

		private static IDictionary<string, string> _packstate = null;

		/// <summary>
		/// 包状态
		/// </summary>
        public static IDictionary<string, string> PackState
		{
			get
			{
				if (_packstate == null)
				{
					// Pack state keys are bare two-digit codes without a letter prefix, running
					// from 04 to 07.
					_packstate = new Dictionary<string, string>();
					_packstate.Add("04", "待开标");
					_packstate.Add("05", "待评标");
					_packstate.Add("06", "待定标");
					_packstate.Add("07", "待发布结果");
				}
				return _packstate;
			}
			protected set { _packstate = value; }
		}
	}
}
