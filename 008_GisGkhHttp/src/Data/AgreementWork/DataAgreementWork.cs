/*
 * Maps a contract for works between its database row and the GIS payloads used to create or edit
 * it. FillFromRow reads executor id, number, dates and subject from the row. The GIS-item
 * constructor fills the same five fields by fetching the full agreement and its executor's
 * details. GetCreateData and GetEditData both look up the executor by OrgId, map its registry type
 * to an executor type, upload the files found for the agreement number, mark the result as an
 * actual draft, and set the current user's organization as customer. The edit variant also carries
 * the existing guid and raises the version number. Equals compares the five fields, so a GIS-built
 * instance can be checked against a database-built one.
 */
using DBSetExtension;
using GisGkhHttp.Helpers.AgreementWork;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.AWEdit;
using GisGkhHttp.Model.AgreementWork.Create;
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.OrgSearchResult;
using System;
using System.Linq;

namespace GisGkhHttp.Data.AgreementWork
{
    class DataAgreementWork : DataBase, IEquatable<DataAgreementWork>
    {
        #region Получаемые из базы данных
        public string OrgId { get; set; }
        public string Number { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? EndDate { get; set; }
        public string Subject { get; set; }
        #endregion

        #region Заполнение из базы данных
        /// <summary>
        /// Reads all five fields from the current row. Nullable dates stay null when the columns
        /// are empty.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            OrgId = GetDBValue<string>("AGREEMENTWORK_ORGID");
            Number = GetDBValue<string>("AGREEMENTWORK_NUMBER");
            DateStart = GetDBValue<DateTime?>("AGREEMENTWORK_STARTDATE");
            EndDate = GetDBValue<DateTime?>("AGREEMENTWORK_ENDDATE");
            Subject = GetDBValue<string>("AGREEMENTWORK_SUBJECT");;
        }
        #endregion

        #region ГИС ЖКХ
        #region Подготовка к созданию
        public AgreementWorkCreate GetCreateData()
        {
            AgreementWorkCreate workCreate = new AgreementWorkCreate() 
            { 
                EffectiveDate = DateStart,
                EndDate = EndDate,
                Number = Number,
                SubjectOfContract = Subject
            };

            // The executor is searched by OrgId. Registry types L, S and F become ORGANIZATION and
            // B becomes INDIVIDUAL. For example, a result of type "S" yields ORGANIZATION, while
            // any other code, or an empty one, stops creation with an exception.
            OrganizationSearchResult orgResult = Service.SearchOrg(OrgId);
            if (orgResult.RegistryOrganizationType == "L" || orgResult.RegistryOrganizationType == "S" || orgResult.RegistryOrganizationType == "F")
            {
                workCreate.ExecutorType = WorkLesseeType.ORGANIZATION;
            }
            else if (orgResult.RegistryOrganizationType == "B")
            {
                workCreate.ExecutorType = WorkLesseeType.INDIVIDUAL;
            }
            else throw new Exception($"Не распознан тип найденной организации с идентификатором \"{OrgId}\"");

            workCreate.ExecutorGuid = orgResult.Guid;
            workCreate.ExecutorRootGuid = orgResult.RootEntityGuid;
            // UserAcceptNonUnique is always false for both create and edit payloads.
            workCreate.UserAcceptNonUnique = false;

            // A new agreement always starts at version 1, stamped with the local current time.
            workCreate.VersionInfoDTO = new VersionInfoDTO()
            {
                VersionDateTime = DateTime.Now,
                VersionNumber = 1
            };
            // Attachments are collected from the files stored under the agreement number,
            // uploaded, and then converted into the attachment list.
            var paths = this.ProfileDataHelper.FileHelper.GetAgreementWorkAdditionalInformation(Number);
            var files = UploadFilesShortInfo(paths, true);
            workCreate.AttachmentList = AgreementWorkHelper.CreateAttachmentList(files.ToList());

            // Created agreements are sent as actual drafts with an empty confirmation document
            // list.
            workCreate.AgreementStatus = "DRAFT";
            workCreate.Actual = true;

            workCreate.ConfirmationDocumentList = new object[] { };

            //Заказчик
            workCreate.CustomerGuid = Client.CurrentUser.Organization.Guid;
            // The customer is always the organization of the logged-in user, never a value from
            // the database row.
            workCreate.CustomerRootGuid = Client.CurrentUser.Organization.OrgRootGuid;
            return workCreate;
        }
        #endregion

        #region Подготовка к редактированию
        /// <summary>
        /// currentItem must be the agreement as it exists in GIS and must carry VersionInfoDTO. Its
        /// guid and version drive the edit.
        /// </summary>
        public AgreementWorkEdit GetEditData(AgreementWorkItem currentItem)
        {
            AgreementWorkEdit workCreate = new AgreementWorkEdit()
            {
                EffectiveDate = DateStart,
                EndDate = EndDate,
                Number = Number,
                SubjectOfContract = Subject
            };

            OrganizationSearchResult orgResult = Service.SearchOrg(OrgId);
            if (orgResult.RegistryOrganizationType == "L" || orgResult.RegistryOrganizationType == "S" || orgResult.RegistryOrganizationType == "F")
            {
                workCreate.ExecutorType = WorkLesseeType.ORGANIZATION;
            }
            else if (orgResult.RegistryOrganizationType == "B")
            {
                workCreate.ExecutorType = WorkLesseeType.INDIVIDUAL;
            }
            else throw new Exception($"Не распознан тип найденной организации с идентификатором \"{OrgId}\"");
           
            workCreate.ExecutorGuid = orgResult.Guid;
            workCreate.ExecutorRootGuid = orgResult.RootEntityGuid;
            workCreate.UserAcceptNonUnique = false;

            // The version number is raised by one, so an item at version 3 is sent as version 4.
            // LastUpdate is copied unchanged from the current item.
            workCreate.VersionInfoDTO = new VersionInfoDTO() { VersionDateTime = DateTime.Now, VersionNumber = currentItem.VersionInfoDTO.VersionNumber + 1, LastUpdate = currentItem.VersionInfoDTO.LastUpdate };
            var paths = this.ProfileDataHelper.FileHelper.GetAgreementWorkAdditionalInformation(Number);
            var files = UploadFilesShortInfo(paths, true);
            workCreate.AttachmentList = AgreementWorkHelper.CreateAttachmentList(files.ToList());

            workCreate.AgreementStatus = "DRAFT";
            workCreate.Actual = true;
            workCreate.ConfirmationDocumentList = new object[] { };

            //Заказчик
            workCreate.CustomerGuid = Client.CurrentUser.Organization.Guid;
            workCreate.CustomerRootGuid = Client.CurrentUser.Organization.OrgRootGuid;
            // The guid of the existing item tells the service which agreement this edit replaces.
            workCreate.Guid = currentItem.Guid;
            return workCreate;
        }
        #endregion

        #region Для сравнения
        /// <summary>
        /// тут сравниваем с данными, которые созданы в БД
        /// </summary>
        /// <param name="other">данные из БД</param>
        /// <returns></returns>
        public bool Equals(DataAgreementWork other)
        {
            // other must not be null. Dates are compared as full nullable DateTime values: null
            // equals null, and any difference in time of day makes the records unequal.
            if (Number != other.Number) return false;
            if (OrgId != other.OrgId) return false;
            if (Subject != other.Subject) return false;
            if (DateStart != other.DateStart) return false;
            if (EndDate != other.EndDate) return false;
            
            return true;
        }
        #endregion
        #endregion
       
        #region Ctor 
        public DataAgreementWork(ProfileDataHelper datahelper, DBRow row)
            : base(datahelper, row)
        { }

        public DataAgreementWork(ProfileDataHelper dataHelper, GisGkhHttp.Model.AgreementWork.AgreementWorkItem gisElement)
            : base(dataHelper)
        {
            // Two service calls are made: one for the full agreement data and one for the executor
            // organization's details.
            AgreementWorkData work = Service.GetAgreementWork(gisElement);

            OrganizationSearchResult org = Service.GetOrgDetails(work.ExecutorGuid);

            Number = work.Number;
            // OrgId takes the executor's Ogrn, so Equals compares it against the
            // AGREEMENTWORK_ORGID value of a database-built instance.
            OrgId = org.Ogrn;
            Subject = work.SubjectOfContract;
            DateStart = work.EffectiveDate;
            EndDate = work.EndDate;
        }
        #endregion
    }
}
