/*
 * Keeps the organisation's INN and KPP as static properties shared by every instance, plus
 * per-instance lookup dictionaries keyed by long; the dictionaries are readonly, so only their
 * contents change.
 */
using System.Collections.Generic;

namespace ObmeVio.Xml
{
    /// <summary>
    /// Реквизиты организации для имён выгружаемых файлов и справочники выгрузки по форме 112
    /// </summary>
    partial class Export2Xml112
    {
        /// <summary>
        /// Static, so a value set for one export stays for the next until reassigned.
        /// </summary>
        public static string INN { get; set; }
        public static string KPP { get; set; }

        private readonly Dictionary<long, object> dictBoolValues = new Dictionary<long, object>();
        private readonly Dictionary<long, object> dictCoatingType = new Dictionary<long, object>();
        private readonly Dictionary<long, object> dictHomeType = new Dictionary<long, object>();
        private readonly Dictionary<long, object> dictWallType = new Dictionary<long, object>();
        private readonly Dictionary<long, object> dictFirms = new Dictionary<long, object>();
        private readonly Dictionary<long, object> dictORGN = new Dictionary<long, object>();
    }
}
