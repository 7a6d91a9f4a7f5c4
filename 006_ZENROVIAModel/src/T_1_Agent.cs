/*
 * Serializable record of three strings, Uuid, Org_id and Agent_name, where each property reads and
 * writes its own private field with no validation, so any value, null included, is kept exactly as
 * given.
 */
using System;

namespace ZENROVIA.Model
{
    /// <summary>
    /// 代理机构表
    /// </summary>
    [Serializable]
    public class T_1_Agent
    {

        /// <summary>
        /// All three fields start as null and stay null until the matching property is set.
        /// </summary>
        private string _uuid;
        private string _org_id;
        private string _agent_name;

        /// <summary>
        /// 代理机构表
        /// </summary>
        public string Uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }
        /// <summary>
        /// 代理机构Id
        /// </summary>
        public string Org_id
        {
            get { return _org_id; }
            set { _org_id = value; }
        }
        /// <summary>
        /// 代理机构名称
        /// </summary>
        public string Agent_name
        {
            get { return _agent_name; }
            set { _agent_name = value; }
        }

    }
}
