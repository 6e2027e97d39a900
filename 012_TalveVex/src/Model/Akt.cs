#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Akt
    /// </summary>
    public class Akt
    {
		/// <summary>
        /// DOCUMENT_ID
        /// </summary>
        public int? DOCUMENT_ID;
        /// <summary>
        /// ACCOUNT_NO
        /// </summary>
        public int? ACCOUNT_NO;
        /// <summary>
        /// DOCUMENT_NO
        /// </summary>
        public string DOCUMENT_NO;
        /// <summary>
        /// DOCUMENT_INDATE
        /// </summary>
        public DateTime? DOCUMENT_INDATE;
        /// <summary>
        /// DOCUMENT_PERIOD
        /// </summary>
        public DateTime? DOCUMENT_PERIOD;
        /// <summary>
        /// DOCTYPE_ABBR
        /// </summary>
        public string DOCTYPE_ABBR;
        /// <summary>
        /// DOCUMENT_NAME
        /// </summary>
        public string DOCUMENT_NAME;
        /// <summary>
        /// STORNREAS_ABBR
        /// </summary>
        public string STORNREAS_ABBR;
        /// <summary>
        /// DOCUMENT_REGDATE
        /// </summary>
        public DateTime? DOCUMENT_REGDATE;
    }
}
