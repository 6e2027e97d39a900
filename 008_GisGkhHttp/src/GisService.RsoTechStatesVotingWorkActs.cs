/*
 * Wraps HTTP calls for resource-supply agreements (houses, quality metrics, temperatures, feed
 * modes), house technical states, voting protocols and work agreement acts. Each method builds a
 * full URL with httpHelper.GetFullUri from a resource and optional page, page size or guid. It
 * also builds a second path string, serializes the parameters to JsonData, sends them with DoGet,
 * DoPost or DoPut, and deserializes the reply with Newtonsoft.Json. Paged lists come as pairs: one
 * overload fetches a single page, and the other loops from page 1 until a page comes back shorter
 * than the page size. Votes and acts that carry files upload them through UploadFile first and
 * attach the returned content guids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers;
using GisGkhHttp.Helpers.AgreementWork;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.Act;
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.Files;
using FenveVik.Helpers;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.Model.Org;
using GisGkhHttp.Resource;
using FenveVik.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Data;
using System.IO;
using System.Collections.Concurrent;
using ICSharpCode.SharpZipLib.Zip;
using HtmlAgilityPack;
using GisGkhHttp.Model.Houses.TechState;
using GisGkhHttp.Model.Rso.Metric;
using GisGkhHttp.Model.Rso;
using GisGkhHttp.Model.Rso.House;
using GisGkhHttp.Model.Votes;
using GisGkhHttp.Model.Votes.Search;
using GisGkhHttp.Resource.ServiceResources;
using GisGkhHttp.Model.Rso.PVAFM;

namespace GisGkhHttp
{
    public partial class GisService
    {
        #region RSO
        #region House

        /// <summary>
        /// Sends the serialized house data with PUT to the house resource and ignores the reply;
        /// agreementGuid is not part of the URL, path or body.
        /// </summary>
        public void PutRsoHouseEdit(string agreementGuid, RsoHouseData rsoHouseData)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoHouseResource);
            string api = $"/agreements/provider/create";
            httpHelper.DoPut(url, api, rsoHouseData.ToJsonData());
        }

        #endregion
        #region Metric

        /// <summary>
        /// Collects every metric page by calling the single-page overload with page 1, 2, 3 and so
        /// on. The loop stops at the first page whose length differs from pageSize. "GENERAL"
        /// metrics use pages of 100 and all other types use 10. For example, 25 non-general metrics
        /// take pages of 10, 10 and 5, and the loop ends after the third. Exactly 20 metrics cost a
        /// third request that returns 0. Each page's ElementList must be non-null, since AddRange
        /// throws on null.
        /// </summary>
        public RsoMetricSearchResult GetRsoMetricList(string agreementGuid, string agreementVersionNumber, string metricType, string houseGuid = null)
        {
            int page = 1;
            int pageSize;
            if (metricType == "GENERAL")
            {
                pageSize = 100;
            }
            else
            {
                pageSize = 10;
            }

            List<RsoMetricData> rsoMetricDatas = new List<RsoMetricData>();

            RsoMetricData[] rsoMetricListPart;

            do
            {
                rsoMetricListPart = GetRsoMetricList(page, pageSize, agreementGuid, agreementVersionNumber, metricType, houseGuid).ElementList;
                rsoMetricDatas.AddRange(rsoMetricListPart);
                page++;
            } while (rsoMetricListPart.Count() == pageSize);

            // Returns a new result object holding only the merged ElementList; any other fields
            // from the per-page results are not carried over.
            return new RsoMetricSearchResult()
            {
                ElementList = rsoMetricDatas.ToArray()
            };
        }

        /// <summary>
        /// Fetches one page of metrics. The page and page size go into the URL, and the agreement,
        /// version and metric type go into the JSON body.
        /// </summary>
        internal RsoMetricSearchResult GetRsoMetricList(int page, int itemsPerPage, string agreementGuid, string agreementVersionNumber, string metricType, string houseGuid)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoMetricSearchResource, page, itemsPerPage);
            string api = $"/agreements/provider/edit/{agreementGuid}/quality";
            Dictionary<string, object> metricSearchParams = new Dictionary<string, object>()
            {
                {"agreementGuid",agreementGuid },
                {"version", agreementVersionNumber },
                {"metricType", metricType }
            };

            // rsoHouseRootGuid is added only for a non-null houseGuid, so without a house the key
            // is absent from the body rather than sent as null.
            if (houseGuid is not null) metricSearchParams.Add("rsoHouseRootGuid", houseGuid);

            JsonData data = metricSearchParams.ToJsonData();
            string response = httpHelper.DoPost(url, api, data);

            // The raw response text is logged under the "httptest" category before
            // deserialization, so it is recorded even if deserialization fails.
            OnLog(response, "httptest");

            return JsonConvert.DeserializeObject<RsoMetricSearchResult>(response);
        }

        /// <summary>
        /// Creates a metric with POST to the edit-metric resource; the reply is discarded.
        /// PutRsoMetric below sends the same body with PUT to the single-edit resource.
        /// </summary>
        public void PostRsoMetric(RsoMetricData rsoMetricData, string rsoAgreementGuid)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoEditMetricResource);
            string api = $"/agreements/provider/edit/{rsoAgreementGuid}/quality";

            JsonData data = rsoMetricData.ToJsonData();

            httpHelper.DoPost(url, api, data);
        }

        /// <summary>
        /// Updates one metric with PUT. The agreement guid only shapes the path string; the metric
        /// itself comes from rsoMetricData.
        /// </summary>
        public void PutRsoMetric(RsoMetricData rsoMetricData, string rsoAgreementGuid)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoSingleEditMetricResource);
            string api = $"/agreements/provider/edit/{rsoAgreementGuid}/quality";

            JsonData data = rsoMetricData.ToJsonData();

            httpHelper.DoPut(url, api, data);
        }

        #endregion
        #region Temperature

        /// <summary>
        /// Gathers every temperature page with a fixed page size of 10. It stops when a page
        /// returns fewer or more than 10 entries, so 10 entries in total cost two requests, the
        /// second returning 0.
        /// </summary>
        public TemperatureDataDTO[] GetRsoTemperatureList(string agreementGuid, string houseGuid = null)
        {
            int page = 1;
            int pageSize = 10;
            List<TemperatureDataDTO> rsoTemperatureDatas = new List<TemperatureDataDTO>();

            TemperatureDataDTO[] rsoTemperatureListPart;

            do
            {
                rsoTemperatureListPart = GetRsoTemperatureList(page, pageSize, agreementGuid, houseGuid);
                rsoTemperatureDatas.AddRange(rsoTemperatureListPart);
                page++;
            } while (rsoTemperatureListPart.Count() == pageSize);

            return rsoTemperatureDatas.ToArray();
        }

        /// <summary>
        /// Fetches one temperature page. The body carries only the agreement guid, plus the house
        /// guid when one is given; unlike the metric search, no version is sent.
        /// </summary>
        internal TemperatureDataDTO[] GetRsoTemperatureList(int page, int itemsPerPage, string agreementGuid, string houseGuid = null)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoTemperatureSearchResource, page, itemsPerPage);
            string api = $"/agreements/provider/edit/{agreementGuid}/quality";
            Dictionary<string, object> searchParams = new Dictionary<string, object>()
            {
                {"agreementGuid",agreementGuid }
            };

            if (houseGuid is not null) searchParams.Add("rsoHouseRootGuid", houseGuid);

            JsonData data = searchParams.ToJsonData();
            string response = httpHelper.DoPost(url, api, data);
            OnLog(response, "httptest");

            return JsonConvert.DeserializeObject<TemperatureDataDTO[]>(response);
        }

        public void PostRsoEditTemperature(RsoTemperatureEdit rsoTemperatureEdit)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoEditTemperatureResource);
            // The path uses the AgreementGuid stored on the edit object, so that property must be
            // set before the call.
            string api = $"/agreements/provider/edit/{rsoTemperatureEdit.AgreementGuid}/quality";

            JsonData data = rsoTemperatureEdit.ToJsonData();

            httpHelper.DoPost(url, api, data);
        }
        #endregion
        #region PVA/FM

        /// <summary>
        /// Reads the feed modes for one agreement version in a single unpaged POST, with the guid
        /// and version in the body, and logs the raw reply.
        /// </summary>
        public FeedModeDTO[] GetRsoFeed(string guid, string version)
        {
            string url = httpHelper.GetFullUri(RsoService.RsoFeedResource);
            string api = $"/agreements/provider/edit/{guid}/info";

            Dictionary<string, object> searchParams = new Dictionary<string, object>()
            {
                {"agreementGuid", guid},
                {"version", version }
            };


            JsonData data = searchParams.ToJsonData();
            string response = httpHelper.DoPost(url, api, data);
            OnLog(response, "httptest");

            return JsonConvert.DeserializeObject<FeedModeDTO[]>(response);
        }
        #endregion
        #endregion
        #region Housing
        /// <summary>
        /// Searches technical states of one house in a single unpaged request. Besides the house
        /// guid, the body always sends countVersionsAmount true, an empty date string and an empty
        /// statuses array.
        /// </summary>
        public TechStatesSearchResult GetTechStatesList(string houseGuid)
        {
            string url = httpHelper.GetFullUri(TechStatesService.SearchResource);
            string api = $"/tech-state/techs";
            Dictionary<string, object> searchParams = new Dictionary<string, object>() {
                {"countVersionsAmount" , true },
                {"date" , "" },
                {"guidHouse" , houseGuid },
                {"statuses" , new object[]{ } }
            };
            JsonData data = searchParams.ToJsonData();
            string response = httpHelper.DoPost(url, api, data);
            OnLog(response, "httptest");          
            return JsonConvert.DeserializeObject<TechStatesSearchResult>(response);
        }

        /// <summary>
        /// Creates or edits a technical state with POST. The reply is read as a TechStatesData
        /// wrapper, and only its TechStateDto is returned.
        /// </summary>
        public TechStateDto TechStatesAddandEdit(TechStatesNewAndEdit techStates)
        {
            string url = httpHelper.GetFullUri(TechStatesService.AddAndEditResource);
            string api = $"/tech-state/techs";
            JsonData data = techStates.ToJsonData();
            string response = httpHelper.DoPost(url, api, data);
            return JsonConvert.DeserializeObject<TechStatesData>(response).TechStateDto;
        }

        /// <summary>
        /// Publishes a technical state with PUT. The body is rebuilt from the dto's guid, house
        /// guid and last edit date, plus a logInfo name taken from Element.GetText(), so Element
        /// must be non-null.
        /// </summary>
        public TechStateDto TechStatesPublish(TechStateDto techStates)
        {
            string url = httpHelper.GetFullUri(TechStatesService.PublishResource);
            string api = $"/tech-state/techs";
            Dictionary<string, object> publishParams = new Dictionary<string, object>
            {
                { "guid", techStates.Guid },
                { "guidHouse", techStates.GuidHouse },
                { "lastEditDate", techStates.LastEditDate },
                { "logInfo", new Dictionary<string, object>
                    {
                        {"name", techStates.Element.GetText()}
                    }
                }
            };
            JsonData data = publishParams.ToJsonData();
            string response = httpHelper.DoPut(url, api, data);
            return JsonConvert.DeserializeObject<TechStatesData>(response).TechStateDto;
        }

        /// <summary>
        /// Annuls a technical state. It sends the same PUT to the same PublishResource with the
        /// same fields as TechStatesPublish, plus a "reason" key; only that key differs between the
        /// two requests.
        /// </summary>
        public TechStateDto TechStatesAnnul(TechStateDto techStates, string reason)
        {
            string url = httpHelper.GetFullUri(TechStatesService.PublishResource);
            string api = $"/tech-state/techs";
            Dictionary<string, object> publishParams = new Dictionary<string, object>
            {
                { "guid", techStates.Guid },
                { "guidHouse", techStates.GuidHouse },
                { "lastEditDate", techStates.LastEditDate },
                { "logInfo", new Dictionary<string, object>
                    {
                        {"name", techStates.Element.GetText()}
                    }
                },
                { "reason", reason}
            };
            JsonData data = publishParams.ToJsonData();
            string response = httpHelper.DoPut(url, api, data);
            return JsonConvert.DeserializeObject<TechStatesData>(response).TechStateDto;
        }
        #endregion
        #region Voting

        /// <summary>
        /// Fetches one page of votes for a house, using search parameters from
        /// VotesSearchParams.GetAgreementRentSearchParams. Deserialization errors are routed to
        /// NewtonsoftErrorHandler through the serializer settings.
        /// </summary>
        public Votes GetVotesAgreementRent(string houseGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            string url = httpHelper.GetFullUri(VotingService.findVotingProtocolResource, page, itemsPerPage);
            string api = $"/voting/search";

            JsonData data = new JsonData(JsonConvert.SerializeObject(VotesSearchParams.GetAgreementRentSearchParams(houseGuid)));
            string votes = httpHelper.DoPost(url, api, data);

            return JsonConvert.DeserializeObject<Votes>(votes, new JsonSerializerSettings() { Error = NewtonsoftErrorHandler });
        }


        /// <summary>
        /// Merges all rent-vote pages for a house. A null Items array is tolerated: it adds nothing
        /// and ends the loop. Otherwise the loop ends when a page is shorter than itemsPerPage,
        /// which defaults to GisResourceDefines.GET_LIMIT.
        /// </summary>
        public Votes GetVotesAgreementRent(string houseGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            List<VotingItem> votes = new List<VotingItem>();

            VotingItem[] votesPart;

            do
            {
                votesPart = GetVotesAgreementRent(houseGuid, page, itemsPerPage).Items;
                if (votesPart is not null) votes.AddRange(votesPart);
                page++;
            } while (votesPart is not null && votesPart.Count() == itemsPerPage);

            return new Votes()
            {
                Items = votes.ToArray()
            };
        }

        /// <summary>
        /// Fetches one page of votes with the default search parameters and logs the raw reply
        /// before deserializing it with the error handler.
        /// </summary>
        public Votes GetVotes(int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            string url = httpHelper.GetFullUri(VotingService.findVotingProtocolResource, page, itemsPerPage);
            string api = $"/voting/search";

            JsonData data = new JsonData(JsonConvert.SerializeObject(VotesSearchParams.GetDefaultSearchParams()));
            string response = httpHelper.DoPost(url, api, data);
            OnLog(response, "httptest");
            return JsonConvert.DeserializeObject<Votes>(response, new JsonSerializerSettings() { Error = NewtonsoftErrorHandler });
        }

        /// <summary>
        /// Same paging rule as the rent overload: a null Items array or a short page stops the
        /// loop, and only the merged items are returned.
        /// </summary>
        public Votes GetVotes(int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            int page = 1;
            List<VotingItem> votes = new List<VotingItem>();

            VotingItem[] votesPart;

            do
            {
                votesPart = GetVotes(page, itemsPerPage).Items;
                if (votesPart is not null) votes.AddRange(votesPart);
                page++;
            } while (votesPart is not null && votesPart.Count() == itemsPerPage);

            return new Votes()
            {
                Items = votes.ToArray()
            };
        }

        /// <summary>
        /// Creates a voting protocol with attached files. Each file is uploaded in the agreements
        /// context, and only uploads whose Status equals "OK" exactly (case-sensitive) are kept.
        /// Their content guids replace vote.Attachments on the caller's object. ProtocolGuid is
        /// nulled for the request and put back afterwards, but only if DoPost returns.
        /// </summary>
        public VoteData AddVoting(VoteNew vote, string[] fileNames)
        {
            string url = httpHelper.GetFullUri(VotingService.addVotingProtocolResource);
            string api = "/voting/card/create/";

            string protocolGuid = vote.ProtocolGuid;

            // Clearing the guid makes the serialized vote carry a null protocolGuid in the create
            // request.
            vote.ProtocolGuid = null;

            var files = new List<Model.FileData.FileData>();
            foreach (var file in fileNames)
            {
                var upFile = UploadFile(FileContext.agreements, file);
                if (upFile.Status == "OK")
                {
                    files.Add(upFile);
                }
            }

            var attachments = files.Select(file => new VoteAttachment
            {
                ContentGuid = file.FileInfo.ContentGuid
            });
            // Any attachments already on the vote are overwritten, and they remain on the caller's
            // object after the call.
            vote.Attachments = attachments.ToArray();

            JsonData data = new JsonData(JsonConvert.SerializeObject(vote));
            string response = httpHelper.DoPost(url, api, data);

            vote.ProtocolGuid = protocolGuid;
            
            return JsonConvert.DeserializeObject<VoteData>(response);
        }

        /// <summary>
        /// Creates a voting protocol without uploads and returns the reply deserialized as VoteNew.
        /// As in the file overload, ProtocolGuid is cleared only for the duration of the POST.
        /// </summary>
        public VoteNew AddVoting(VoteNew vote)
        {
            string url = httpHelper.GetFullUri(VotingService.addVotingProtocolResource);
            string api = "/voting/card/create/";

            string protocolGuid = vote.ProtocolGuid;

            vote.ProtocolGuid = null;

            string response = httpHelper.DoPost(url, api, vote.ToJsonData());

            vote.ProtocolGuid = protocolGuid;
            return JsonConvert.DeserializeObject<VoteNew>(response);
        }

        /// <summary>
        /// Loads one protocol by GET, with the guid used both in the full URL and in the path
        /// string, and logs the raw reply.
        /// </summary>
        public VoteData GetVoteProtocolDetails(string protocolGuid)
        {
            string url = httpHelper.GetFullUri(VotingService.findVotingResource, protocolGuid);
            string api = $"/voting/card/edit/{protocolGuid}";
            string response = httpHelper.DoGet(url, api);
            OnLog(response, "httptest");
            return JsonConvert.DeserializeObject<VoteData>(response);
        }

        /// <summary>
        /// Convenience overload that looks up details by the item's ProtocolGuid.
        /// </summary>
        public VoteData GetVoteProtocolDetails(VotingItem voting)
        {
            return GetVoteProtocolDetails(voting.ProtocolGuid);
        }

        /// <summary>
        /// Signs a protocol with PUT. The body is just {"protocolGuid": ...}, and the path string
        /// reuses the search path.
        /// </summary>
        public void VoteSign(string protocolGuid)
        {
            string url = httpHelper.GetFullUri(VotingService.signVotingProtocolResource);
            string api = $"/voting/search";

            JsonData data = new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>()
            {
                {"protocolGuid", protocolGuid }
            }));
            httpHelper.DoPut(url, api, data);
        }

        /// <summary>
        /// Updates a protocol with PUT, taking the guid for the path from the argument rather than
        /// from the vote. The vote is serialized with JsonConvert directly.
        /// </summary>
        public void EditVoting(string protocolGuid, VoteNew vote)
        {
            string url = httpHelper.GetFullUri(VotingService.updateVotingProtocolResource);
            string api = $"/voting/card/edit/{protocolGuid}";

            JsonData data = new JsonData(JsonConvert.SerializeObject(vote));

            httpHelper.DoPut(url, api, data);
        }

        /// <summary>
        /// Variant that takes the path guid from vote.ProtocolGuid and serializes through
        /// ToJsonData.
        /// </summary>
        public void EditVoting(VoteNew vote)
        {
            string url = httpHelper.GetFullUri(VotingService.updateVotingProtocolResource);
            string api = $"/voting/card/edit/{vote.ProtocolGuid}";


            httpHelper.DoPut(url, api, vote.ToJsonData());
        }

        /// <summary>
        /// Submits changes to an existing protocol with PUT to the change resource, keyed by
        /// changeData.ProtocolGuid.
        /// </summary>
        public void ChangeVoting(VoteNew changeData)
        {
            string url = httpHelper.GetFullUri(VotingService.changeVotingProtocolResource);
            string api = $"/voting/card/change/{changeData.ProtocolGuid}";

            httpHelper.DoPut(url, api, changeData.ToJsonData());
        }

        /// <summary>
        /// Cancels a pending protocol change with a GET, putting the guid in the cancel URL; the
        /// reply is ignored.
        /// </summary>
        public void CancelVoting(string voteGuid)
        {
            string url = httpHelper.GetFullUri(VotingService.cancelVotingProtocolChangeResource, voteGuid);
            string api = $"/voting/card/change/{voteGuid}";

            httpHelper.DoGet(url, api);
        }

        /// <summary>
        /// Converts the loaded VoteData to VoteNew with its constructor, then updates it under the
        /// original ProtocolGuid.
        /// </summary>
        public void EditVoting(VoteData vote)
        {
            VoteNew newVote = new VoteNew(vote);
            EditVoting(vote.ProtocolGuid, newVote);
        }

        #endregion
        #region AgreementWorkAct

        /// <summary>
        /// Fetches one page of acts for a work agreement. The page and size are sent twice, in the
        /// URL and in the body as pageIndex and elementsPerPage. The path string uses the version
        /// info guid, not the agreement guid.
        /// </summary>
        public ActItems GetAgreementWorkActs(string agreementWorkGuid, string versionInfoGuid, int page, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            string url = httpHelper.GetFullUri(WorkActService.searchResource, page, itemsPerPage);
            Dictionary<string, object> searchParams = new Dictionary<string, object>()
            {
                {"workAgreementGuid", agreementWorkGuid },
                {"pageIndex", page },
                {"elementsPerPage", itemsPerPage }
            };

            string api = $"/agreements/work/view/{versionInfoGuid}/info";
            string response = httpHelper.DoPost(url, api, searchParams.ToJsonData());
            return JsonConvert.DeserializeObject<ActItems>(response);
        }

        /// <summary>
        /// Merges all act pages. The empty initial array is always replaced on the first pass, and
        /// the loop stops at the first page shorter than itemsPerPage. Unlike the vote loops, a
        /// null Items array is not tolerated here.
        /// </summary>
        public ActItems GetAgreementWorkActs(string agreementWorkGuid, string versionInfoGuid, int itemsPerPage = GisResourceDefines.GET_LIMIT)
        {
            List<ActItem> actItems = new List<ActItem>();
            int page = 1;
            ActItem[] actItemsPart = new ActItem[] { };


            do
            {
                actItemsPart = GetAgreementWorkActs(agreementWorkGuid, versionInfoGuid, page, itemsPerPage).Items;
                actItems.AddRange(actItemsPart);
                page++;
            } while (actItemsPart.Count() == itemsPerPage);

            return new ActItems()
            {
                Items = actItems.ToArray()
            };
        }

        /// <summary>
        /// Uses the item's Guid and VersionInfoDTO.Guid with the default page size; VersionInfoDTO
        /// must be non-null.
        /// </summary>
        public ActItems GetAgreementWorkActs(AgreementWorkItem agreementWorkItem)
        {
            return GetAgreementWorkActs(agreementWorkItem.Guid, agreementWorkItem.VersionInfoDTO.Guid);
        }

        public ActItems GetAgreementWorkActs(AgreementWorkData agreementWorkData)
        {
            return GetAgreementWorkActs(agreementWorkData.Guid, agreementWorkData.VersionInfoDTO.Guid);
        }

        /// <summary>
        /// Uploads the act's file first. If the upload status is not "OK", compared
        /// case-insensitively, it returns an empty string and sends nothing. Otherwise the act's
        /// AttachmentList is replaced by the single attachment built from the upload, and the raw
        /// POST reply is returned.
        /// </summary>
        public string AddAgreementWorkAct(string agreementGuid, ActItemAdd actItem, string fileName)
        {
            string response = "";

            Model.FileData.FileData fileData = UploadFile(FileContext.agreements, fileName);
            if (fileData.Status.ToUpper() != "OK") return response;

            AttachmentList attachmentList = AgreementWorkHelper.AttachmentCreate(fileData);
            actItem.AttachmentList = new[]
            {
                attachmentList
            };
            
            string api = $"/agreements/work/act/create/{agreementGuid}";
            string url = httpHelper.GetFullUri(WorkActService.agreementActionResource);
            
            JsonData data = new JsonData(JsonConvert.SerializeObject(actItem));
            response = httpHelper.DoPost(url, api, data);
            return response;
        }

        /// <summary>
        /// Creates an act from an already prepared ActItem, using its WorkAgreementGuid in the
        /// path. ToString on the string reply returns the same text.
        /// </summary>
        public string AddAgreementWorkAct(ActItem actItem)
        {
            string url = httpHelper.GetFullUri(WorkActService.agreementActionResource);
            string api = $"/agreements/work/act/create/{actItem.WorkAgreementGuid}";
            string response = httpHelper.DoPost(url, api, actItem.ToJsonData());

            return response.ToString();
        }

        /// <summary>
        /// Edits an act with PUT to the same resource and create path used by AddAgreementWorkAct,
        /// and returns the raw reply.
        /// </summary>
        public string EditAgreementWorkAct(ActItem actItem)
        {
            string url = httpHelper.GetFullUri(WorkActService.agreementActionResource);
            string api = $"/agreements/work/act/create/{actItem.WorkAgreementGuid}";

            return httpHelper.DoPut(url, api, actItem.ToJsonData()).ToString();
        }

        /// <summary>
        /// Approves one act with PUT. The act guid is in the URL and no body is sent.
        /// </summary>
        public void ApproveAgreementWorkAct(string agreementGuid, string actGuid)
        {
            string url = httpHelper.GetFullUri(WorkActService.approvalResource, actGuid);
            string api = $"/agreements/work/edit/{agreementGuid}/acts";
            httpHelper.DoPut(url, api, null);
        }

        /// <summary>
        /// Clears out an agreement's acts. It loads all of them, deletes those in DRAFT status and
        /// annuls those in APPROVED status with a fixed reason text. Acts in any other status are
        /// left alone. Status is upper-cased before comparing, so it must not be null.
        /// </summary>
        public void DeleteAgreementWorkAct(AgreementWorkData agreementWorkData)
        {
            foreach (var actItem in GetAgreementWorkActs(agreementWorkData).Items)
            {
                if (actItem.Status.ToUpper() == "DRAFT")
                    DeleteAgreementWorkAct(actItem.Guid, agreementWorkData);
                else if (actItem.Status.ToUpper() == "APPROVED")
                    AnnulmentAgreementWorkAct(actItem.Guid, agreementWorkData.Guid, "Удаление договора");
            }


        }
        /// <summary>
        /// Annuls an act with PUT. The body holds documentGuid and a terminationReason object whose
        /// only field is name.
        /// </summary>
        public void AnnulmentAgreementWorkAct(string actGuid, string agreementGuid, string terminationReason)
        {
            string url = httpHelper.GetFullUri(WorkActService.annulWorkActResource);
            string api = $"/agreements/work/edit/{agreementGuid}/acts";
            var reason = new Dictionary<string, object>()
            {
                { "name", terminationReason }
            };
            JsonData data = new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>()
            {
                {"documentGuid", actGuid },
                {"terminationReason", reason}
            }));
            httpHelper.DoPut(url, api, data);

        }

        /// <summary>
        /// Deletes a draft act with PUT. The act guid goes into the URL, the path string uses the
        /// agreement's version info guid, and no body is sent.
        /// </summary>
        public void DeleteAgreementWorkAct(string actGuid, AgreementWorkData agreementWorkData)
        {
            string url = httpHelper.GetFullUri(WorkActService.agreementRemoveResource, actGuid);
            string api = $"/agreements/work/view/{agreementWorkData.VersionInfoDTO.Guid}/acts";

            httpHelper.DoPut(url, api, null);
        }

        #endregion
    }
}
