/*
 * Sends the organisation's works and services to the remote NSI registry, reconciling DataFromDB
 * with DataFromApi by ServiceName only. Each local record is decided by two facts: whether it is
 * actual, and whether an actual remote element with the same name exists. From these it lands in
 * the import, recover or delete list, or is skipped. Everything is then sent in one
 * importOrganizationWorks request, and any error it reports becomes an exception.
 */
using GisGkhApi.NsiService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi.Data.NsiCustom
{
    /// <summary>
    /// Данные работ и услуг организации.
    /// </summary>
    public sealed class DataOrganizationWorks : NsiCustomBase
    {
        private GisGkhApiClient Client;
        private DBSetExtension.DBSet set;
        private ServiceHelper service;
        private NsiHelper nsiHelper;


        internal override string _NsiTableName
        {
            get
            {
                return "Работы и услуги организации";
            }
        }

        internal override string _RegistryNumber
        {
            get
            {
                return "59";
            }
        }

        internal override string _Table
        {
            get
            {
                return "MKDCOMPLETEWORKTYPEG";
            }
        }

        internal override Type _RequestedType
        {
            get
            {
                return typeof(OrganizationWork);
            }
        }

        internal DataOrganizationWorks(ProfileDataHelper dataHelper)
        {
            this.dataHelper = dataHelper;
            Client = dataHelper.Client;
            set = dataHelper.Set;
            service = dataHelper.Client.service;
            nsiHelper = dataHelper.nsiHelper;
        }

        /// <summary>
        /// Example: local work X inactive and remote X actual gives a delete with the remote GUID.
        /// Local X inactive with only inactive remote X gives nothing. Local X inactive with no
        /// remote X throws.
        /// </summary>
        internal override void CreateOrUpdate()
        {
            importOrganizationWorksRequest request = new importOrganizationWorksRequest();
            List<importOrganizationWorksRequestDeleteOrganizationWork> deleteList = new List<importOrganizationWorksRequestDeleteOrganizationWork>();
            List<ImportOrganizationWorkType> importList = new List<ImportOrganizationWorkType>();
            List<importOrganizationWorksRequestRecoverOrganizationWork> recoverList = new List<importOrganizationWorksRequestRecoverOrganizationWork>();

            foreach (var orgWork in DataFromDB)
            {
                if (DataFromApi.Any(p => p.ServiceName == orgWork.ServiceName))
                {
                    // SingleOrDefault assumes at most one actual remote element per name and
                    // throws InvalidOperationException otherwise.
                    var element = DataFromApi.Where(p => p.ServiceName == orgWork.ServiceName && p.IsActual).SingleOrDefault();
                    // The newest remote element of this name by ModifiedDate; it is never null
                    // inside this branch, because Any found a match.
                    var elementForRecover = DataFromApi.Where(p => p.ServiceName == orgWork.ServiceName).OrderByDescending(p => p.ModifiedDate).FirstOrDefault();
                    if (orgWork.IsActual)
                    {
                        if (element != null)
                        {
                            // The import list holds both updates, built with the remote GUID, and
                            // new works, built without one further down.
                            importList.Add(orgWork.GetCreateData(element.ElementGuid) as ImportOrganizationWorkType);
                        }
                        else
                        {
                            recoverList.Add(orgWork.GetRecoverData(elementForRecover.ElementGuid) as importOrganizationWorksRequestRecoverOrganizationWork);
                        }
                    }
                    else
                    {
                        if (element != null)
                        {
                            deleteList.Add(orgWork.GetDeleteData(element.ElementGuid) as importOrganizationWorksRequestDeleteOrganizationWork);
                        }
                    }
                }
                else
                {
                    if (orgWork.IsActual)
                    {
                        importList.Add(orgWork.GetCreateData() as ImportOrganizationWorkType);
                    }
                    else
                    {
                        // An inactive work that the registry has never seen cannot be created.
                        // Since this happens inside the loop, no request is sent at all.
                        throw new Exception("Невозможно добавить неактуальную работу " + orgWork.ServiceName);
                    }
                }
            }

            request.DeleteOrganizationWork = deleteList.ToArray();
            request.ImportOrganizationWork = importList.ToArray();
            request.RecoverOrganizationWork = recoverList.ToArray();

            GisGkhApiClient.ThrowErrorIfExists(service.importOrganizationWorks(request));
        }
    }
}
