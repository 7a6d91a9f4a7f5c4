/*
 * Holds price-scoring values for one supplier in one project package: a small-unit flag and rate,
 * the adjusted quoted price, the base price and the resulting score. It has the same shape as the
 * T_3 price score record without the energy-saving pair, and it likewise only stores values, with
 * no calculation.
 */
using System;

namespace ZENROVIA.Model
{
	/// <summary>
	/// T_4_PRICE_SCORE_INFO:实体类
	/// </summary>
    [Serializable]
    public class T_4_Price_Score_Info
	{
		public T_4_Price_Score_Info()
		{}
		#region Model
		private string uuid;
		private string priceScoreInfoId;
		private string projId;
		private string packgroupId;
		private string supplyId;
		private string ifSmallUnit;
		private double smallUnitRate;
		private double afterCalQuotedPrice;
		private double baseCalPrice;
		/// <summary>
		/// A plain double, so an unscored record reads as 0 rather than null.
		/// </summary>
		private double calPriceScore;
		public string Uuid
		{
			set{ uuid=value;}
			get{return uuid;}
		}
		public string PriceScoreInfoId
		{
			set{ priceScoreInfoId=value;}
			get{return priceScoreInfoId;}
		}
		public string ProjId
		{
			set{ projId=value;}
			get{return projId;}
		}
		public string PackgroupId
		{
			set{ packgroupId=value;}
			get{return packgroupId;}
		}
		public string SupplyId
		{
			set{ supplyId=value;}
			get{return supplyId;}
		}
		public string IfSmallUnit
		{
			set{ ifSmallUnit=value;}
			get{return ifSmallUnit;}
		}
		public double SmallUnitRate
		{
			set{ smallUnitRate=value;}
			get{return smallUnitRate;}
		}
		public double AfterCalQuotedPrice
		{
			set{ afterCalQuotedPrice=value;}
			get{return afterCalQuotedPrice;}
		}
		public double BaseCalPrice
		{
			set{ baseCalPrice=value;}
			get{return baseCalPrice;}
		}
		public double CalPriceScore
		{
			set{ calPriceScore=value;}
			get{return calPriceScore;}
		}
		#endregion Model

    }
}
