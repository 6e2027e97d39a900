/*
 * Reconciles local additional-service records with the remote NSI registry and sends the
 * differences in one importAdditionalServices call. DataFromDB and DataFromApi are compared by
 * ServiceName. Each local record ends up in the import list (new or updated), the recover list,
 * the delete list, or in none of them. The lists become the request only after every record has
 * been sorted, and a failure reported by the service is raised through ThrowErrorIfExists.
 */
using GisGkhApi.NsiService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi.Data.NsiCustom
{
    /// <summary>
    /// Данные дополнительных услуг.
    /// </summary>
    public sealed class DataAdditionalServices : NsiCustomBase
    {
        private GisGkhApiClient Client;
        private DBSetExtension.DBSet set;
        private ServiceHelper service;
        private NsiHelper nsiHelper;

        internal override string _Table
        {
            get
            {
                return "MKDADDSERVICESTYPE";
            }
        }

        internal override string _NsiTableName
        {
            get
            {
                return "Дополнительные услуги";
            }
        }

        internal override string _RegistryNumber
        {
            get
            {
                return "1";
            }
        }

        internal override Type _RequestedType
        {
            get
            {
                return typeof(AdditionalService);
            }
        }

        internal DataAdditionalServices(ProfileDataHelper dataHelper)
        {
            this.dataHelper = dataHelper;
            Client = dataHelper.Client;
            set = dataHelper.Set;
            service = dataHelper.Client.service;
            nsiHelper = dataHelper.nsiHelper;
        }

        /// <summary>
        /// Example: local X is actual and remote X is actual, so an update carrying the remote GUID
        /// is sent. If every remote X is inactive, the newest of them is recovered. If there is no
        /// remote X at all, a new element is created.
        /// </summary>
        internal override void CreateOrUpdate()
        {
            importAdditionalServicesRequest request = new importAdditionalServicesRequest();
            List<importAdditionalServicesRequestImportAdditionalServiceType> importList = new List<importAdditionalServicesRequestImportAdditionalServiceType>();
            List<importAdditionalServicesRequestDeleteAdditionalServiceType> deleteList = new List<importAdditionalServicesRequestDeleteAdditionalServiceType>();
            List<importAdditionalServicesRequestRecoverAdditionalServiceType> recoverList = new List<importAdditionalServicesRequestRecoverAdditionalServiceType>();

            foreach (var addService in DataFromDB)
            {
                if (DataFromApi.Any(p => p.ServiceName == addService.ServiceName))
                {
                    // Null when no remote element with this name is actual; more than one actual
                    // element makes SingleOrDefault throw InvalidOperationException.
                    var element = DataFromApi.Where(p => p.ServiceName == addService.ServiceName && p.IsActual).SingleOrDefault();
                    var elementForRecover = DataFromApi.Where(p => p.ServiceName == addService.ServiceName).OrderByDescending(p => p.ModifiedDate).FirstOrDefault();
                    if (addService.IsActual)
                    {
                        if (element != null)
                        {
                            importList.Add(addService.GetCreateData(element.ElementGuid) as importAdditionalServicesRequestImportAdditionalServiceType);
                        }
                        else
                        {
                            // elementForRecover cannot be null here, because the enclosing Any
                            // found at least one remote element with this name.
                            recoverList.Add(addService.GetRecoverData(elementForRecover.ElementGuid) as importAdditionalServicesRequestRecoverAdditionalServiceType);
                        }
                    }
                    else
                    {
                        // The record is already inactive on both sides, so nothing is sent for it.
                        if (element != null)
                        {
                            deleteList.Add(addService.GetDeleteData(element.ElementGuid) as importAdditionalServicesRequestDeleteAdditionalServiceType);
                        }
                    }
                }
                else
                {
                    if (addService.IsActual)
                    {
                        importList.Add(addService.GetCreateData() as importAdditionalServicesRequestImportAdditionalServiceType);
                    }
                    else
                    {
                        // Raised inside the loop, so one inactive record unknown to the registry
                        // aborts the run before any request is built or sent.
                        throw new Exception("Невозможно добавить неактуальную работу " + addService.ServiceName);
                    }
                }
            }

            request.ImportAdditionalServiceType = importList.ToArray();
            request.RecoverAdditionalServiceType = recoverList.ToArray();
            request.DeleteAdditionalServiceType = deleteList.ToArray();

            GisGkhApiClient.ThrowErrorIfExists(service.importAdditionalServices(request));
        }
    }
}
