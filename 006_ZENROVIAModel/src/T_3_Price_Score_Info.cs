/*
 * Keeps the price-scoring inputs and results for one supplier in one package of a project:
 * preference flags with their rates, the adjusted quoted price, the base price and the price
 * score. The class only stores these values and applies no formula, so whatever computes the score
 * must write every field itself.
 */
using System;

namespace ZENROVIA.Model {
    /// <summary>
    /// T_3_PRICE_SCORE_INFO:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class T_3_Price_Score_Info {
        /// <summary>
        /// Leaves strings null and every double at 0, so an unscored record reads as a score of 0.
        /// </summary>
        public T_3_Price_Score_Info() { }
        #region Model
        private string uuid;
        private string priceScoreInfoId;
        private string projId;
        private string packgroupId;
        private string supplyId;
        /// <summary>
        /// Each preference is a string flag paired with a double rate; the class does not check
        /// that a rate is set only when its flag is.
        /// </summary>
        private string ifSmallUnit;
        private double smallUnitRate;
        private string ifEnergySaving;
        private double energySavingRate;
        /// <summary>
        /// Plain doubles with no null state, so an absent price cannot be told apart from 0.
        /// </summary>
        private double afterCalQuotedPrice;
        private double baseCalPrice;
        private double calPriceScore;
        public string Uuid {
            set { uuid = value; }
            get { return uuid; }
        }
        public string PriceScoreInfoId {
            set { priceScoreInfoId = value; }
            get { return priceScoreInfoId; }
        }
        public string ProjId {
            set { projId = value; }
            get { return projId; }
        }
        public string PackgroupId {
            set { packgroupId = value; }
            get { return packgroupId; }
        }
        public string SupplyId {
            set { supplyId = value; }
            get { return supplyId; }
        }
        public string IfSmallUnit {
            set { ifSmallUnit = value; }
            get { return ifSmallUnit; }
        }
        public double SmallUnitRate {
            set { smallUnitRate = value; }
            get { return smallUnitRate; }
        }
        public string IfEnergySaving {
            set { ifEnergySaving = value; }
            get { return ifEnergySaving; }
        }
        public double EnergySavingRate {
            set { energySavingRate = value; }
            get { return energySavingRate; }
        }
        public double AfterCalQuotedPrice {
            set { afterCalQuotedPrice = value; }
            get { return afterCalQuotedPrice; }
        }
        public double BaseCalPrice {
            set { baseCalPrice = value; }
            get { return baseCalPrice; }
        }
        public double CalPriceScore {
            set { calPriceScore = value; }
            get { return calPriceScore; }
        }
        #endregion Model

    }
}
