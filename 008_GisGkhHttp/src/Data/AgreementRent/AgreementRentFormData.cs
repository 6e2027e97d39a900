/*
 * Form data for a rent agreement: the lessee (a citizen or an organization), the voting protocol
 * and the voting result, each built either from a database row or from a model object. The lessee
 * type turns its identity data into a guid through GetGuid. It searches organizations by OGRN or
 * OGRNIP, or it searches, registers or edits a person in the registry, and then sets OrgType. The
 * two voting types build a ConfirmationDocument for a request. The voting protocol uploads the
 * files from a folder derived from the agreement, and the voting result looks up a protocol by its
 * number. Missing or inconsistent data raises an Exception.
 */
using GisGkhHttp.Data.Accounts;
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.AgreementRent.Enums;
using GisGkhHttp.Model.Documents;
using FenveVik;
using System;
using System.Data;
using System.Linq;

namespace GisGkhHttp.Data.AgreementRent
{
    public class DataAgreementRentPerson : DataBase, IEquatable<DataAgreementRentPerson>
    {
        /// <summary>
        /// OrgType, OrgGuid and OrgRootGuid are set by GetGuid and GetOrgType, not by FillFromRow.
        /// </summary>
        public OwnerType OrgType;
        public string OrgGuid;
        public string OrgRootGuid;
        internal bool fromBase = false;
        internal bool fromGis = false;

        private DBSetExtension.DBRow row { get; set; }
        private string LastName { get; set; }
        private string FirstName { get; set; }
        private string SecondName { get; set; }
        private string Sex { get; set; }
        private DateTime? BirthDate { get; set; }
        private string BirthPlace { get; set; }
        private string Snils { get; set; }
        private string DocumentType { get; set; }
        private string DocumentSeries { get; set; }
        private string DocumentNumber { get; set; }
        private DateTime? DocumentDate { get; set; }
        public string OGRN { get; set; }
        public string OGRNIP { get; set; }

        internal DataAgreementRentPerson(ProfileDataHelper datahelper, DBSetExtension.DBRow row) : base(datahelper, row)
        {
            // Only this row-based constructor sets fromBase.
            fromBase = true;
        }
        public DataAgreementRentPerson(ProfileDataHelper datahelper, OwnerType? orgType, string orgGuid,
            LesseeCitizen lesseeCitizen = null) : base(datahelper)
        {
            switch (orgType)
            {
                // For an organization only the registration number is kept. A 13-character OGRN
                // goes to OGRN, a 15-character one goes to OGRNIP, and any other length sets
                // neither.
                case OwnerType.ORGANIZATION:
                    var org = Service.GetOrgDetails(orgGuid);
                    if (org.Ogrn.Length == 13)
                    {
                        OGRN = org.Ogrn;
                    }
                    else if (org.Ogrn.Length == 15)
                    {
                        OGRNIP = org.Ogrn;
                    }
                    break;
                // Any other value, including a null orgType, is treated as a citizen, and a null
                // lesseeCitizen leaves every field null.
                default:
                    FirstName = lesseeCitizen?.Name;
                    SecondName = lesseeCitizen?.MiddleName;
                    LastName = lesseeCitizen?.LastName;
                    Sex = IsMale(lesseeCitizen?.Male);
                    Snils = lesseeCitizen?.Snils;
                    BirthDate = lesseeCitizen?.BirthDate;
                    BirthPlace = lesseeCitizen?.BirthPlace;
                    // The document type guid is mapped to its name in the cached NSI list.
                    // SingleOrDefault gives null when nothing matches and throws when several do.
                    DocumentType = Client.tempData.NsiDocumentTypes
                        .Where(p => p.Guid == lesseeCitizen?.PersonConfirmDocType?.Guid).SingleOrDefault()
                        ?.IdentificationDocumentName;
                    DocumentDate = lesseeCitizen?.PersonConfirmDocIssueDate;
                    DocumentNumber = lesseeCitizen?.PersonConfirmDocNumber;
                    DocumentSeries = lesseeCitizen?.PersonConfirmDocSeries;
                    break;
            }
        }
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // With a null row, nothing is read and this.row stays null, so IsNull reports true.
            if (row == null)
            {
                return;
            }
            this.row = row;
            // Column names are prefixed with the row's table name, so a table "T" reads
            // "T_LASTNAME", "T_SNILS" and so on.
            string value = row.Table.TableName;
            LastName = this.GetDBValue<string>($"{value}_LASTNAME");
            FirstName = this.GetDBValue<string>($"{value}_FIRSTNAME");
            SecondName = this.GetDBValue<string>($"{value}_SECONDNAME");
            Sex = this.GetDBValue<string>($"{value}_SEX");
            BirthDate = this.GetDBValue<DateTime?>($"{value}_DATEBORN");
            BirthPlace = this.GetDBValue<string>($"{value}_PLACEBORN");
            Snils = this.GetDBValue<string>($"{value}_SNILS");
            DocumentType = this.GetDBValue<string>($"{value}_IDENTITYDOCTYPENAME");
            DocumentSeries = this.GetDBValue<string>($"{value}_IDENTITYDOCSER");
            DocumentNumber = this.GetDBValue<string>($"{value}_IDENTITYDOCNUM");
            DocumentDate = this.GetDBValue<DateTime?>($"{value}_IDENTITYDOCDATE");
            OGRN = this.GetDBValue<string>($"{value}_OGRN");
            OGRNIP = this.GetDBValue<string>($"{value}_OGRNIP");
        }
        public bool IsNull()
        {
            if (row == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The identity data is resolved to a guid in the order organization first, then citizen.
        /// If neither kind of data is complete, it throws before any service call.
        /// </summary>
        internal void GetGuid()
        {
            if (!string.IsNullOrEmpty(OGRN) || !string.IsNullOrEmpty(OGRNIP))
            {
                GisGkhHttp.Model.OrgSearchResult.OrganizationSearchResult searchResult = null;
                // OGRN is used when both are filled, and OGRNIP only when OGRN is empty. If the
                // search returns null, OrgGuid and OrgRootGuid keep their previous values.
                if (!string.IsNullOrEmpty(OGRN))
                {
                    searchResult = Service.SearchOrg(OGRN);
                }
                else if (!string.IsNullOrEmpty(OGRNIP))
                {
                    searchResult = Service.SearchOrg(OGRNIP);
                }
                if (searchResult != null)
                {
                    OrgGuid = searchResult.Guid;
                    OrgRootGuid = searchResult.RootEntityGuid;
                }
            }
            else
            if ((!string.IsNullOrEmpty(Snils) && !string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName))
                || (!string.IsNullOrEmpty(DocumentType) && DocumentDate.HasValue)
                || (!string.IsNullOrEmpty(DocumentNumber) && !string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName)))
            {
                var personSingle = new Model.Person.Person();
                var person = new Model.Person.RegistryPerson();
                person.BirthDate = BirthDate;
                person.FirstName = FirstName;
                person.BirthPlace = BirthPlace;
                person.LastName = LastName;
                person.MiddleName = SecondName;
                person.Snils = Snils;
                person.IdentificationDocumentIssueDate = DocumentDate;
                person.IdentificationDocumentSeries = DocumentSeries;
                person.IdentificationDocumentNumber = DocumentNumber;
                // The stored name is mapped back to its code and guid. Single throws unless
                // exactly one NSI entry has that name.
                if (DocumentType != null)
                {
                    var docType = Client.tempData.NsiDocumentTypes
                        .Where(p => p.IdentificationDocumentName == DocumentType).Single();
                    person.IdentificationDocumentType = new Model.Person.IdentificationDocumentType()
                    {
                        Code = docType.Code,
                        Guid = docType.Guid
                    };
                }
                person.Male = IsMale(Sex);
                personSingle.RegistryPerson = person;
                // Up to 100 matches are requested, but SingleOrDefault throws if more than one
                // comes back.
                var existPerson = Service.SearchPersons(person, 100).RegistryPersons.SingleOrDefault();
                // No match means a new registry entry is created. An equal match has its guid
                // reused. A differing match is edited in place under the existing guid, and the
                // guid returned by the edit is stored.
                if (existPerson == null)
                {
                    OrgGuid = Service.PersonRegistry(personSingle);
                }
                else
                {
                    if (existPerson.Equals(person))
                    {
                        OrgGuid = existPerson.Guid;
                    }
                    else
                    {
                        personSingle.RegistryPerson.Guid = existPerson.Guid;
                        OrgGuid = Service.PersonEdit(personSingle);
                    }
                }
            }
            else
            {
                throw new Exception("Не верно заполнены данные об Пользователе/Организации");
            }
            // GetOrgType checks the same conditions that let execution get this far, so here it
            // does not throw.
            GetOrgType();
        }
        internal void GetOrgType()
        {
            if (!string.IsNullOrEmpty(OGRN) || !string.IsNullOrEmpty(OGRNIP))
            {
                OrgType = OwnerType.ORGANIZATION;
            }
            else if (!string.IsNullOrEmpty(Snils) && !string.IsNullOrEmpty(LastName)
                   && !string.IsNullOrEmpty(FirstName))
            {
                OrgType = OwnerType.CITIZEN;
            }
            else if (!string.IsNullOrEmpty(DocumentType) && DocumentDate.HasValue
                || (!string.IsNullOrEmpty(DocumentNumber) && !string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName)))
            {
                OrgType = OwnerType.CITIZEN;
            }
            else
            {
                throw new Exception("Не верно заполнены данные об Пользователе/Организации");
            }
        }

        public bool Equals(DataAgreementRentPerson other)
        {
            // The organization numbers are compared only when both sides have one. This side's
            // OGRN takes precedence, and OGRNIP is compared only when OGRN is empty.
            if ((!string.IsNullOrEmpty(OGRN) || !string.IsNullOrEmpty(OGRNIP)) &&
                (!string.IsNullOrEmpty(other.OGRN) || !string.IsNullOrEmpty(other.OGRNIP)))
            {
                if (!string.IsNullOrEmpty(OGRN))
                {
                    if (OGRN != other.OGRN)
                    {
                        return false;
                    }
                }
                else if (!string.IsNullOrEmpty(OGRNIP))
                {
                    if (OGRNIP != other.OGRNIP)
                    {
                        return false;
                    }
                }
            } else
            if (((!string.IsNullOrEmpty(Snils) && !string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName))
                || (!string.IsNullOrEmpty(DocumentType) && DocumentDate.HasValue)
                || (!string.IsNullOrEmpty(DocumentNumber) && !string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName)))
                && ((!string.IsNullOrEmpty(other.Snils) && !string.IsNullOrEmpty(other.LastName) && !string.IsNullOrEmpty(other.FirstName))
                || (!string.IsNullOrEmpty(other.DocumentType) && other.DocumentDate.HasValue)
                || (!string.IsNullOrEmpty(other.DocumentNumber) && !string.IsNullOrEmpty(other.LastName) && !string.IsNullOrEmpty(other.FirstName))))
            {
                if (LastName != other.LastName)
                {
                    return false;
                }
                if (FirstName != other.FirstName)
                {
                    return false;
                }
                if (SecondName != other.SecondName)
                {
                    return false;
                }
                if (Snils != other.Snils)
                {
                    return false;
                }
                if (DocumentNumber != other.DocumentNumber)
                {
                    return false;
                }
                if (DocumentSeries != other.DocumentSeries)
                {
                    return false;
                }
                if (DocumentType != other.DocumentType)
                {
                    return false;
                }
            }
            return true;
        }
    }
    public class DataAgreementRentVoting : DataBase, IEquatable<DataAgreementRentVoting>
    {
        internal DataAgreementRentVoting(ProfileDataHelper datahelper, DBSetExtension.DBRow row)
            : base(datahelper, row)
        {

        }
        internal DataAgreementRentVoting(ProfileDataHelper dataHelper, ConfirmationDocument gisData) : base(dataHelper)
        {
            Number = gisData.Number;
            Date = gisData.Date;
        }

        public string Number { get; set; }
        public DateTime? Date { get; set; }
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            Number = this.GetDBValue<string>($"AGREEMENTRENTV_NUMBER");
            Date = this.GetDBValue<DateTime?>($"AGREEMENTRENTV_DATE");
        }

        /// <summary>
        /// Date is checked before Number, so a record missing both reports the protocol date.
        /// </summary>
        internal ConfirmationDocument GetCreateData(string agreementNumber, DateTime agreementSingDate, string formattedAddress)
        {
            var confirm = new ConfirmationDocument();
            if (Date.HasValue)
            {
                confirm.Date = Date;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Дата протокола\"");
            }
            if (Number != null)
            {
                confirm.Number = Number;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Номер протокола\"");
            }
            // VotingProtocolGuid is left null because this confirmation is backed by the uploaded
            // files. DataAgreementRentVotingResult fills it from a found protocol instead.
            confirm.VotingProtocolGuid = null;
            // The folder depends on the agreement number, the signing date, the address, and the
            // protocol number and date. Changing any of these points to a different folder.
            string Folder = ProfileDataHelper.FileHelper.GetAgreementRentVotingsFolder(agreementNumber, agreementSingDate, formattedAddress, Number, Date.Value);
            confirm.AuthorityConfirmationDocumentList = UploadFiles(Folder, true);
            return confirm;
        }
        public bool Equals(DataAgreementRentVoting other)
        {
            if (Number != other.Number)
            {
                return false;
            }
            if (Date != other.Date)
            {
                return false;
            }
            return true;
        }
    }
    public class DataAgreementRentVotingResult : DataBase, IEquatable<DataAgreementRentVotingResult>
    {
        internal DataAgreementRentVotingResult(ProfileDataHelper datahelper, DBSetExtension.DBRow row)
            : base(datahelper, row)
        {

        }
        internal DataAgreementRentVotingResult(ProfileDataHelper dataHelper, ConfirmationDocument gisData) : base(dataHelper)
        {
            Number = gisData.Number;
        }

        public string Number { get; set; }
        public bool Equals(DataAgreementRentVotingResult other)
        {
            if (Number != other.Number)
            {
                return false;
            }
            return true;
        }
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            Number = this.GetDBValue<string>($"AGREEMENTRENTVR_NUMBER");
        }
        internal ConfirmationDocument GetCreateData(GisGkhHttp.Model.Votes.Votes votes)
        {
            // The result's Number must equal a protocol's ProtocolCode among the house's votes.
            // SingleOrDefault throws if several protocols share that code.
            var voteInfo = votes.Items.Where(p => p.ProtocolCode == Number).SingleOrDefault();
            if (voteInfo != null)
            {
                return new ConfirmationDocument()
                {
                    Number = voteInfo.ProtocolCode,
                    VotingProtocolGuid = voteInfo.Guid,
                    Date = voteInfo.ProtocolDate
                };
            }
            else
            {
                // When no protocol matches, the exception message includes the searched number.
                throw new Exception($"Для указанного дома не найден протокол с номером \"{Number}\"");
            }
        }
    }
}
