#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Agent
    /// </summary>
    public class Agent
    {
		/// <summary>
        /// AGENT_NAME
        /// </summary>
        public string AGENT_NAME;
        /// <summary>
        /// FIXEDPERIOD_PERIOD
        /// </summary>
        public DateTime? FIXEDPERIOD_PERIOD;
        /// <summary>
        /// CITY_ID
        /// </summary>
        public int? CITY_ID;
        /// <summary>
        /// ORG_ID
        /// </summary>
        public int? ORG_ID;
        /// <summary>
        /// AGENT_ID
        /// </summary>
        public int? AGENT_ID;
        /// <summary>
        /// RECORD_ID
        /// </summary>
        public int? RECORD_ID;
        /// <summary>
        /// EXTID_AGENT_GIS_ABLE
        /// </summary>
        public string EXTID_AGENT_GIS_ABLE;
    }
}
