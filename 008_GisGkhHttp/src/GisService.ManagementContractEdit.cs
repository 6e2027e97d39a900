/*
 * Adds and edits a managed house of a management agreement. Add uses POST and both edit overloads
 * use PUT, all against the same managed-objects resource. Each builds a second path argument from
 * the object's BaseDocumentGuid and returns the raw reply text unparsed.
 */
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.ContractObjectService;
using GisGkhHttp.Resource;
using Newtonsoft.Json;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Добавление обслуживаемого объекта
        /// </summary>
        /// <param name="agreementContractObject"></param>
        /// <returns></returns>
        public string ManageObjectAdd(ManagedObject agreementContractObject)
        {
            var url = httpHelper.GetFullUri(ManagedObjectsService.managedObjectsResource);
            // A null BaseDocumentGuid concatenates as an empty string, giving
            // "/agreements/contract/edit//houses".
            var otherUrl = "/agreements/contract/edit/" + agreementContractObject.BaseDocumentGuid + "/houses";            
            return httpHelper.DoPost(url, otherUrl, agreementContractObject.ToJsonData());
        }

        /// <summary>
        /// Изменение обслуживаемого объекта
        /// </summary>
        /// <param name="agreementContractObject"></param>
        /// <returns></returns>
        public string ManageObjectEdit(ManagedObject agreementContractObject)
        {
            var url = httpHelper.GetFullUri(ManagedObjectsService.managedObjectsResource);
            var otherUrl = "/agreements/contract/edit/" + agreementContractObject.BaseDocumentGuid + "/houses";
            return httpHelper.DoPut(url, otherUrl, agreementContractObject.ToJsonData());
        }

        /// <summary>
        /// Overload for a ContractObjectServices value; it builds the same path and sends it with
        /// PUT like the ManagedObject version.
        /// </summary>
        public string ManageObjectEdit(ContractObjectServices agreementContractObject)
        {
            var url = httpHelper.GetFullUri(ManagedObjectsService.managedObjectsResource);
            var otherUrl = "/agreements/contract/edit/" + agreementContractObject.BaseDocumentGuid + "/houses";
            return httpHelper.DoPut(url, otherUrl, agreementContractObject.ToJsonData());

        }
    }
}
