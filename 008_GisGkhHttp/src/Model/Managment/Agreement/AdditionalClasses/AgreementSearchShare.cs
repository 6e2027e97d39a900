/*
 * Request body for GetAgreement; its AccountType also forms the path suffix.
 */
using GisGkhHttp.Model.AgreementRent;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    public class AgreementSearchShare
    {
        public AgreementSearchShare()
        {
        }
        public AccountType AccountType { get; set; }
    }
}
