/*
 * Account types for agreement searches. JSON uses the Alias text through AliasEnumConverter, but
 * GetAgreement's path uses the member name.
 */
using FenveVik.Helpers;
using Newtonsoft.Json;

namespace GisGkhHttp.Model.AgreementRent
{
    // https://dom.gosuslugi.ru/schema/integration/\
    //account-management-service-types.xsd#AccountTypeType
    [JsonConverter(typeof(AliasEnumConverter))]
    public enum AccountType
    {
        [Alias("ALL")]
        All = 0,

        [Alias("BIC")]
        HousingSocialProtection = 1,
    }
}
