/*
 * Drives the synchronization that each subclass configures by naming a table, a model type, a
 * remote data type and an org NSI resource. Synchronize runs FillFromDB, FillFromGIS, the
 * subclass's CreateOrUpdate and FillFromGIS again, then SaveToDB. Export only reads from the
 * remote side and overwrites the local table. Models are built by reflection, so _RequestedType
 * needs a constructor taking a DBRow and ProfileDataHelper, and another taking the remote data
 * type and ProfileDataHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DBSetExtension;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Resource;
using FenveVik;
using Newtonsoft.Json.Linq;

namespace GisGkhHttp.Data.NsiCustom
{
    /// <summary>
    ///     Для внутреннего использования
    /// </summary>
    public abstract class NsiCustomBase
    {
        internal GisGkhHttpClient Client;

        internal abstract string _Table { get; }
        internal abstract Type _RequestedType { get; }
        internal abstract Type _RequestedGisType { get; }
        internal abstract OrgNsiResource _Resource { get; }

        public ProfileDataHelper DataHelper { get; set; }
        internal List<CustomBase> DataFromDB { get; set; }
        internal List<CustomBase> DataFromApi { get; set; }

        internal void FillFromDB()
        {
            // Each row of the subclass's table becomes a model through its (row, DataHelper)
            // constructor.
            DBRowCollection set = DataHelper.Set.GetRows(_Table);
            DataFromDB = set.Select(row =>
                (CustomBase)Activator.CreateInstance(_RequestedType, row, DataHelper)).ToList();
        }

        internal void SaveToDB()
        {
            // The table is cleared first, so the remote data fully replaces the local content.
            // When several remote records share a name, only the first is saved. On the
            // non-municipal path ACTIVE records are merged before DELETED ones, so an active copy
            // wins over a deleted one.
            DataHelper.Set.ClearTables(_Table);

            DataFromApi
                .GroupBy(x => x.ServiceName)
                .Select(x => x.First())
                .ToList()
                .ForEach(p => p.SaveToDB());

            DataHelper.Set.Save();
        }

        internal void FillFromGIS()
        {
            // Municipal services are read as a tree of dictionary nodes. Each node is converted
            // together with the OKEI list and the service and resource dictionaries before the
            // model is built.
            if (_Resource == OrgNsiService.MainMunicipalService)
            {
                var req = new DictionaryNodeRequest()
                {
                    NsiObjectName = "MunicipalService",
                    Organization = new Organization(),
                    Name = null
                };
                Type reqType = typeof(MunicipalServiceData);

                var data = DataHelper.Service.GetOrgNsiRootsAndChilds(req, req.NsiObjectName);
                var okeiList = DataHelper.Client.tempData.Okei;
                var municipalServiceList = DataHelper.Service.GetNsiDeviceMunicipalServices();
                var municipalResources = DataHelper.Service.GetNsiDeviceMunicipalResources();

                var dataConverted = data.Select(gisElement => (MunicipalServiceData)Activator.
                    CreateInstance(reqType, gisElement, okeiList, municipalServiceList, municipalResources))
                    .ToArray();

                DataFromApi = dataConverted.Select(gisElement => (CustomBase)Activator.CreateInstance(_RequestedType, gisElement, DataHelper))
                    .ToList();
            }
            else
            {
                // Other resources use the generic GetNsiOrgResources method, called through
                // reflection with the subclass's remote type. It is called twice, for ACTIVE and
                // then for DELETED, and that order decides which copy SaveToDB keeps.
                var methodInfo = DataHelper.Service.GetType().GetMethod("GetNsiOrgResources").MakeGenericMethod(_RequestedGisType);

                var okitizens = methodInfo.Invoke(DataHelper.Service, new object[]
                { _Resource, NsiStatus.ACTIVE }) as object[];

                var other = methodInfo.Invoke(DataHelper.Service, new object[]
                { _Resource, NsiStatus.DELETED }) as object[];

                var merged = new List<object>();
                merged.AddRange(okitizens);
                merged.AddRange(other);

                DataFromApi = merged.Select(gisElement => (CustomBase)Activator.CreateInstance(_RequestedType, gisElement, DataHelper))
                    .ToList();
            }

        }

        internal void Synchronize()
        {
            FillFromDB();
            FillFromGIS();
            if (DataFromDB != null || DataFromDB.Count != 0)
            {
                CreateOrUpdate();
                // The remote side is reloaded after the changes, so SaveToDB writes the state that
                // the changes produced, including newly created records.
                FillFromGIS();
            }
            SaveToDB();
        }

        internal void Export()
        {
            FillFromGIS();
            SaveToDB();
        }

        internal abstract void CreateOrUpdate();
    }
}
