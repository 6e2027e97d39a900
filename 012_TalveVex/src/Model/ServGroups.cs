/*
 * Holds the same twelve fields as Service, in the same order and types. As a separate class, an
 * instance cannot be assigned to a Service variable without copying each field.
 */
namespace TalveVex.Model
{
    public class ServGroups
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
