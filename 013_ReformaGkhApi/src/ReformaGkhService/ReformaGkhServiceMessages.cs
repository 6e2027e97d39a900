// Request and response messages of the ApiSoapPort operations (document/literal, wrapped), written
// from ApiSoapPortClient, which fills the requests and reads the results.
namespace ReformaGkhApi.ReformaGkhService {
    using System;
    using System.ServiceModel;

    [MessageContract(WrapperName="Login", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class LoginRequest {
        /// <summary>
        /// Each body member becomes a child element of the Login wrapper, named after its field and
        /// placed in the wrapper's namespace. Order fixes the sequence, so login is written before
        /// password. Renaming a field or changing an Order value changes the XML that goes out.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string login;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public string password;
    }

    [MessageContract(WrapperName="LoginResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class LoginResponse {
        /// <summary>
        /// The reply wrapper holds a single element, named after this field, whose text binds here
        /// as a string.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string LoginResult;
    }

    [MessageContract(WrapperName="GetRequestList", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetRequestListRequest {
    }

    [MessageContract(WrapperName="GetRequestListResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetRequestListResponse {
        /// <summary>
        /// Its request class has no members, so that body is just an empty GetRequestList wrapper;
        /// the reply carries an array of RequestState.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public RequestState[] GetRequestListResult;
    }

    [MessageContract(WrapperName="SetRequestForSubmit", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetRequestForSubmitRequest {
        /// <summary>
        /// The INNs go as one inns element holding each array entry as a child element, in array
        /// order.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string[] inns;
    }

    [MessageContract(WrapperName="SetRequestForSubmitResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetRequestForSubmitResponse {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public SetRequestForSubmitInnStatus[] SetRequestForSubmitResult;
    }

    [MessageContract(WrapperName="GetHouseInfo", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseInfoRequest {
        /// <summary>
        /// SetNewHouseRequest sends the same FiasAddress type, so an address built for this lookup
        /// can be passed to house creation unchanged.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public FiasAddress address;
    }

    [MessageContract(WrapperName="GetHouseInfoResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseInfoResponse {
        /// <summary>
        /// The lookup answers with an array, so one address can yield several HouseInfo entries or
        /// none.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public HouseInfo[] GetHouseInfoResult;
    }

    [MessageContract(WrapperName="GetHouseProfile", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileRequest {
        /// <summary>
        /// Both ids are int value types, so each is always written; an id left unset goes out as 0.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int house_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetHouseProfileResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileResponse1 {
        /// <summary>
        /// The message class has the suffix 1 because GetHouseProfileResponse already names the
        /// data type of this field; WrapperName keeps GetHouseProfileResponse as the element name
        /// in the XML.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseProfileResponse GetHouseProfileResult;
    }

    [MessageContract(WrapperName="GetHouseProfile988", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfile988Request {
        /// <summary>
        /// This request has the same two members in the same order as GetHouseProfileRequest; only
        /// the wrapper name and the result type differ.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int house_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetHouseProfile988Response", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfile988Response1 {
        /// <summary>
        /// The 988 profile has its own response type, and this message class again takes the suffix
        /// 1 to avoid a clash with that type's name.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseProfile988Response GetHouseProfile988Result;
    }

    [MessageContract(WrapperName="SetHouseProfile", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetHouseProfile {
        /// <summary>
        /// This message class is named exactly like its wrapper. The house and period ids come
        /// before the profile data, as Order 0, 1 and 2 set.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int house_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
        /// <summary>
        /// The whole profile goes out as the third child element, after both ids.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public HouseProfileData data;
    }

    [MessageContract(WrapperName="GetHouseProfileSF", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileSFRequest {
        /// <summary>
        /// Unlike the int ids of the house messages, region_id is a string.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string region_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
        /// <summary>
        /// Here reporting_period_id comes before page_number, while GetHouseProfileSF988Request
        /// puts page_number first. Each Order sets its own operation's element sequence, so members
        /// copied between the two messages must keep their own Order values.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public int page_number;
    }

    [MessageContract(WrapperName="GetHouseProfileSFResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileSFResponse1 {
        /// <summary>
        /// GetHouseProfileSFResponse already names the result type, which is why this message class
        /// ends in 1.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseProfileSFResponse GetHouseProfileSFResult;
    }

    [MessageContract(WrapperName="GetHouseProfileSF988", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileSF988Request {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string region_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int page_number;
        /// <summary>
        /// The sequence here is region_id, page_number, reporting_period_id, the same as in both
        /// GetCompanyProfileSF requests.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetHouseProfileSF988Response", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileSF988Response1 {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseProfileSF988Response GetHouseProfileSF988Result;
    }

    [MessageContract(WrapperName="GetHouseProfileSFActual", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileSFActualRequest {
        /// <summary>
        /// The Actual variant sends no reporting period, only the region and the page number.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string region_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int page_number;
    }

    [MessageContract(WrapperName="GetHouseProfileSFActualResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileSFActualResponse1 {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseProfileSFActualResponse GetHouseProfileSFActualResult;
    }

    [MessageContract(WrapperName="GetHouseProfileActual", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileActualRequest {
        /// <summary>
        /// house_id is an int, so it is written even when left at 0. houseguid is a string and can
        /// be left null.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int house_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public string houseguid;
    }

    [MessageContract(WrapperName="GetHouseProfileActualResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseProfileActualResponse {
        /// <summary>
        /// This reply reuses GetHouseProfileResponse, the result type of GetHouseProfile, so both
        /// replies share one shape. No name clash arises, so this class keeps the wrapper's name
        /// without a suffix.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseProfileResponse GetHouseProfileActualResult;
    }

    [MessageContract(WrapperName="SetHouseProfile988", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetHouseProfile988 {
        /// <summary>
        /// This message has the same layout as SetHouseProfile: house id, then period id.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int house_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
        /// <summary>
        /// Only the type of the third member differs from SetHouseProfile: it is the 988 profile
        /// data.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public HouseProfileData988 data;
    }

    [MessageContract(WrapperName="GetHouseList", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseListRequest {
        /// <summary>
        /// The INN string is the only input; GetHouseListByPageRequest adds a page number after it.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
    }

    [MessageContract(WrapperName="GetHouseListResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseListResponse {
        /// <summary>
        /// Each entry has the same type as GetMkdInfoEventArgs.HouseData, the house that the
        /// per-house handler receives.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public HouseData[] GetHouseListResult;
    }

    [MessageContract(WrapperName="GetHouseListByPage", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseListByPageRequest {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
        /// <summary>
        /// page_number follows inn, as Order 1 sets.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int page_number;
    }

    [MessageContract(WrapperName="GetHouseListByPageResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetHouseListByPageResponse {
        /// <summary>
        /// The paged reply comes wrapped in a handler response object rather than as a bare
        /// HouseData array.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetHouseListByPageHandlerResponse GetHouseListByPageResult;
    }

    [MessageContract(WrapperName="SetHouseLinkToOrganization", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetHouseLinkToOrganization {
        /// <summary>
        /// Four members go out in Order 0 to 3: the int house id, the INN, the start date and the
        /// management reason.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int house_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public string inn;
        /// <summary>
        /// DateTime is written as an xs:dateTime value, so its Kind decides whether a time zone
        /// offset goes with it.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public DateTime date_start;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=3)] public string management_reason;
    }

    [MessageContract(WrapperName="SetNewHouse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetNewHouseRequest {
        /// <summary>
        /// This is the same FiasAddress type GetHouseInfoRequest sends, but this operation answers
        /// with one int instead of an array.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public FiasAddress address;
    }

    [MessageContract(WrapperName="SetNewHouseResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetNewHouseResponse {
        /// <summary>
        /// The result is an int value type, so it can never be null on the client side.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int SetNewHouseResult;
    }

    [MessageContract(WrapperName="SetUnlinkFromOrganization", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetUnlinkFromOrganization {
        /// <summary>
        /// All unlink parameters travel inside one UnlinkHouseFromOrganizationData element instead
        /// of as separate body members.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public UnlinkHouseFromOrganizationData unlink_params;
    }

    [MessageContract(WrapperName="SetNewCompany", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetNewCompany {
        /// <summary>
        /// The INN goes as its own element ahead of the new company's data.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
        /// <summary>
        /// The company data follows the INN as the second child element.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public NewCompanyProfileData new_company_data;
    }

    [MessageContract(WrapperName="GetCompanyProfile", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfileRequest {
        /// <summary>
        /// Company profiles are keyed by an INN string, where house profiles use an int house_id;
        /// in both, the period id comes second.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetCompanyProfileResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfileResponse1 {
        /// <summary>
        /// GetCompanyProfileResponse already names the result type, hence the suffix 1 on this
        /// message class.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetCompanyProfileResponse GetCompanyProfileResult;
    }

    [MessageContract(WrapperName="GetCompanyProfile988", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfile988Request {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
        /// <summary>
        /// This request has the same two members and order as GetCompanyProfileRequest; only the
        /// wrapper name and the result type differ.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetCompanyProfile988Response", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfile988Response1 {
        /// <summary>
        /// The 988 company result has its own type, so this message class again takes the suffix 1.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetCompanyProfile988Response GetCompanyProfile988Result;
    }

    [MessageContract(WrapperName="GetCompanyProfileSF", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfileSFRequest {
        /// <summary>
        /// The region is sent as a string, as in the house SF requests.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string region_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int page_number;
        /// <summary>
        /// The period comes last here, as in both GetCompanyProfileSF988Request and
        /// GetHouseProfileSF988Request, but not as in GetHouseProfileSFRequest.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetCompanyProfileSFResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfileSFResponse1 {
        /// <summary>
        /// The suffix 1 avoids a clash with the result type GetCompanyProfileSFResponse.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetCompanyProfileSFResponse GetCompanyProfileSFResult;
    }

    [MessageContract(WrapperName="GetCompanyProfileSF988", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfileSF988Request {
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string region_id;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int page_number;
        /// <summary>
        /// This request has the same three members in the same order as GetCompanyProfileSFRequest;
        /// only the wrapper name and the result type differ.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public int reporting_period_id;
    }

    [MessageContract(WrapperName="GetCompanyProfileSF988Response", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetCompanyProfileSF988Response1 {
        /// <summary>
        /// The 988 result type takes the wrapper's name, so this message class ends in 1.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public GetCompanyProfileSF988Response GetCompanyProfileSF988Result;
    }

    [MessageContract(WrapperName="SetCompanyProfile", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetCompanyProfile {
        /// <summary>
        /// The company setters follow the house setters' layout of key, period and data, but the
        /// key here is the INN string.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
        /// <summary>
        /// The whole company profile goes out as the third child element.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public CompanyProfileData data;
    }

    [MessageContract(WrapperName="SetCompanyProfile988", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetCompanyProfile988 {
        /// <summary>
        /// This message has the same layout as SetCompanyProfile; only the data type differs.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public string inn;
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=1)] public int reporting_period_id;
        /// <summary>
        /// The 988 company profile takes the third place.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=2)] public CompanyProfileData988 data;
    }

    [MessageContract(WrapperName="GetReportingPeriodList", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetReportingPeriodListRequest {
    }

    [MessageContract(WrapperName="GetReportingPeriodListResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetReportingPeriodListResponse {
        /// <summary>
        /// As with GetRequestList, the request wrapper is empty and the reply is an array, here of
        /// ReportingPeriod.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public ReportingPeriod[] GetReportingPeriodListResult;
    }

    [MessageContract(WrapperName="SetUploadFile", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetUploadFileRequest {
        /// <summary>
        /// Upload fills this object with the file's bare name and its bytes as Base64 text, so the
        /// whole file travels inside this one message body.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public FileObject file_object;
    }

    [MessageContract(WrapperName="SetUploadFileResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class SetUploadFileResponse {
        /// <summary>
        /// FileInfo here resolves to the type in this namespace, not to System.IO.FileInfo, because
        /// this file imports no System.IO. Upload reads its id as the new file id.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public FileInfo SetUploadFileResult;
    }

    [MessageContract(WrapperName="GetFileByID", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetFileByIDRequest {
        /// <summary>
        /// Only the int file id is sent.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public int file_id;
    }

    [MessageContract(WrapperName="GetFileByIDResponse", WrapperNamespace="https://api.reformagkh.ru/api_document_literal", IsWrapped=true)]
    public partial class GetFileByIDResponse {
        /// <summary>
        /// The download answers with the same FileObject type that SetUploadFileRequest sends, so
        /// the file comes back with the name and data fields that Upload fills.
        /// </summary>
        [MessageBodyMember(Namespace="https://api.reformagkh.ru/api_document_literal", Order=0)] public FileObject GetFileByIDResult;
    }
}
