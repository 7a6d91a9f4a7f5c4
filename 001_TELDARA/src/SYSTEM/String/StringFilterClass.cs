/*
 * Supplies the special strings for StringFilter as a new list on each call. It concatenates the
 * document, English and Chinese sets in that order and keeps any duplicates.
 */
using System;
using System.Collections.Generic;
using TELDARA.COMMONSTRING;

namespace TELDARA.SYSTEM.String
{
	/// <summary>
	/// 字符串过滤
	/// </summary>
	public class StringFilterClass : StringFilter
	{
		#region 实现IString成员
		/// <summary>
		/// 获取特殊字符
		/// </summary>
		/// <returns>返回集合</returns>
		public override List<string> GetSpecialStrings()
		{
			List<string> strings = new List<string>();
			strings.AddRange(SpecialStrings.DocStrings);
			strings.AddRange(SpecialStrings.SpecialStrings_EN);
			strings.AddRange(SpecialStrings.SpecialStrings_CN);
			return strings;
		}
		#endregion		
	}
}
