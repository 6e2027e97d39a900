/*
 * Turns portal records into request bodies for work agreements. CreateAgreementWork and Data4Edit
 * both run the same Fill, so the create and edit bodies carry the same members and differ only in
 * the guid the edit body gets first. Since Fill takes an AgreementWorkCreate, an AgreementWorkEdit
 * is accepted wherever one is expected. Attachments map file-store records one to one. The
 * house-link body is built as nested dictionaries and serialized straight into a JsonData, whose
 * TextData HttpGisHelper.Send writes as the request body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.AWEdit;
using GisGkhHttp.Model.AgreementWork.Create;
using Newtonsoft.Json;
using FileData = GisGkhHttp.Model.FileData.FileData;

namespace GisGkhHttp.Helpers.AgreementWork
{
    /// <summary>
    /// Builds the requests of the work (services) agreements from their portal records.
    /// </summary>
    public static class AgreementWorkHelper
    {
        public static AttachmentList AttachmentCreate(FileData fileData)
        {
            // Every file field comes through FileInfo with null propagation, so a record without
            // FileInfo leaves the content guid, type, name and date null while Description is
            // still copied; a null fileData throws.
            return new AttachmentList
            {
                ContentGuid = fileData.FileInfo?.ContentGuid,
                ContentType = fileData.FileInfo?.ContentType,
                FileName = fileData.FileInfo?.FileName,
                FileSize = Convert.ToString(fileData.FileInfo?.FileSize),
                CreateDate = fileData.FileInfo?.CreateDate,
                Description = fileData.Description
            };
        }

        public static AttachmentList[] CreateAttachmentList(List<FileData> files)
        {
            // A null list gives an empty array rather than null.
            return (files ?? new List<FileData>()).Select(AttachmentCreate).ToArray();
        }

        public static AgreementWorkCreate CreateAgreementWork(AgreementWorkData data)
        {
            var create = new AgreementWorkCreate();
            Fill(create, data);
            return create;
        }

        public static AgreementWorkEdit Data4Edit(AgreementWorkData data)
        {
            // Guid is set before Fill, which never touches it.
            var edit = new AgreementWorkEdit { Guid = data.Guid };
            Fill(edit, data);
            return edit;
        }

        private static void Fill(AgreementWorkCreate target, AgreementWorkData data)
        {
            target.Number = data.Number;
            target.EffectiveDate = data.EffectiveDate;
            target.EndDate = data.EndDate;
            target.SubjectOfContract = data.SubjectOfContract;
            target.AgreementStatus = data.AgreementStatus;
            target.Actual = data.Actual;
            target.ExecutorType = data.ExecutorType;
            target.ExecutorGuid = data.ExecutorGuid;
            target.ExecutorRootGuid = data.ExecutorRootGuid;
            target.CustomerGuid = data.CustomerGuid;
            target.CustomerRootGuid = data.CustomerRootGuid;
            target.UserAcceptNonUnique = data.UserAcceptNonUnique;
            target.VersionInfoDTO = data.VersionInfoDTO;
            // The attachment list is taken from data as is, while the confirmation document list
            // below is always sent empty, whatever data holds.
            target.AttachmentList = data.AttachmentList;
            target.ConfirmationDocumentList = new object[] { };
        }

        /// <summary>
        /// Body that links the houses found in the address register to the agreement.
        /// </summary>
        public static JsonData AgreementWorkHouseParam(string agreementGuid, Dictionary<House2, Address> houses)
        {
            // Each dictionary entry becomes one address. The code falls back from HouseGuid to
            // Code, and houseNumber prefers the Address value over the house key. A missing
            // Address leaves formattedAddress null, which is still written as null. A null houses
            // argument throws.
            var list = houses.Select(h => new Dictionary<string, object>
            {
                { "houseRef", new Dictionary<string, object> { { "code", h.Key.HouseGuid ?? h.Key.Code }, { "guid", h.Key.Guid } } },
                { "houseNumber", h.Value?.HouseNumber ?? h.Key.HouseNumber },
                { "formattedAddress", h.Value?.FormattedAddress }
            }).ToArray();
            // For agreement "a1" and one house the text is
            // {"agreementGuid":"a1","fiasHouseAddressList":[{"houseRef":{"code":…,"guid":…},"houseNumber":…,"formattedAddress":…}]},
            // with keys in insertion order.
            return new JsonData(JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "agreementGuid", agreementGuid },
                { "fiasHouseAddressList", list }
            }));
        }
    }
}
