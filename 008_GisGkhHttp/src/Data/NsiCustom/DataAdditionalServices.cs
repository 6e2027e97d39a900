/*
 * Reconciles additional-service rows from the local database with the records fetched from the
 * remote NSI dictionary. It sends adds, edits, restores and removals through the GisService calls.
 * The base class fills DataFromDB and DataFromApi before CreateOrUpdate runs. Local and remote
 * records are matched only by ServiceName. Each local row is handled in its own try block, so a
 * failure is logged as critical and the loop goes on to the next service.
 */
using DBSetExtension;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Linq;

namespace GisGkhHttp.Data.NsiCustom
{
    /// <summary>
    /// Binds the additional-service table, its model types and its org NSI resource to the shared
    /// synchronization flow in NsiCustomBase.
    /// </summary>
    public sealed class DataAdditionalServices : NsiCustomBase
    {
        internal DBSet Set;
        internal GisService Service;

        internal override string _Table => "MKDADDSERVICESTYPE";

        internal override Type _RequestedType => typeof(AdditionalService);

        internal override Type _RequestedGisType => typeof(AdditionalServiceData);

        internal override Resource.OrgNsiResource _Resource => Resource.OrgNsiService.AdditionalServiceType;


        /// <summary>
        /// DataHelper must be set here because FillFromDB, FillFromGIS and SaveToDB in the base
        /// class all read through it.
        /// </summary>
        internal DataAdditionalServices(ProfileDataHelper dataHelper)
        {
            this.DataHelper = dataHelper;
            this.Client = dataHelper.Client;
            this.Set = dataHelper.Set;
            this.Service = dataHelper.Client.Service;
        }

        internal override void CreateOrUpdate()
        {
            foreach (var addService in DataFromDB)
            {
                try
                {
                    // These three instances are only placeholders; each branch overwrites the one
                    // it needs before sending it.
                    AdditionalServiceCreateData create = new AdditionalServiceCreateData();
                    AdditionalServiceRemovalData remove = new AdditionalServiceRemovalData();
                    AdditionalServiceRecoverData recover = new AdditionalServiceRecoverData();

                    if (DataFromApi.Any(p => p.ServiceName == addService.ServiceName))
                    {
                        // SingleOrDefault throws if two remote records with this name are both
                        // ACTIVE. The exception reaches the catch below, so that service is logged
                        // and skipped.
                        var dataFromGisActive = DataFromApi.Where(p => p.ServiceName == addService.ServiceName)
                            .Where(p => p.Status == NsiStatus.ACTIVE)
                            .SingleOrDefault();
                        // FirstOrDefault accepts several deleted copies with the same name and
                        // takes the first one.
                        var dataFromGisDeleted = DataFromApi.Where(p => p.ServiceName == addService.ServiceName)
                            .Where(p => p.Status == NsiStatus.DELETED)
                            .FirstOrDefault();

                        if (addService.Status == NsiStatus.ACTIVE)
                        {
                            if (dataFromGisActive != null)
                            {
                                // Passing the remote ElementGuid makes the payload target the
                                // existing record, so it is sent as an edit rather than as a new
                                // add.
                                create = addService.GetCreateData(dataFromGisActive.ElementGuid) as AdditionalServiceCreateData;
                                create.ClearFieldsForEdit();
                                Service.AdditionalServiceEdit(create);
                            }
                            else
                            {
                                // The deleted record is restored first and then re-read through
                                // Update, so the following edit uses the state the record has
                                // after the restore.
                                recover = addService.GetRecoverData(dataFromGisDeleted.ElementGuid) as AdditionalServiceRecoverData;
                                Service.AdditionalServiceRestore(recover);
                                dataFromGisDeleted = dataFromGisDeleted.Update<AdditionalService>(this);
                                create = addService.GetCreateData(dataFromGisDeleted.ElementGuid) as AdditionalServiceCreateData;
                                create.ClearFieldsForEdit();
                                Service.AdditionalServiceEdit(create);
                            }
                        }
                        else
                        {
                            // A service that is inactive locally is edited, refreshed and then
                            // removed remotely. If no active remote copy exists, no call is made.
                            if (dataFromGisActive != null )
                            {
                                create = addService.GetCreateData(dataFromGisActive.ElementGuid) as AdditionalServiceCreateData;
                                create.ClearFieldsForEdit();
                                Service.AdditionalServiceEdit(create);
                                dataFromGisActive = dataFromGisActive.Update<AdditionalService>(this);
                                remove = addService.GetDeleteData(dataFromGisActive.ElementGuid) as AdditionalServiceRemovalData;
                                Service.AdditionalServiceRemove(remove);
                            }
                        }
                    }
                    else
                    {
                        // The name is not found remotely. Only rows that are active locally are
                        // created; inactive ones are not sent at all.
                        if (addService.Status == NsiStatus.ACTIVE)
                        {
                            create = addService.GetCreateData() as AdditionalServiceCreateData;
                            create.ClearFieldsForCreate();
                            Service.AdditionalServiceAdd(create);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged, and the loop continues with the next service.
                    Client.OnLog($"При работе с дополнительной услугой \"{addService.ServiceName}\" возникло исключение {ex.Message}.",
                        true, FenveVik.Logging.LogLevel.CRITICAL);
                }
            }
        }
    }
}
