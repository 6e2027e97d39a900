/*
 * Builds two company profile addresses from a company ID and pulls the ID back out of an address.
 * The constructor hands this form to a ReformaStructure, which is stored in importFormStructure.
 */
using FenveVik;
using ReformaGkhApi;
using System.Text.RegularExpressions;

namespace GkhImport.Form
{
    public partial class Form_reformagkh : ImportBase
    {
        private Reforma_v1 reforma_v1;

        public Form_reformagkh()
            : base()
        {
            importFormStructure = new ReformaStructure(this);
        }

        public static string GenerateCompanyAnketaUrl(string companyID)
        {
            var result = "https://www.reformagkh.ru/mymanager/profile/profile/" + companyID + "/";
            return result;
        }

        public static string GenerateCompanyUrl(string companyID)
        {
            var result = "https://www.reformagkh.ru/mymanager/profile/" + companyID + "/";
            return result;
        }

        public static string MatchCompanyID(string url)
        {
            // Group 1 holds the first run of digits, because the leading class skips everything
            // before it: "a/12/b/3" gives "12", and text with no digits gives "".
            string id = Regex.Match(url, "[^0-9]*(\\d*)[^0-9]*", RegexOptions.IgnoreCase)
                .Groups[1].Value;
            return id;
        }
    }
}
