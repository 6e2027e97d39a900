/*
 * Adds to GisService thin wrappers over the portal's HTTP API and three EventArgs types for log
 * messages, MKD lists and template reads. Each wrapper asks httpHelper for a full URI built from a
 * resource constant and picks a path string such as "/workplanning", "/eServices",
 * "/volumequality/" or "/org-nsi/…". It sends a body serialized with ToJsonData and parses the
 * reply with Newtonsoft.Json into a model type. Several calls pass the raw response to OnLog at
 * Info level before parsing it. The tree builders combine root and child lookups and make one
 * request per node that has children, so the number of requests grows with the size of the
 * dictionary.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Votes;
using GisGkhHttp.Resource;
using FenveVik;
using FenveVik.Helpers;
using FenveVik.Logging;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Message and IncludeTimeStamp have internal setters, so only this assembly fills them and
        /// event handlers can only read them.
        /// </summary>
        public class LogEventArgs
            : EventArgs
        {
            public string Message { get; internal set; }
            public bool IncludeTimeStamp { get; internal set; }
        }
        /// <summary>
        /// Unlike the other two argument types, every property here has a public setter, so a
        /// subscriber can assign MkdList itself.
        /// </summary>
        public class GetMkdListEventArgs
            : EventArgs
        {
            /// <summary>
            /// MKD_ID, Tag and HomeRow are typed as object, so any value fits and whoever reads
            /// them must cast to the concrete type.
            /// </summary>
            public class MkdListItem
            {
                public object MKD_ID { get; set; }
                public string Address { get; set; }
                public object Tag { get; set; }
                public string MKDFolderName { get; set; }
                public object HomeRow { get; set; }
            }
            public MkdListItem[] MkdList { get; set; }
        }
        /// <summary>
        /// The request fields MKD_ID, Template and ReturnValueType are set internally, while
        /// ReturnValue and Tag are public so a handler can write its result back. ReturnValueType
        /// states the expected type, but nothing here checks ReturnValue against it.
        /// </summary>
        public class ReadTemplateEventArgs
           : EventArgs
        {
            /// <summary>
            /// Nullable, so a template read can be raised without any MKD id.
            /// </summary>
            public long? MKD_ID { get; internal set; }
            public string Template { get; internal set; }
            public Type ReturnValueType { get; internal set; }
            public object ReturnValue { get; set; }
            public object Tag { get; set; }
        }
        /// <summary>
        /// Unlike the other workplanning calls, this one sends PUT instead of POST and parses the
        /// reply as WorkFixingResult without logging it.
        /// </summary>
        public WorkFixingResult WorkFixAddOrEdit(WorkFixing createData) {
            String uri = httpHelper.GetFullUri(WorkPlanningService.fixWorksResource);
            string resource = "/workplanning";
            return JsonConvert.DeserializeObject<WorkFixingResult>(httpHelper.DoPut(uri, resource, createData.ToJsonData()));
        }
        /// <summary>
        /// The raw response is logged before deserializing, so a log entry exists even when parsing
        /// the reply throws.
        /// </summary>
        public WorkEstimation GetEstimationPeriod(WorkEstimationRequest request)
        {
            String uri = httpHelper.GetFullUri(WorkPlanningService.findEstimationResource);
            string resource = "/workplanning";
            string response = httpHelper.DoPost(uri, resource, request.ToJsonData());
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<WorkEstimation>(response);
        }
        /// <summary>
        /// Posts the request body and parses the reply as ViolationActResult without logging it.
        /// </summary>
        public ViolationActResult GetViolationActs(ViolationActRequest request)
        {
            String uri = httpHelper.GetFullUri(WorkPlanningService.findEstimationActsResource);
            string resource = "/workplanning";
            return JsonConvert.DeserializeObject<ViolationActResult>(httpHelper.DoPost(uri, resource, request.ToJsonData()));
        }
        /// <summary>
        /// Approve and save both post a WorkEstimation and parse the reply as WorkEstimation; only
        /// the resource constant differs between them.
        /// </summary>
        public WorkEstimation EstimationApprove(WorkEstimation workEstimationData)
        {
            String uri = httpHelper.GetFullUri(WorkPlanningService.approveEstimationResource);
            string resource = "/workplanning";
            return JsonConvert.DeserializeObject<WorkEstimation>(httpHelper.DoPost(uri, resource, workEstimationData.ToJsonData()));
        }
        public WorkEstimation EstimationSave(WorkEstimation createData)
        {
            String uri = httpHelper.GetFullUri(WorkPlanningService.saveEstimationResource);
            string resource = "/workplanning";
            return JsonConvert.DeserializeObject<WorkEstimation>(httpHelper.DoPost(uri, resource, createData.ToJsonData()));
        }
        /// <summary>
        /// Wraps the single house GUID in a ReportingPeriodRequest because the endpoint expects a
        /// JSON object, not a bare value.
        /// </summary>
        public ReportingPeriods GetReportingPeriods(string houseGuid)
        {
            String uri = httpHelper.GetFullUri(WorkPlanningService.findWorkReportingPeriodsResource);
            string resource = "/workplanning";
            var reportingPeds = new ReportingPeriodRequest() { HouseGuid = houseGuid };
            string response = httpHelper.DoPost(uri, resource, reportingPeds.ToJsonData());
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<ReportingPeriods>(response);
        }
        public MunicipalServiceOkeiLinkResource GetNsiTariffMunicipalLink()
        {
            String uri = httpHelper.GetFullUri(NsiTariffService.FindPaidResourceMunicipalServiceOkeiLinkResource);
            string resource = "/volumequality/";
            // The body is nested as {"nsiType": {"classType": "…", "actual": true}}, with actual
            // as a JSON boolean. This path has a trailing slash, unlike the others in this file.
            Dictionary<string, object> nsiType = new Dictionary<string, object>()
            {
                {"nsiType", new Dictionary<string, object>()
                    {
                        {"classType", "ru.lanit.hcs.nsi.api.dto.PaidResourceMunicipalServiceOkeiLink"},
                        {"actual", true}
                    }
                }
            };

            string response = httpHelper.DoPost(uri, resource, nsiType.ToJsonData());
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<MunicipalServiceOkeiLinkResource>(response);
        }
        public MajorRepairsFormingMethodResult GetNsiVotingMajorRepairsFormingMethods()
        {
            string uri = httpHelper.GetFullUri(NsiVotingService.votingMajorReparingForminMethodsResource);
            var resource = "/eServices";
            // Builds the same nsiType shape as GetNsiTariffMunicipalLink, but with a typed request
            // object instead of dictionaries, and sends it to "/eServices".
            var requestData = new MajorRepairsFormingMethodRequest
            {
                NsiType = new NsiType()
                {
                    Actual = true,
                    ClassType = "ru.lanit.hcs.nsi.api.dto.MajorRepairsFormingMethod",
                }
            };
            var response = httpHelper.DoPost(uri, resource, requestData.ToJsonData());
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<MajorRepairsFormingMethodResult>(response);
        }

        #region Оргнси

        /// <summary>
        /// Here "actual" is sent as the string "ACTIVE" rather than a boolean, and the reply is
        /// parsed directly as an array of dictionary nodes.
        /// </summary>
        public NsiDefaultType[] GetAdditionalServices()
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.rootResource);
            var mesData = new Dictionary<string, object>
            {
                { "actual", "ACTIVE"},
                { "nsiObjectName", "AdditionalServiceType"}
            };
            var resource = "/eServices";
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(httpHelper.DoPost(uri, resource, mesData.ToJsonData()));
        }

        /// <summary>
        /// The second GetFullUri argument is true for the entity endpoints here, unlike the record
        /// delete/restore calls. Add uses POST and Edit uses PUT on the same URI, and the response
        /// is discarded.
        /// </summary>
        public void AdditionalServiceAdd(AdditionalServiceCreateData createData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.AdditionalServiceType, true);
            var resource = "/org-nsi/AdditionalServiceType";
            httpHelper.DoPost(uri, resource, createData.ToJsonData());
        }
        public void AdditionalServiceEdit(AdditionalServiceCreateData editData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.AdditionalServiceType, true);
            var resource = "/org-nsi/AdditionalServiceType";
            httpHelper.DoPut(uri, resource, editData.ToJsonData());
        }

        /// <summary>
        /// Delete and restore share the generic recordDelete/recordRestore resources across entity
        /// types. The path string is what tells them apart, so it must match the record's
        /// dictionary.
        /// </summary>
        public void AdditionalServiceRemove(AdditionalServiceRemovalData removeData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.recordDeleteResource);
            var resource = "/org-nsi/AdditionalServiceType";
            httpHelper.DoPut(uri, resource, removeData.ToJsonData());
        }

        public void AdditionalServiceRestore(AdditionalServiceRecoverData restoreData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.recordRestoreResource);
            var resource = "/org-nsi/AdditionalServiceType";
            httpHelper.DoPut(uri, resource, restoreData.ToJsonData());
        }

        /// <summary>
        /// Same POST-to-create pattern as AdditionalServiceAdd, aimed at the MunicipalService path;
        /// nothing is returned.
        /// </summary>
        public void MunicipalServiceAdd(MunipalServiceCreateData createData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.MainMunicipalService, true);
            var resource = "/org-nsi/MunicipalService";
            httpHelper.DoPost(uri, resource, createData.ToJsonData());
        }

        public void MunicipalServiceEdit(MunipalServiceCreateData createData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.MainMunicipalService, true);
            var resource = "/org-nsi/MunicipalService";
            httpHelper.DoPut(uri, resource, createData.ToJsonData());
        }

        /// <summary>
        /// Uses the shared restore resource; only the "/org-nsi/MunicipalService" path ties the
        /// call to municipal services.
        /// </summary>
        public void MunicipalServiceRestore(MunipalServiceRecoverData restoreData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.recordRestoreResource);
            var resource = "/org-nsi/MunicipalService";
            httpHelper.DoPut(uri, resource, restoreData.ToJsonData());
        }
        public void MunicipalServiceRemove(MunipalServiceRemovalData removeData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.recordDeleteResource);
            var resource = "/org-nsi/MunicipalService";
            httpHelper.DoPut(uri, resource, removeData.ToJsonData());
        }
        /// <summary>
        /// The endpoint replies with an array even for one record. SingleOrDefault returns null
        /// when the array is empty and throws InvalidOperationException when it holds more than one
        /// element.
        /// </summary>
        public OrgServiceData GetOrganizationWork(string guid, string code)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.worksResource, guid, code);
            var resource = "/org-nsi/OrganizationWork";
            var response = httpHelper.DoGet(uri, resource);
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<OrgServiceData[]>(response).SingleOrDefault();
        }
        /// <summary>
        /// Fetches the full list from worksResource_ALL with a GET and parses it without logging.
        /// </summary>
        public OrgServiceData[] GetOrganizationWorks()
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.worksResource_ALL);
            var resource = "/org-nsi/OrganizationWork";
            return JsonConvert.DeserializeObject<OrgServiceData[]>(httpHelper.DoGet(uri, resource));
        }

        public void OrgServiceRestore(OrgServiceRecoverData restoreData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.recordRestoreResource);
            var resource = "/org-nsi/OrganizationWork";
            httpHelper.DoPut(uri, resource, restoreData.ToJsonData());
        }
        public void OrgServiceRemove(OrgServiceRemovalData removeData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.recordDeleteResource);
            var resource = "/org-nsi/OrganizationWork";
            httpHelper.DoPut(uri, resource, removeData.ToJsonData());
        }
        /// <summary>
        /// Returns the raw response text unparsed; calling ToString on a string yields the same
        /// string.
        /// </summary>
        public string OrgServiceAdd(OrgServiceCreateOrEditData orgServiceCreateData) {
            String uri = httpHelper.GetFullUri(OrgNsiService.OrganizationWork, true);
            var resource = "/org-nsi/OrganizationWork";
            return httpHelper.DoPost(uri, resource, orgServiceCreateData.ToJsonData()).ToString();
        }
        public string OrgServiceEdit(OrgServiceCreateOrEditData orgServiceCreateData)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.OrganizationWork, true);
            var resource = "/org-nsi/OrganizationWork";
            return httpHelper.DoPut(uri, resource, orgServiceCreateData.ToJsonData()).ToString();
        }
        /// <summary>
        /// stateType is appended to "/org-nsi/" as given, so it must be the exact dictionary name
        /// the server expects.
        /// </summary>
        public NsiDefaultType[] GetNsiOrgNodesChildren(DictionaryNodeRequest request,string stateType)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.childrenResource);
            var resource = "/org-nsi/" + stateType;
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(httpHelper.DoPost(uri, resource, request.ToJsonData()));
        }
        /// <summary>
        /// Depth-first walk that adds each child's descendants before the child itself, giving
        /// post-order output. For B with child C, where C has no children, passing [B] yields [C,
        /// B]. Children fetched from the server are filtered to ACTIVE, but the array passed in is
        /// not. The fetches go through GetNodeChilds, which always uses the OrganizationWork path
        /// whatever nsiObjectName says.
        /// </summary>
        public NsiDefaultType[] GetOrgNsiChildsRecursive(NsiDefaultType[] childs, string nsiObjectName)
        {
            var tree = new List<NsiDefaultType>();
            foreach (var child in childs)
            {
                if (child.HasChildren)
                {
                    var depchilds = GetNodeChilds(nsiObjectName, child.Guid).Where(p => p.Status == NsiStatus.ACTIVE).ToArray();
                    tree.AddRange(GetOrgNsiChildsRecursive(depchilds, nsiObjectName));
                }
                tree.Add(child);
            }
            return tree.ToArray();
        }
        /// <summary>
        /// Same request as GetNsiOrgNodesChildren, but to the root resource, so the reply holds the
        /// top-level nodes of the named dictionary.
        /// </summary>
        public NsiDefaultType[] GetNsiOrgNodesRoots(DictionaryNodeRequest request, string serviceType)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.rootResource);
            var resource = "/org-nsi/" + serviceType;
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(httpHelper.DoPost(uri, resource, request.ToJsonData()).ToString());
        }
        /// <summary>
        /// Asks for root nodes with "name" set to null and a fixed OrganizationWork path; only
        /// nsiObjectName selects the dictionary.
        /// </summary>
        public NsiDefaultType[] GetNodeRoots(string nsiObjectName)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.rootResource);
            var resource = "/org-nsi/OrganizationWork";
            var mesData = new Dictionary<string, object>
            {
                { "name", null },
                { "nsiObjectName", nsiObjectName}
            };
            var response = httpHelper.DoPost(uri, resource, mesData.ToJsonData());
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(response);
        }
        /// <summary>
        /// Nodes with children are not added themselves; only what GetNsiChilds returns for their
        /// children goes into the result. Nodes without children are added as they are.
        /// </summary>
        public NsiDefaultType[] GetOrgNsiRootsAndChilds(DictionaryNodeRequest nodeRequest, string serviceType)
        {
            List<NsiDefaultType> result = new List<NsiDefaultType>();
            foreach (var node in GetNsiOrgNodesRoots(nodeRequest, serviceType).ToList())
            {
                if (node.HasChildren)
                {
                    // This writes to the caller's request object, so after the loop ParentGuid
                    // holds the GUID of the last root that had children.
                    nodeRequest.ParentGuid = node.Guid;
                    var childs = GetNsiOrgNodesChildren(nodeRequest, serviceType);
                    result.AddRange(GetNsiChilds(childs, nodeRequest, serviceType));
                }
                else
                {
                    result.Add(node);
                }
            }
            return result.ToArray();
        }
        /// <summary>
        /// Always posts to the OrganizationWork path; nsiObjectName in the body is what selects the
        /// dictionary.
        /// </summary>
        public NsiDefaultType[] GetNodeChilds(string nsiObjectName, string parentGuid)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.childrenResource);
            var resource = "/org-nsi/OrganizationWork";
            var mesData = new Dictionary<string, object>
            {
                { "nsiObjectName", nsiObjectName},
                { "parentGuid", parentGuid}
            };
            var response = httpHelper.DoPost(uri, resource, mesData.ToJsonData());
            this.OnLog(response, "httptest", LogLevel.Info, true);
            return JsonConvert.DeserializeObject<NsiDefaultType[]>(response);
        }
        /// <summary>
        /// The status goes in as a query string added to the URI, so the resource URI must not
        /// already carry a "?". The default is ACTIVE.
        /// </summary>
        public T[] GetNsiOrgResources<T>(ResourceBase res , NsiStatus status = NsiStatus.ACTIVE)
        {
            String uri = httpHelper.GetFullUri(res, true);
            var resource = "/eServices";
            uri += "?status=" + status.GetText();
            return JsonConvert.DeserializeObject<T[]>(httpHelper.DoGet(uri, resource));
        }
        /// <summary>
        /// Unlike the overload above, every root is kept, placed after its descendants. For root R
        /// with children X and Y, where only X has a child Z, the output is Z, X, Y, R. First-level
        /// children are not filtered by status, while deeper ones are limited to ACTIVE.
        /// </summary>
        public NsiDefaultType[] GetOrgNsiRootsAndChilds(string nsiObjectName)
        {
            List<NsiDefaultType> result = new List<NsiDefaultType>();
            foreach (var node in GetNodeRoots(nsiObjectName).ToList())
            {
                if (node.HasChildren)
                {
                    var childs = GetNodeChilds(nsiObjectName,node.Guid).ToArray(); 
                    result.AddRange( GetOrgNsiChildsRecursive(childs, nsiObjectName));
                }
                result.Add(node);
            }
            return result.ToArray();
        }
        /// <summary>
        /// The dictionary name is appended as a fixed query parameter. The response text is
        /// returned as the next hierarchy code without parsing.
        /// </summary>
        public string GetOrgNsiNextHierarchyCodeAdditionalService()
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.nextHierarchyCodeResource);
            uri +=  "?nsiObjectName=BaseAdditionalService";
            var resource = "/org-nsi/AdditionalServiceType";
            return httpHelper.DoGet(uri,resource).ToString();
        }
        /// <summary>
        /// Same as the additional service variant, but for the OrganizationWork dictionary and
        /// path.
        /// </summary>
        public string GetOrgNsiNextHierarchyCodeOrgService()
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.nextHierarchyCodeResource);
            uri +=  "?nsiObjectName=OrganizationWork";
            var resource = "/org-nsi/OrganizationWork";
            return httpHelper.DoGet(uri,resource).ToString();
        }
        /// <summary>
        /// parentCode and parentGuid are appended to the query as given, so the code is computed
        /// under that parent node.
        /// </summary>
        public string GetOrgNsiNextHierarchyCodeMunicipalService(string parentCode, string parentGuid)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.nextHierarchyCodeResource);
            uri += "?nsiObjectName=OrgMunicipalService";
            uri += "&parentCode=" + parentCode;
            uri += "&parentGuid=" + parentGuid;
            var resource = "/org-nsi/MunicipalService";
            return httpHelper.DoGet(uri, resource).ToString();
        }
        /// <summary>
        /// Passes the path literal straight to DoGet and applies the same SingleOrDefault rule:
        /// null for an empty reply, an exception for more than one element.
        /// </summary>
        public OrgServiceData GetOrganizationWorkTest(string guid)
        {
            String uri = httpHelper.GetFullUri(OrgNsiService.worksResourceTest, guid);
            return JsonConvert.DeserializeObject<OrgServiceData[]>(httpHelper.DoGet(uri, "/org-nsi/OrganizationWork")).SingleOrDefault();
        }
        #endregion

    }
}
