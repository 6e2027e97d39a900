/*
 * Holds the same twelve fields as ServGroups, in the same order and types. Because the two types
 * are distinct, converting between them means copying each field.
 */
namespace TalveVex.Model
{
    public class Service
    {
        public string GPURES_NAME;
        public int? INTAKETYPE;
        public string SERVICE_ABBR;
        public int? CITY_ID;
        public string SERVICE_TITLE;
        public string PHISVAL_NAME;
        public string SERVGROUP_NAME;
        public int? AGENT_ID;
        public int? RECORD_ID;
        public int? SERVICE_ID;
        public string EXTID_SERVICE_GIS;
        public string EXTID_SERVICE_GIS_ABLE;
    }
}
