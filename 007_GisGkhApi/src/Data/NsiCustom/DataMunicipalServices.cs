/*
 * Pushes the local main municipal service records to the remote NSI registry in one
 * importMunicipalServices call. Each record from DataFromDB is matched by ServiceName against
 * DataFromApi. Actual records are imported, as updates when an actual remote element exists, or
 * else recovered from the newest remote element. Inactive records are deleted only when an actual
 * remote element exists. A record that is neither known remotely nor actual stops the run with an
 * exception, and the service's own error is raised by ThrowErrorIfExists.
 */
using GisGkhApi.NsiService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi.Data.NsiCustom
{
    /// <summary>
    /// Данные коммунальных услуг.
    /// </summary>
    public sealed class DataMunicipalServices : NsiCustomBase
    {
        private GisGkhApiClient Client;
        private DBSetExtension.DBSet set;
        private ServiceHelper service;
        private NsiHelper nsiHelper;

        /// <summary>
        /// dataHelper.Client must already be set, because its service is what CreateOrUpdate sends
        /// the request through.
        /// </summary>
        internal DataMunicipalServices(ProfileDataHelper dataHelper)
        {
            this.dataHelper = dataHelper;
            Client = dataHelper.Client;
            set = dataHelper.Set;
            service = dataHelper.Client.service;
            nsiHelper = dataHelper.nsiHelper;
        }

        internal override string _Table
        {
            get
            {
                return "MKDSERVICESTYPE";
            }
        }

        internal override string _NsiTableName
        {
            get
            {
                return "Коммунальные услуги";
            }
        }

        internal override string _RegistryNumber
        {
            get
            {
                return "51";
            }
        }

        internal override Type _RequestedType
        {
            get
            {
                return typeof(MunicipalService);
            }
        }

        internal override void CreateOrUpdate()
        {
            importMunicipalServicesRequest request = new importMunicipalServicesRequest();
            List<importMunicipalServicesRequestImportMainMunicipalService> importList = new List<importMunicipalServicesRequestImportMainMunicipalService>();
            List<importMunicipalServicesRequestDeleteMainMunicipalService> deleteList = new List<importMunicipalServicesRequestDeleteMainMunicipalService>();
            List<importMunicipalServicesRequestRecoverMainMunicipalService> recoverList = new List<importMunicipalServicesRequestRecoverMainMunicipalService>();

            foreach (var munService in DataFromDB)
            {
                // The ?. with == true makes a null DataFromApi count as no match. Every actual
                // local record is then sent as new, and an inactive one throws.
                if (DataFromApi?.Any(p => p.ServiceName == munService.ServiceName) == true)
                {
                    // Null when none of the remote elements with this name is actual; two actual
                    // ones make SingleOrDefault throw.
                    var element = DataFromApi.Where(p => p.ServiceName == munService.ServiceName && p.IsActual).SingleOrDefault();
                    var elementForRecover = DataFromApi.Where(p => p.ServiceName == munService.ServiceName).OrderByDescending(p => p.ModifiedDate).FirstOrDefault();
                    if (munService.IsActual)
                    {
                        if (element != null)
                        {
                            importList.Add(munService.GetCreateData(element.ElementGuid) as importMunicipalServicesRequestImportMainMunicipalService);
                        }
                        else
                        {
                            // Remote elements exist here but none is actual, so the newest by
                            // ModifiedDate is brought back rather than a duplicate being created.
                            recoverList.Add(munService.GetRecoverData(elementForRecover.ElementGuid) as importMunicipalServicesRequestRecoverMainMunicipalService);
                        }
                    }
                    else
                    {
                        if (element != null)
                        {
                            deleteList.Add(munService.GetDeleteData(element.ElementGuid) as importMunicipalServicesRequestDeleteMainMunicipalService);
                        }
                    }
                }
                else
                {
                    if (munService.IsActual)
                    {
                        // No remote element carries this name, so no GUID is passed and a new
                        // element is created.
                        importList.Add(munService.GetCreateData() as importMunicipalServicesRequestImportMainMunicipalService);
                    }
                    else
                    {
                        throw new Exception("Невозможно добавить неактуальную коммунальную услугу " + munService.ServiceName);
                    }
                }
            }

            // The lists are collected fully before any call, so an exception thrown in the loop
            // leaves the remote registry untouched.
            request.DeleteMainMunicipalService = deleteList.ToArray();
            request.ImportMainMunicipalService = importList.ToArray();
            request.RecoverMainMunicipalService = recoverList.ToArray();

            GisGkhApiClient.ThrowErrorIfExists(service.importMunicipalServices(request));
        }
    }
}
