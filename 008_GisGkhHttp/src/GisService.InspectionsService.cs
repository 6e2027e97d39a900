/*
 * Wraps the inspections (technical state) service: searching a house's inspections, reading one,
 * creating or editing, publishing and annulling. Each method builds a resource URI, sends a JSON
 * body or a GET with "/tech-state/inspections" as the second path argument, and parses the reply
 * with Json.NET. Publish and annul send back the guid, house guid and lastEditDate held by an
 * InspectionDto, plus a logInfo name built from its Code. The caller therefore passes an object
 * already carrying those values, such as one read by GetInspections.
 */
using System;
using FenveVik.Helpers;
using FenveVik.Logging;
using Newtonsoft.Json;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Houses.TechState;
using GisGkhHttp.Resource.ServiceResources;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Поиск в сервисе обследований по всем или определенному дому 
        /// </summary>
        /// <param name="houseGuid"></param>
        /// <returns></returns>
        public InspectionsSearchResult GetInspectionsList(string houseGuid)
        {
            var url = httpHelper.GetFullUri(InspectionsService.SearchResource);
            var otherURL = "/tech-state/inspections";

            // countVersionsAmount is always true; houseGuid goes into guidHouse exactly as given.
            var data = new Dictionary<string, object>()                
                {
                    { "countVersionsAmount", true },
                    { "guidHouse", houseGuid },
                };

            string result;
            try
            {
                result = httpHelper.DoPost(url, otherURL, data.ToJsonData());
                OnLog(result, "httptest");
            }
            catch (Exception ex)
            {
                // A 403 is recognized only by this text in the exception message. It is replaced
                // by an exception with a readable message, and the caught exception is not
                // attached as its inner exception.
                if (ex.Message.Contains("(403) Forbidden"))
                {
                    throw new Exception("Ошибка получения данных. Нет прав доступа к Inspections Service.");
                }
                else
                {
                    // Every other failure is rethrown with its stack trace preserved.
                    throw;
                }
            }
            

            // No error handler is set here, so malformed JSON throws from Json.NET.
            var obj = JsonConvert.DeserializeObject<InspectionsSearchResult>(result);
            
            return obj;
        }

        

        /// <summary>
        /// Поиск в сервисе обследований по guidInspections и guidHouse 
        /// </summary>
        /// <param name="guidInspections"></param>
        /// <param name="guidHouse"></param>
        /// <returns></returns>
        public InspectionDto GetInspections(string guidInspections, string guidHouse)
        {
            // The inspection guid and house guid are handed to GetFullUri in this order to fill
            // the view resource.
            var url = httpHelper.GetFullUri(InspectionsService.ViewsResource, guidInspections, guidHouse);
            var otherURL = "/tech-state/inspections";

            var result = httpHelper.DoGet(url, otherURL);

            var obj = JsonConvert.DeserializeObject<InspectionDto>(result);

            return obj;
        }

        /// <summary>
        /// Создание/редактирование обследования
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public InspectionDto InspectionsAddandEdit(InspectionsNewAndEdit inspection)
        {
            var url = httpHelper.GetFullUri(InspectionsService.AddAndEditResource);
            var otherURL = "/tech-state/inspections";

            var result = httpHelper.DoPost(url, otherURL, inspection.ToJsonData());

            // The reply wraps the saved inspection; only its Inspection member is returned.
            var obj = JsonConvert.DeserializeObject<InspectionData>(result).Inspection;

            return obj;
        }

        /// <summary>
        /// Размещение обследования в GIS ЖКХ
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public InspectionDto InspectionsPublish(InspectionDto inspection)
        {
            var url = httpHelper.GetFullUri(InspectionsService.PublishResource);
            var otherURL = "/tech-state/inspections";

            // lastEditDate is echoed exactly as held by the given object, and logInfo.name carries
            // the text of its Code through GetText.
            IDictionary<string, object> Data = new Dictionary<string, object>()
            {
                { "guid", inspection.Guid },
                { "guidHouse", inspection.GuidHouse },
                { "lastEditDate", inspection.LastEditDate },
                { "logInfo", 
                    new Dictionary<string, object>()
                    {
                        { "name", inspection.Code.GetText() }
                    }},
                
            };

            var result = httpHelper.DoPut(url, otherURL, Data.ToJsonData());

            // Publish and annul read the InspectionDto member of the wrapper, while create/edit
            // reads Inspection.
            var obj = JsonConvert.DeserializeObject<InspectionData>(result).InspectionDto;

            return obj;

        }

        /// <summary>
        /// Аннулирование
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public InspectionDto InspectionsAnnul(InspectionDto inspection, string reason)
        {
            var url = httpHelper.GetFullUri(InspectionsService.AnnulResource);
            var otherURL = "/tech-state/inspections";

            // Same body as InspectionsPublish with an added reason field.
            var Data = new Dictionary<string, object>()
            {
                { "guid", inspection.Guid },
                { "guidHouse", inspection.GuidHouse },
                { "lastEditDate", inspection.LastEditDate },
                { "logInfo",
                    new Dictionary<string, object>()
                    {
                        { "name", inspection.Code.GetText() }
                    }},
                { "reason", reason }

            };

            var result = httpHelper.DoPut(url, otherURL, Data.ToJsonData());

            var obj = JsonConvert.DeserializeObject<InspectionData>(result).InspectionDto;

            return obj;
        }
        }
}
