/*
 * Plain data holder pairing two column names with a boolean flag; it has no behaviour of its own.
 */
using Newtonsoft.Json;

namespace FenveVik
{
    public class Filter
    {
        public string Column1
        {
            get; set;
        }

        public bool Check
        {
            get; set;
        }

        public string Column2
        {
            get; set;
        }
    }


}
