/*
 * Serializable record of seven strings and one double whose public fields are wrapped by public
 * properties, so callers can read or write either the field or the property and reach the same
 * value.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 评委定标意见表
    /// </summary>
    [Serializable]
    public class T_3_BidConfirm_Advise
    {
        public string _UUID, _Supply_Id, _Proj_Id, _PackGroup_Id, _Supply_Nm, _Supply_Rank, _AdviseState;
        /// <summary>
        /// Supply_Price is a double, so adding 0.1 and 0.2 gives 0.30000000000000004. Compare or
        /// sum prices with a tolerance, or round them before display.
        /// </summary>
        public double _Supply_Price;
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        public string Supply_Id
        {
            get { return _Supply_Id; }
            set { _Supply_Id = value; }
        }

        public string Proj_Id
        {
            get { return _Proj_Id; }
            set { _Proj_Id = value; }
        }

        public string PackGroup_Id
        {
            get { return _PackGroup_Id; }
            set { _PackGroup_Id = value; }
        }

        public string Supply_Nm
        {
            get { return _Supply_Nm; }
            set { _Supply_Nm = value; }
        }

        /// <summary>
        /// Supply_Rank is text, so ordering by it sorts as strings and "10" comes before "2".
        /// </summary>
        public string Supply_Rank
        {
            get { return _Supply_Rank; }
            set { _Supply_Rank = value; }
        }

        public double Supply_Price
        {
            get { return _Supply_Price; }
            set { _Supply_Price = value; }
        }

        public string AdviseState
        {
            get { return _AdviseState; }
            set { _AdviseState = value; }
        }
    }
}
