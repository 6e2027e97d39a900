namespace ReformaGkhApi.ReformaGkhService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ApiSoapPortClient : System.ServiceModel.ClientBase<ReformaGkhApi.ReformaGkhService.ApiSoapPort>, ReformaGkhApi.ReformaGkhService.ApiSoapPort
    {
        public ApiSoapPortClient()
        {
        }
        
        public ApiSoapPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public ApiSoapPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public ApiSoapPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public ApiSoapPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.Login(LoginRequest request)
        {
            return base.Channel.Login(request);
        }

        public string Login(string login1, string password)
        {
            LoginRequest inValue = new LoginRequest();
            inValue.login = login1;
            inValue.password = password;
            string retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).Login(inValue).LoginResult;
            return retVal;
        }

        public void Logout()
        {
            base.Channel.Logout();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRequestListResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetRequestList(GetRequestListRequest request)
        {
            return base.Channel.GetRequestList(request);
        }
        
        public RequestState[] GetRequestList()
        {
            GetRequestListRequest inValue = new GetRequestListRequest();
            RequestState[] retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetRequestList(inValue).GetRequestListResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetRequestForSubmitResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetRequestForSubmit(SetRequestForSubmitRequest request)
        {
            return base.Channel.SetRequestForSubmit(request);
        }
        
        public SetRequestForSubmitInnStatus[] SetRequestForSubmit(string[] inns)
        {
            SetRequestForSubmitRequest inValue = new SetRequestForSubmitRequest();
            inValue.inns = inns;
            SetRequestForSubmitInnStatus[] retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetRequestForSubmit(inValue).SetRequestForSubmitResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseInfoResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseInfo(GetHouseInfoRequest request)
        {
            return base.Channel.GetHouseInfo(request);
        }
        
        public HouseInfo[] GetHouseInfo(FiasAddress address)
        {
            GetHouseInfoRequest inValue = new GetHouseInfoRequest();
            inValue.address = address;
            HouseInfo[] retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseInfo(inValue).GetHouseInfoResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseProfileResponse1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseProfile(GetHouseProfileRequest request)
        {
            return base.Channel.GetHouseProfile(request);
        }
        
        public GetHouseProfileResponse GetHouseProfile(int house_id, int reporting_period_id)
        {
            GetHouseProfileRequest inValue = new GetHouseProfileRequest();
            inValue.house_id = house_id;
            inValue.reporting_period_id = reporting_period_id;
            GetHouseProfileResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseProfile(inValue).GetHouseProfileResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseProfile988Response1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseProfile988(GetHouseProfile988Request request)
        {
            return base.Channel.GetHouseProfile988(request);
        }
        
        public GetHouseProfile988Response GetHouseProfile988(int house_id, int reporting_period_id)
        {
            GetHouseProfile988Request inValue = new GetHouseProfile988Request();
            inValue.house_id = house_id;
            inValue.reporting_period_id = reporting_period_id;
            GetHouseProfile988Response retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseProfile988(inValue).GetHouseProfile988Result;
            return retVal;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetHouseProfile(SetHouseProfile request)
        {
            base.Channel.SetHouseProfile(request);
        }
        
        public void SetHouseProfile(int house_id, int reporting_period_id, HouseProfileData data)
        {
            SetHouseProfile inValue = new SetHouseProfile();
            inValue.house_id = house_id;
            inValue.reporting_period_id = reporting_period_id;
            inValue.data = data;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetHouseProfile(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseProfileSFResponse1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseProfileSF(GetHouseProfileSFRequest request)
        {
            return base.Channel.GetHouseProfileSF(request);
        }

        public GetHouseProfileSFResponse GetHouseProfileSF(string region_id, int reporting_period_id, int page_number)
        {
            GetHouseProfileSFRequest inValue = new GetHouseProfileSFRequest();
            inValue.region_id = region_id;
            inValue.reporting_period_id = reporting_period_id;
            inValue.page_number = page_number;
            GetHouseProfileSFResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseProfileSF(inValue).GetHouseProfileSFResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseProfileSF988Response1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseProfileSF988(GetHouseProfileSF988Request request)
        {
            return base.Channel.GetHouseProfileSF988(request);
        }

        public GetHouseProfileSF988Response GetHouseProfileSF988(string region_id, int page_number, int reporting_period_id)
        {
            GetHouseProfileSF988Request inValue = new GetHouseProfileSF988Request();
            inValue.region_id = region_id;
            inValue.page_number = page_number;
            inValue.reporting_period_id = reporting_period_id;
            GetHouseProfileSF988Response retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseProfileSF988(inValue).GetHouseProfileSF988Result;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseProfileSFActualResponse1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseProfileSFActual(GetHouseProfileSFActualRequest request)
        {
            return base.Channel.GetHouseProfileSFActual(request);
        }
        
        public GetHouseProfileSFActualResponse GetHouseProfileSFActual(string region_id, int page_number)
        {
            GetHouseProfileSFActualRequest inValue = new GetHouseProfileSFActualRequest();
            inValue.region_id = region_id;
            inValue.page_number = page_number;
            GetHouseProfileSFActualResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseProfileSFActual(inValue).GetHouseProfileSFActualResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseProfileActualResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseProfileActual(GetHouseProfileActualRequest request)
        {
            return base.Channel.GetHouseProfileActual(request);
        }
        
        public GetHouseProfileResponse GetHouseProfileActual(int house_id, string houseguid)
        {
            GetHouseProfileActualRequest inValue = new GetHouseProfileActualRequest();
            inValue.house_id = house_id;
            inValue.houseguid = houseguid;
            GetHouseProfileResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseProfileActual(inValue).GetHouseProfileActualResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetHouseProfile988(SetHouseProfile988 request)
        {
            base.Channel.SetHouseProfile988(request);
        }
        
        public void SetHouseProfile988(int house_id, int reporting_period_id, HouseProfileData988 data)
        {
            SetHouseProfile988 inValue = new SetHouseProfile988();
            inValue.house_id = house_id;
            inValue.reporting_period_id = reporting_period_id;
            inValue.data = data;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetHouseProfile988(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseListResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseList(GetHouseListRequest request)
        {
            return base.Channel.GetHouseList(request);
        }
        
        public HouseData[] GetHouseList(string inn)
        {
            GetHouseListRequest inValue = new GetHouseListRequest();
            inValue.inn = inn;
            HouseData[] retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseList(inValue).GetHouseListResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHouseListByPageResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetHouseListByPage(GetHouseListByPageRequest request)
        {
            return base.Channel.GetHouseListByPage(request);
        }
        
        public GetHouseListByPageHandlerResponse GetHouseListByPage(string inn, int page_number)
        {
            GetHouseListByPageRequest inValue = new GetHouseListByPageRequest();
            inValue.inn = inn;
            inValue.page_number = page_number;
            GetHouseListByPageHandlerResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetHouseListByPage(inValue).GetHouseListByPageResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetHouseLinkToOrganization(SetHouseLinkToOrganization request)
        {
            base.Channel.SetHouseLinkToOrganization(request);
        }
        
        public void SetHouseLinkToOrganization(int house_id, string inn, System.DateTime date_start, string management_reason)
        {
            SetHouseLinkToOrganization inValue = new SetHouseLinkToOrganization();
            inValue.house_id = house_id;
            inValue.inn = inn;
            inValue.date_start = date_start;
            inValue.management_reason = management_reason;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetHouseLinkToOrganization(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetNewHouseResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetNewHouse(SetNewHouseRequest request)
        {
            return base.Channel.SetNewHouse(request);
        }
        
        public int SetNewHouse(FiasAddress address)
        {
            SetNewHouseRequest inValue = new SetNewHouseRequest();
            inValue.address = address;
            int retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetNewHouse(inValue).SetNewHouseResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetUnlinkFromOrganization(SetUnlinkFromOrganization request)
        {
            base.Channel.SetUnlinkFromOrganization(request);
        }
        
        public void SetUnlinkFromOrganization(UnlinkHouseFromOrganizationData unlink_params)
        {
            SetUnlinkFromOrganization inValue = new SetUnlinkFromOrganization();
            inValue.unlink_params = unlink_params;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetUnlinkFromOrganization(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetNewCompany(SetNewCompany request)
        {
            base.Channel.SetNewCompany(request);
        }

        public void SetNewCompany(string inn, NewCompanyProfileData new_company_data)
        {
            SetNewCompany inValue = new SetNewCompany();
            inValue.inn = inn;
            inValue.new_company_data = new_company_data;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetNewCompany(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCompanyProfileResponse1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetCompanyProfile(GetCompanyProfileRequest request)
        {
            return base.Channel.GetCompanyProfile(request);
        }
        
        public GetCompanyProfileResponse GetCompanyProfile(string inn, int reporting_period_id)
        {
            GetCompanyProfileRequest inValue = new GetCompanyProfileRequest();
            inValue.inn = inn;
            inValue.reporting_period_id = reporting_period_id;
            GetCompanyProfileResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetCompanyProfile(inValue).GetCompanyProfileResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCompanyProfile988Response1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetCompanyProfile988(GetCompanyProfile988Request request)
        {
            return base.Channel.GetCompanyProfile988(request);
        }
        
        public GetCompanyProfile988Response GetCompanyProfile988(string inn, int reporting_period_id)
        {
            GetCompanyProfile988Request inValue = new GetCompanyProfile988Request();
            inValue.inn = inn;
            inValue.reporting_period_id = reporting_period_id;
            GetCompanyProfile988Response retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetCompanyProfile988(inValue).GetCompanyProfile988Result;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCompanyProfileSFResponse1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetCompanyProfileSF(GetCompanyProfileSFRequest request)
        {
            return base.Channel.GetCompanyProfileSF(request);
        }
        
        public GetCompanyProfileSFResponse GetCompanyProfileSF(string region_id, int page_number, int reporting_period_id)
        {
            GetCompanyProfileSFRequest inValue = new GetCompanyProfileSFRequest();
            inValue.region_id = region_id;
            inValue.page_number = page_number;
            inValue.reporting_period_id = reporting_period_id;
            GetCompanyProfileSFResponse retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetCompanyProfileSF(inValue).GetCompanyProfileSFResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCompanyProfileSF988Response1 ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetCompanyProfileSF988(GetCompanyProfileSF988Request request)
        {
            return base.Channel.GetCompanyProfileSF988(request);
        }
        
        public GetCompanyProfileSF988Response GetCompanyProfileSF988(string region_id, int page_number, int reporting_period_id)
        {
            GetCompanyProfileSF988Request inValue = new GetCompanyProfileSF988Request();
            inValue.region_id = region_id;
            inValue.page_number = page_number;
            inValue.reporting_period_id = reporting_period_id;
            GetCompanyProfileSF988Response retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetCompanyProfileSF988(inValue).GetCompanyProfileSF988Result;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetCompanyProfile(SetCompanyProfile request)
        {
            base.Channel.SetCompanyProfile(request);
        }

        public void SetCompanyProfile(string inn, int reporting_period_id, CompanyProfileData data)
        {
            SetCompanyProfile inValue = new SetCompanyProfile();
            inValue.inn = inn;
            inValue.reporting_period_id = reporting_period_id;
            inValue.data = data;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetCompanyProfile(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetCompanyProfile988(SetCompanyProfile988 request)
        {
            base.Channel.SetCompanyProfile988(request);
        }
        
        public void SetCompanyProfile988(string inn, int reporting_period_id, CompanyProfileData988 data)
        {
            SetCompanyProfile988 inValue = new SetCompanyProfile988();
            inValue.inn = inn;
            inValue.reporting_period_id = reporting_period_id;
            inValue.data = data;
            ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetCompanyProfile988(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportingPeriodListResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetReportingPeriodList(GetReportingPeriodListRequest request)
        {
            return base.Channel.GetReportingPeriodList(request);
        }
        
        public ReportingPeriod[] GetReportingPeriodList()
        {
            GetReportingPeriodListRequest inValue = new GetReportingPeriodListRequest();
            ReportingPeriod[] retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetReportingPeriodList(inValue).GetReportingPeriodListResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetUploadFileResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.SetUploadFile(SetUploadFileRequest request)
        {
            return base.Channel.SetUploadFile(request);
        }
        
        public FileInfo SetUploadFile(FileObject file_object)
        {
            SetUploadFileRequest inValue = new SetUploadFileRequest();
            inValue.file_object = file_object;
            FileInfo retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).SetUploadFile(inValue).SetUploadFileResult;
            return retVal;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFileByIDResponse ReformaGkhApi.ReformaGkhService.ApiSoapPort.GetFileByID(GetFileByIDRequest request)
        {
            return base.Channel.GetFileByID(request);
        }
        
        public FileObject GetFileByID(int file_id)
        {
            GetFileByIDRequest inValue = new GetFileByIDRequest();
            inValue.file_id = file_id;
            FileObject retVal = ((ReformaGkhApi.ReformaGkhService.ApiSoapPort)(this)).GetFileByID(inValue).GetFileByIDResult;
            return retVal;
        }
    }
}
