/*
 * Searches agreements by account type; the account type also chooses the second path argument.
 */
using System;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.ContractObjectService;
using GisGkhHttp.Resource;
using Newtonsoft.Json;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;

namespace GisGkhHttp
{
    public partial class GisService
    {
        public ManagementAgreementStatus? AgreementStatus { get; set; }

        public AgreementSearchShareResult GetAgreement(AgreementSearchShare agreementSearch)
        {
            var url = httpHelper.GetFullUri(AccountService.findAccountAgreements);
            // Uses the enum member name, not its Alias: HousingSocialProtection gives
            // "/account/create/housingsocialprotection" and All gives "/account/create/all".
            var otherUrl = "/account/create/" + agreementSearch.AccountType.ToString().ToLower();
            var result = httpHelper.DoPost(url, otherUrl, agreementSearch.ToJsonData()).ToString();
            var list = JsonConvert.DeserializeObject<AgreementSearchShareResult>(result);
            return list;
        }
    }
}
