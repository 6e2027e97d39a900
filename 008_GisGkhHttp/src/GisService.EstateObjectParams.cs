/*
 * Reads the parameter tree of a house, premise, lift or room and saves edited parameters through
 * the house service. The public overload with a type code turns that code and the object kind into
 * an applicability value. It then hands off to a private recursive overload that posts one search
 * per tree level and descends into every parameter whose HasChildren is true. The overload taking
 * an applicability directly sends one search through the request-based overload and returns only
 * that first level. SaveEstateObjectParamList posts a save request and ignores the reply.
 */
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using GisGkhHttp.Resource.ServiceResources;
using Newtonsoft.Json;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Получение параметров объекта по коду типа и виду объекта
        /// </summary>
        public List<EstateObjectParam> GetEstateObjectParamList(string guid, string typeCode = null, ObjectType? typeObject = null, EstateObjectParamsRequestType? type = null)
        {
            EstateObjectParamsRequestApplicability? applicability = null;

            // HOUSE and PREMISE need a type code: "1" and "2" select the kind. Any other code
            // leaves applicability null, and the method then returns null.
            if (!string.IsNullOrEmpty(typeCode) && typeObject == ObjectType.HOUSE)
            {
                if (typeCode == "1")
                {
                    applicability = EstateObjectParamsRequestApplicability.APARTMENT_HOUSE;
                }
                else if (typeCode == "2")
                {
                    applicability = EstateObjectParamsRequestApplicability.DWELLING_HOUSE;
                }
            }
            else if (!string.IsNullOrEmpty(typeCode) && typeObject == ObjectType.PREMISE)
            {
                if (typeCode == "1")
                {
                    applicability = EstateObjectParamsRequestApplicability.RESIDENTIAL_PREMISE;
                }
                else if (typeCode == "2")
                {
                    applicability = EstateObjectParamsRequestApplicability.NON_RESIDENTIAL_PREMISE;
                }
            }
            else if (typeObject == ObjectType.LIFT)
            {
                // LIFT and ROOM need no type code; typeCode is not read for them.
                applicability = EstateObjectParamsRequestApplicability.LIFT;
            }
            else if (typeObject == ObjectType.ROOM)
            {
                applicability = EstateObjectParamsRequestApplicability.ROOM;
            }
            else
            {
                // Reached for any other object kind or a null typeObject. HOUSE and PREMISE with
                // an empty typeCode also land here, since they fail the first two branch tests.
                return null;
            }

            if (applicability == null)
            {
                return null;
            }

            // Starts the walk with no parent guid; the private overload passes each parent's guid
            // on deeper levels.
            return GetEstateObjectParamList(guid, null, applicability.Value, type);
        }

        /// <summary>
        /// Sends one search and returns only the items of that reply, without following children;
        /// it expects the reply to contain Params.Items.
        /// </summary>
        public List<EstateObjectParam> GetEstateObjectParamList(string guid, EstateObjectParamsRequestApplicability type)
        {
            return GetEstateObjectParamList(new EstateObjectParamsSearchRequest(type, guid)).Params.Items.ToList();
        }

        /// <summary>
        /// Returns one level's parameters followed by all their descendants, one HTTP request per
        /// level. All items of a level are appended first, then each item with children adds its
        /// subtree in order. Example: the top level yields A (with children) and B, and A's level
        /// yields A1 and A2, so the result is A, B, A1, A2. A null reply, Params or Items ends that
        /// branch with nothing added.
        /// </summary>
        private List<EstateObjectParam> GetEstateObjectParamList(string raoGuid, string parentGuid, EstateObjectParamsRequestApplicability applicability, EstateObjectParamsRequestType? type)
        {
            var paramList = new List<EstateObjectParam>();

            var url = httpHelper.GetFullUri(HouseService.FindEstateObjectParamsResource);
            var request = new EstateObjectParamsSearchRequest(raoGuid, parentGuid, applicability, type);

            var result = httpHelper.DoPost(url, "", request.ToJsonData());
            OnLog(result, "httptest");

            // Deserialization errors are reported to NewtonsoftErrorHandler through the settings
            // instead of being handled here.
            var searchResult = JsonConvert.DeserializeObject<EstateObjectParamsSearchResult>(result, new JsonSerializerSettings
            {
                Error = NewtonsoftErrorHandler
            });

            if (searchResult == null || searchResult.Params == null || searchResult.Params.Items == null)
            {
                return paramList;
            }

            paramList.AddRange(searchResult.Params.Items);

            foreach (var param in searchResult.Params.Items)
            {
                // A null HasChildren counts as false through GetValueOrDefault, so that item is
                // not expanded.
                if (param.HousingFundAttributeDescription.HasChildren.GetValueOrDefault())
                {
                    paramList.AddRange(GetEstateObjectParamList(raoGuid, param.Guid, applicability, type));
                }
            }

            return paramList;
        }

        /// <summary>
        /// Posts the given request unchanged and returns the parsed result, which is null when the
        /// reply text is empty or "null".
        /// </summary>
        public EstateObjectParamsSearchResult GetEstateObjectParamList(EstateObjectParamsSearchRequest request)
        {
            var url = httpHelper.GetFullUri(HouseService.FindEstateObjectParamsResource);
            var otherUrl = "";

            var result = httpHelper.DoPost(url, otherUrl, request.ToJsonData());

            return JsonConvert.DeserializeObject<EstateObjectParamsSearchResult>(result, new JsonSerializerSettings
            {
                Error = NewtonsoftErrorHandler
            });
        }

        /// <summary>
        /// Posts the edited parameters to the update resource; the reply text is discarded.
        /// </summary>
        public void SaveEstateObjectParamList(EstateObjectParamSave request)
        {
            var url = httpHelper.GetFullUri(HouseService.UpdateEstateObjectParamsResource);
            var otherUrl = "/hcs-description";

            httpHelper.DoPost(url, otherUrl, request.ToJsonData());
        }
    }
}
