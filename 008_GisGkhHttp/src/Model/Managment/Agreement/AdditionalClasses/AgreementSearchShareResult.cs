/*
 * Parsed reply of GetAgreement: an account and a list of agreement entries.
 */
using GisGkhHttp.Model.Houses.Public;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.Search;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{    
    public class AgreementSearchShareResult
    {
        public AccountAgreement Account { get; set; }
        public AgreementInfo[] Agreements { get; set; }

    }

}
