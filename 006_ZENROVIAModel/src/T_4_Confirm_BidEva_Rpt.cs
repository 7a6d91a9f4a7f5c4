/*
 * Holds one confirmation record as a serializable object with preset defaults for its date and
 * state, while its other fields start null.
 */
using System;

namespace ZENROVIA.Model
{
    [Serializable]
    public class T_4_Confirm_BidEva_Rpt
    {
        private string uuid;
        private string project_id;
        private string packgroup_id;
        private string person_id;
        /// <summary>
        /// DateTime.Now is read when each instance is constructed, so a new object carries its
        /// local creation time until a caller overwrites it.
        /// </summary>
        private DateTime est_date = DateTime.Now;
        /// <summary>
        /// A new record starts in state "0" rather than null, so a null check never finds an unset
        /// state.
        /// </summary>
        private string confirm_state = "0"; 
        
        public string Uuid 
        { 
            get{ return uuid;}
            set{ uuid = value;}
        }
        public string Project_id 
        { 
            get{ return project_id;}
            set{ project_id = value;}
        }
        public string Packgroup_id 
        { 
            get{ return packgroup_id;}
            set{ packgroup_id = value;}
        }
        public string Person_id 
        { 
            get{ return person_id;}
            set{ person_id = value;}
        }
        public DateTime Est_date 
        { 
            get{ return est_date;}
            set{ est_date = value;}
        }
        public string Confirm_state 
        { 
            get{ return confirm_state;}
            set{ confirm_state = value;}
        }
    }
}
