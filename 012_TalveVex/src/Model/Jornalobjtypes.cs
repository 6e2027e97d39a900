/*
 * Holds three string fields, ABBR, NAME and DESC, each null until assigned.
 */
namespace TalveVex.Model
{
    public class Jornalobjtypes
    {
        public string JORNALOBJTYPE_ABBR ;
        public string JORNALOBJTYPE_NAME ;
        public string JORNALOBJTYPE_DESC ;
    }
}
