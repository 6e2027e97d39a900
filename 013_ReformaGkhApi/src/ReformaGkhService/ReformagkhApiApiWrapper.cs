#pragma warning disable 1591

namespace ReformaGkhApi.ReformaGkhService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Xml;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.reformagkh.ru/api_document_literal")]
    public enum Okopf {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0 00 00")]
        Item00000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 10 00")]
        Item11000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 10 51")]
        Item11051,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 10 64")]
        Item11064,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 20 00")]
        Item12000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 21 65")]
        Item12165,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 22 00")]
        Item12200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 22 47")]
        Item12247,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 22 67")]
        Item12267,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 23 00")]
        Item12300,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 30 00")]
        Item13000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 40 00")]
        Item14000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 41 00")]
        Item14100,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 41 53")]
        Item14153,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 41 54")]
        Item14154,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 41 55")]
        Item14155,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 42 00")]
        Item14200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 53 00")]
        Item15300,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1 90 00")]
        Item19000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 00")]
        Item20100,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 01")]
        Item20101,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 02")]
        Item20102,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 03")]
        Item20103,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 04")]
        Item20104,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 05")]
        Item20105,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 06")]
        Item20106,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 07")]
        Item20107,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 08")]
        Item20108,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 09")]
        Item20109,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 10")]
        Item20110,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 11")]
        Item20111,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 12")]
        Item20112,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 13")]
        Item20113,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 14")]
        Item20114,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 15")]
        Item20115,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 20")]
        Item20120,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 01 21")]
        Item20121,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 02 00")]
        Item20200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 02 01")]
        Item20201,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 02 02")]
        Item20202,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 02 10")]
        Item20210,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 02 11")]
        Item20211,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 02 17")]
        Item20217,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 00")]
        Item20600,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 01")]
        Item20601,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 03")]
        Item20603,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 04")]
        Item20604,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 05")]
        Item20605,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 06")]
        Item20606,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 07")]
        Item20607,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 08")]
        Item20608,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 09")]
        Item20609,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 10")]
        Item20610,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 11")]
        Item20611,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 12")]
        Item20612,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 13")]
        Item20613,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 14")]
        Item20614,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 15")]
        Item20615,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 16")]
        Item20616,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 17")]
        Item20617,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 18")]
        Item20618,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 19")]
        Item20619,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 06 20")]
        Item20620,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 07 00")]
        Item20700,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 07 01")]
        Item20701,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 07 16")]
        Item20716,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 11 00")]
        Item21100,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2 12 00")]
        Item21200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 01")]
        Item30001,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 02")]
        Item30002,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 03")]
        Item30003,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 04")]
        Item30004,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 05")]
        Item30005,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 06")]
        Item30006,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3 00 08")]
        Item30008,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4 00 01")]
        Item40001,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4 00 02")]
        Item40002,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5 01 00")]
        Item50100,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5 01 01")]
        Item50101,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5 02 00")]
        Item50200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5 02 01")]
        Item50201,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5 02 02")]
        Item50202,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 50 00")]
        Item65000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 51 00")]
        Item65100,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 51 41")]
        Item65141,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 51 42")]
        Item65142,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 51 43")]
        Item65143,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 52 00")]
        Item65200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 52 41")]
        Item65241,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 52 42")]
        Item65242,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6 52 43")]
        Item65243,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 04 00")]
        Item70400,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 04 01")]
        Item70401,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 04 02")]
        Item70402,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 04 03")]
        Item70403,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 04 04")]
        Item70404,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 14 00")]
        Item71400,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 15 00")]
        Item71500,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 16 00")]
        Item71600,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 16 01")]
        Item71601,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 16 02")]
        Item71602,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 16 10")]
        Item71610,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 50 00")]
        Item75000,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 51 00")]
        Item75100,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 51 01")]
        Item75101,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 51 03")]
        Item75103,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 51 04")]
        Item75104,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 52 00")]
        Item75200,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 52 01")]
        Item75201,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 52 03")]
        Item75203,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 52 04")]
        Item75204,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 53 00")]
        Item75300,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 54 00")]
        Item75400,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 54 01")]
        Item75401,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 54 03")]
        Item75403,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 54 04")]
        Item75404,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 55 00")]
        Item75500,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 55 02")]
        Item75502,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7 55 05")]
        Item75505,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5 01 02")]
        Item50102,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.reformagkh.ru/api_document_literal", ConfigurationName="ReformaGkhService.ApiSoapPort")]
    public interface ApiSoapPort {
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#Login", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.LoginResponse Login(ReformaGkhApi.ReformaGkhService.LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#Logout", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Logout();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetRequestList", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetRequestListResponse GetRequestList(ReformaGkhApi.ReformaGkhService.GetRequestListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetRequestForSubmit", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.SetRequestForSubmitResponse SetRequestForSubmit(ReformaGkhApi.ReformaGkhService.SetRequestForSubmitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseInfo", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseInfoResponse GetHouseInfo(ReformaGkhApi.ReformaGkhService.GetHouseInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseProfile", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseProfileResponse1 GetHouseProfile(ReformaGkhApi.ReformaGkhService.GetHouseProfileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseProfile988", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseProfile988Response1 GetHouseProfile988(ReformaGkhApi.ReformaGkhService.GetHouseProfile988Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetHouseProfile", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetHouseProfile(ReformaGkhApi.ReformaGkhService.SetHouseProfile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseProfileSF", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseProfileSFResponse1 GetHouseProfileSF(ReformaGkhApi.ReformaGkhService.GetHouseProfileSFRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseProfileSF988", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseProfileSF988Response1 GetHouseProfileSF988(ReformaGkhApi.ReformaGkhService.GetHouseProfileSF988Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseProfileSFActual", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseProfileSFActualResponse1 GetHouseProfileSFActual(ReformaGkhApi.ReformaGkhService.GetHouseProfileSFActualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseProfileActual", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseProfileActualResponse GetHouseProfileActual(ReformaGkhApi.ReformaGkhService.GetHouseProfileActualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetHouseProfile988", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetHouseProfile988(ReformaGkhApi.ReformaGkhService.SetHouseProfile988 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseList", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseListResponse GetHouseList(ReformaGkhApi.ReformaGkhService.GetHouseListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetHouseListByPage", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetHouseListByPageResponse GetHouseListByPage(ReformaGkhApi.ReformaGkhService.GetHouseListByPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetHouseLinkToOrganization", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetHouseLinkToOrganization(ReformaGkhApi.ReformaGkhService.SetHouseLinkToOrganization request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetNewHouse", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.SetNewHouseResponse SetNewHouse(ReformaGkhApi.ReformaGkhService.SetNewHouseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetUnlinkFromOrganization", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetUnlinkFromOrganization(ReformaGkhApi.ReformaGkhService.SetUnlinkFromOrganization request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetNewCompany", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetNewCompany(ReformaGkhApi.ReformaGkhService.SetNewCompany request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetCompanyProfile", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetCompanyProfileResponse1 GetCompanyProfile(ReformaGkhApi.ReformaGkhService.GetCompanyProfileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetCompanyProfile988", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetCompanyProfile988Response1 GetCompanyProfile988(ReformaGkhApi.ReformaGkhService.GetCompanyProfile988Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetCompanyProfileSF", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetCompanyProfileSFResponse1 GetCompanyProfileSF(ReformaGkhApi.ReformaGkhService.GetCompanyProfileSFRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetCompanyProfileSF988", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetCompanyProfileSF988Response1 GetCompanyProfileSF988(ReformaGkhApi.ReformaGkhService.GetCompanyProfileSF988Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetCompanyProfile", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetCompanyProfile(ReformaGkhApi.ReformaGkhService.SetCompanyProfile request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetCompanyProfile988", IsOneWay=false), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetCompanyProfile988(ReformaGkhApi.ReformaGkhService.SetCompanyProfile988 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetReportingPeriodList", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetReportingPeriodListResponse GetReportingPeriodList(ReformaGkhApi.ReformaGkhService.GetReportingPeriodListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#SetUploadFile", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.SetUploadFileResponse SetUploadFile(ReformaGkhApi.ReformaGkhService.SetUploadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.reformagkh.ru/api_document_literal#GetFileByID", ReplyAction="*"), System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReformaGkhApi.ReformaGkhService.GetFileByIDResponse GetFileByID(ReformaGkhApi.ReformaGkhService.GetFileByIDRequest request);
    }
}

#pragma warning restore 1591
