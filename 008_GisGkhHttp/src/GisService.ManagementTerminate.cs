/*
 * Removes a managed object from an agreement with a PUT, and archives a house's last version with
 * a GET on a guid-specific URI; neither reply is returned.
 */
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Managment.ContractObjectService;
using GisGkhHttp.Resource;
using Newtonsoft.Json;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Удаление обслуживаемого объекта
        /// </summary>
        /// <param name="agreementManagedObjectRemove"></param>
        public void ManageObjectRemove(ManagedObjectRemoval agreementManagedObjectRemove)
        {
            var url = httpHelper.GetFullUri(ManagedObjectsService.managedObjectsRemovalResource);
            var otherUrl = "/eServices";
            var result = httpHelper.DoPut(url, otherUrl, agreementManagedObjectRemove.ToJsonData());
        }
        public void ManageObjectTerminate(string guid)
        {
            // The change is triggered by a GET; GetFullUri places the guid into the archive
            // resource URI.
            var url = httpHelper.GetFullUri(ManagedObjectsService.archiveLastHouseVersionResource, guid);
            var otherUrl = "/eServices";
            var result = httpHelper.DoGet(url, otherUrl);
        }
    }
}
