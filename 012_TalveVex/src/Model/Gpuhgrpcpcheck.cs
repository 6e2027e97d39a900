#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Gpuhgrpcpcheck
    /// </summary>
    public class Gpuhgrpcpcheck
    {
		/// <summary>
        /// COUNTER_ID
        /// </summary>
        public int? COUNTER_ID;
        /// <summary>
        /// CPCHECK_DATE
        /// </summary>
        public DateTime? CPCHECK_DATE;
        /// <summary>
        /// CPCHECK_NEXTDATE
        /// </summary>
        public DateTime? CPCHECK_NEXTDATE;
    }
}
