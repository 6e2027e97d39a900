/*
 * Holds one PERSON row linked to ACCOUNT_NO, with name parts, identifiers, a PERSACC period and
 * benefit fields, all null until set.
 */
namespace TalveVex.Model
{
    public class Person
    {
        public int? PERSON_ID;
        public int? ACCOUNT_NO;
        /// <summary>
        /// The name parts are separate strings, and any of them may be null.
        /// </summary>
        public string PERSON_FNAME;
        public string PERSON_MNAME;
        public string PERSON_LNAME;
        public string PERSON_INN;
        public string PERSON_STRAHNO;
        public System.DateTime? PERSACC_FROMPERIOD ;
        public System.DateTime? PERSACC_TOPERIOD ;
        public string REGTYPE_ABBR;
        public string PTYPE;
        public int? PERSACC_FAMCOUT;
        public string LGOT_NAME;
        public string LGOT_OBLREG;
        public string DOCUMENT;
        public int? PERSACC_DEPENDENT;
    }
}
