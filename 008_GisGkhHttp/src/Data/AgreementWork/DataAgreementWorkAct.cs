/*
 * Represents a work agreement act row and builds GIS act requests from it. FillFromRow takes the
 * act number and date from the act row and the agreement number from its parent agreement row;
 * these three values locate the folder holding the act files. Both GetCreateData and GetEditData
 * upload that folder's files and attach them to a draft act linked to the GIS agreement, with the
 * edit path continuing the existing act's version and returning null when no files come back.
 */
using GisGkhHttp.Helpers.AgreementWork;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.Act;
using GisGkhHttp.Model.FileData;
using FenveVik.Export;
using System;
using System.Linq;

namespace GisGkhHttp.Data.AgreementWork
{
    class DataAgreementWorkAct : DataBase
    {
        /// <summary>
        /// Номер ДС
        /// </summary>
        public string AgreementNumber { get; set; }
        
        /// <summary>
        /// номер Акта
        /// </summary>
        public string ActNumber { get; set; }

        /// <summary>
        /// Дата акта
        /// </summary>
        public DateTime? ActDate { get; set; }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // The act row stores only the parent id, so the agreement row is looked up to get the
            // number needed for the file folder.
            DBSetExtension.DBRow dbrow = this.ProfileDataHelper.Set.GetRow("AGREEMENTWORK", "AGREEMENTWORK_ID", row["AGREEMENTWORK_ID", DBSetExtension.DBRowFieldMode.FieldIdRead]);
            AgreementNumber = GetDBValue<string>("AGREEMENTWORK_NUMBER", dbrow);

            ActNumber = GetDBValue<string>("AGREEMENTWORKACT_NUMBER");
            ActDate = GetDBValue<DateTime?>("AGREEMENTWORKACT_DATE");
        }

        public DataAgreementWorkAct(ProfileDataHelper dataHelper, DBSetExtension.DBRow row) : base(dataHelper, row)
        {
        }

        /// <summary>
        /// A new act starts at version 1 with no guid. It takes the agreement's sign date, number
        /// and guid from the GIS item, not from the local row.
        /// </summary>
        public ActItem GetCreateData(AgreementWorkItem gisData)
        {
            // Создаем данные для запроса
            ActItem acitem = new ActItem
            {
                Date = ActDate,
                Status = "DRAFT",
                Number = ActNumber,
                VersionInfoDTO = new VersionInfoDTO
                {
                    Guid = null,
                    LastUpdate = null,
                    VersionDateTime = DateTime.Now,
                    VersionNumber = 1
                },
                WorkAgreementSignDate = gisData.EffectiveDate,
                WorkAgreementNumber = gisData.Number,
                WorkAgreementGuid = gisData.Guid
            };

            // Получим папку, содержащую файлы
            string pathToFiles = ProfileDataHelper.FileHelper.GetAgreementWorkAct(this.AgreementNumber, this.ActNumber, this.ActDate);
            //Получим файлы и загузим их на сервер
            FileData[] acts = UploadFilesShortInfo(pathToFiles, true);
            // The attachment list is built from the uploaded files.
            acitem.AttachmentList = AgreementWorkHelper.CreateAttachmentList(acts.ToList());
            return acitem;
        }


        /// <summary>
        /// Continues the current act's version: version 3 becomes 4, with its version guid and
        /// LastUpdate kept.
        /// </summary>
        internal ActItem GetEditData(AgreementWorkItem gisData, ActItem currentAct)
        {
            // Создаем данные для запроса
            ActItem acitem = new ActItem
            {
                Date = ActDate,
                Status = "DRAFT",
                WorkAgreementSignDate = gisData.EffectiveDate,
                Number = ActNumber,
                WorkAgreementGuid = gisData.Guid,
                WorkAgreementNumber = gisData.Number,
                VersionInfoDTO = new VersionInfoDTO
                {
                    VersionNumber = currentAct.VersionInfoDTO.VersionNumber + 1,
                    VersionDateTime = DateTime.Now,
                    Guid = currentAct.VersionInfoDTO.Guid,
                    LastUpdate = currentAct.VersionInfoDTO.LastUpdate
                }
            };
            
            // Получим папку, содержащую файл
            string pathToFiles = ProfileDataHelper.FileHelper.GetAgreementWorkAct(this.AgreementNumber, this.ActNumber, this.ActDate);

            // Unlike creation, the upload here passes false.
            FileData[] acts = UploadFilesShortInfo(pathToFiles, false);

            // With no files the method returns null instead of an act without attachments, so
            // callers must check for null.
            if (acts == null || acts.Count() == 0)
            {

                return null;
            }

            //Сформируем аттачи
            acitem.AttachmentList = AgreementWorkHelper.CreateAttachmentList(acts.ToList());

            // Copying the existing act's guid makes the request update that act rather than add a
            // new one.
            acitem.Guid = currentAct.Guid;
            return acitem;
        }
    }
}
