/*
 * Holds one record of two date windows keyed by UUID and Proj_ID, each property only storing and
 * returning its own private field. All four dates are non-nullable DateTime, so an unset date
 * reads as DateTime.MinValue, and nothing here keeps a begin date before its matching end date.
 */
using System;

namespace ZENROVIA.Model.ModelOnline
{
    /// <summary>
    /// With [Serializable], binary serialization writes the private fields by their names, so
    /// renaming _uuid or any date field changes the stored form.
    /// </summary>
    [Serializable()]
    public class ProSetModel
    {
        private string _uuid;
        private string _proj_id;
        private DateTime _beginsigndate;
        private DateTime _endsigndate;
        private DateTime _beginbidopendate;
        private DateTime _endbidopendate;
        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }
        public string Proj_ID
        {
            set { _proj_id = value; }
            get { return _proj_id; }
        }
        public DateTime BeginSignDate
        {
            set { _beginsigndate = value; }
            get { return _beginsigndate; }
        }
        public DateTime EndSignDate
        {
            set { _endsigndate = value; }
            get { return _endsigndate; }
        }
        public DateTime BeginBidOpenDate
        {
            set { _beginbidopendate = value; }
            get { return _beginbidopendate; }
        }
        public DateTime EndBidOpenDate
        {
            set { _endbidopendate = value; }
            get { return _endbidopendate; }
        }
    }
}
