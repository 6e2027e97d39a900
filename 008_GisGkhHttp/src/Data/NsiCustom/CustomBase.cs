/*
 * Base for the reference-book entries an organization keeps both in GIS and in the local database.
 * The constructor takes the client, data set and service from the profile helper, and derived
 * classes use them to build create, recover and delete requests and to save themselves as rows.
 * BoolToString produces the "Да"/"Нет" text the database columns expect. Update<T> fetches the
 * active GIS entry whose name equals ServiceName and wraps it in a new T.
 */
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Resource;
using System;
using System.Linq;

namespace GisGkhHttp.Data.NsiCustom
{
    public abstract class CustomBase
    {
        internal GisGkhHttpClient Client;
        internal DBSetExtension.DBSet Set;
        internal GisService Service;

        public abstract string ServiceName { get; set; }
        public abstract NsiStatus Status { get; set; }
        public abstract string ElementGuid { get; set; }
        public abstract string CreateDate { get; set; }
        public abstract string Code { get; set; }

        public abstract object GetCreateData(string elementGuid = "");
        public abstract object GetRecoverData(string elementGuid);
        public abstract object GetDeleteData(string elementGuid);
        internal abstract void SaveToDB();

        /// <summary>
        /// Преобразует сервисные значения в традиционные для Да/Нет базы, при условии значения не может быть null
        /// </summary>
        /// <param name="boolValue"></param>
        /// <returns></returns>
        public static string BoolToString(bool boolValue)
        {
            if (boolValue)
            {
                return "Да";
            }
            else
            {
                return "Нет";
            }
        }

        /// <summary>
        /// Преобразует сервисные значения в традиционные для Да/Нет базы, при условии что значение может быть null
        /// </summary>
        /// <param name="boolValue"></param>
        /// <returns></returns>
        public static string BoolToString(bool? boolValue)
        {
            if (boolValue.HasValue)
            {
                if (boolValue.Value)
                {
                    return "Да";
                }
                else
                {
                    return "Нет";
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// If dataHelper or its Client is null, this throws NullReferenceException. All three
        /// fields come from the same client.
        /// </summary>
        internal CustomBase(ProfileDataHelper dataHelper) { Client = dataHelper.Client; Set = dataHelper.Client.Set; Service = dataHelper.Client.Service; }

        /// <summary>
        /// T needs a constructor that takes the fetched service data and the helper, as
        /// AdditionalService(AdditionalServiceData, ProfileDataHelper) has. Because T is built by
        /// reflection, a missing constructor fails only at run time. Entries are matched on name
        /// against ServiceName among ACTIVE entries only. First throws InvalidOperationException
        /// when nothing matches, and when names repeat the first entry returned is used.
        /// </summary>
        internal T Update<T>(NsiCustomBase nsiCustom)
        {
            object serviceInfo = null;
            if (nsiCustom._Resource == OrgNsiService.AdditionalServiceType)
            {
                serviceInfo = nsiCustom.Client.Service.GetNsiOrgResources<AdditionalServiceData>(nsiCustom._Resource, NsiStatus.ACTIVE).Where(p => p.AdditionalServiceTypeName == ServiceName).First();
            }
            else if (nsiCustom._Resource == OrgNsiService.worksResource)
            {
                serviceInfo = nsiCustom.Client.Service.GetNsiOrgResources<OrgServiceData>(nsiCustom._Resource, NsiStatus.ACTIVE).Where(p => p.WorkName == ServiceName).First();
            }
            else
            {
                // Any resource other than the two above is treated as municipal services. The
                // whole tree is loaded first, and every node becomes MunicipalServiceData, built
                // with the OKEI list and the municipal service and resource lists, before the
                // status and name filters are applied.
                var dictionaryNode = new DictionaryNodeRequest { NsiObjectName = "MunicipalService", Organization = new Organization(), Name = null };
                var reqType = typeof(MunicipalServiceData);

                var gisData = nsiCustom.DataHelper.Service.GetOrgNsiRootsAndChilds(dictionaryNode, dictionaryNode.NsiObjectName);
                var okeiList = nsiCustom.DataHelper.Client.tempData.Okei;
                var municipalServiceList = nsiCustom.DataHelper.Service.GetNsiDeviceMunicipalServices();
                var municipalResources = nsiCustom.DataHelper.Service.GetNsiDeviceMunicipalResources();

                serviceInfo = gisData.Select(q => (MunicipalServiceData)Activator.CreateInstance(reqType, q, okeiList, municipalServiceList, municipalResources))
                    .Where(p => p.Status == NsiStatus.ACTIVE).Where(p => p.MainMunicipalServiceName == ServiceName).First();
            }

            return (T)Activator.CreateInstance(typeof(T), serviceInfo, nsiCustom.DataHelper);
        }
    }
}
