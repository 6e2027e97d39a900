/*
 * Holds one Hoa member record, filled either from database rows (status, dates, contacts, payer
 * and ownership rows) or from a HoaMemberData model, and turns it into a HoaMemberSave or
 * HoaMemberTerminate request. FillFromRow resolves the payer into either OrganizationInfo, through
 * the organization registry search, or PersonInfo. It also matches each ownership row against the
 * houses the service lists for the current user's organization. AgreementIdentity is set during
 * filling and chooses the attachment folder that both request builders upload from. Equals
 * compares two records field by field, matching ownership entries by house and premise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.HoaMembers;
using GisGkhHttp.Model.HoaMembers.Enums;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Data.Accounts;
using GisGkhHttp.Model.OrgSearchResult;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.HoaMember
{
    class DataHoaMember : DataBase, IEquatable<DataHoaMember>
    {
        public string Guid { get; set; }
        public HoaMemberStatus Status { get; set; }
        public ElectionInfo ElectionInfo { get; set; }

        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public DateTime? ChairmanFromDate { get; set; }
        public DateTime? ChairmanToDate { get; set; }
        public Boolean? Member { get; set; }

        public DateTime? AdoptionDate { get; set; }

        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }

        public OrganizationInfo OrganizationInfo { get; set; }
        public PersonInfo PersonInfo { get; set; }

        public List<OwnershipInfoList> OwnershipInfoList { get; set; }

        /// <summary>
        /// Holds the organization name or the person's full name, or an empty string when that is
        /// null. Only FillFromRow sets it, and FileHelper uses it to find the membership and
        /// termination attachments.
        /// </summary>
        public string AgreementIdentity { get; set; }

        public Model.HoaMembers.Enums.TerminationReason TerminationReason { get; set; }
        public DateTime? TerminationDate { get; set; }
        public string AnnulmentReason { get; set; }
        /// <summary>
        /// Read only for TERMINATED status; GetTerminateData writes it, as text, into the ownership
        /// termination map.
        /// </summary>
        public DateTime? OwnershipTerminationDate { get; set; }
        public List<string> OwnershipTerminationDateMap { get; set; }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Status and ElectionInfo are parsed from the column text with ToEnumValue.
            Status = GetDBValue<string>("HOAMEMBER_STATUS").ToEnumValue<HoaMemberStatus>();
            ElectionInfo = GetDBValue<string>("HOAMEMBER_ELECTIONINFO").ToEnumValue<ElectionInfo>();
            // Member is true only when the column text exactly equals this literal; any other
            // text, or null, gives false, so this path never leaves Member null.
            Member = Convert.ToBoolean(GetDBValue<string>("HOAMEMBER_MEMBER") == "Да" ? 1 : 0);
            
            FromDate = GetDBValue<DateTime?>("HOAMEMBER_FROMDATE");
            ToDate = GetDBValue<DateTime?>("HOAMEMBER_TODATE");
            ChairmanFromDate = GetDBValue<DateTime?>("HOAMEMBER_C_FROMDATE");
            ChairmanToDate = GetDBValue<DateTime?>("HOAMEMBER_C_TODATE");

            Phone = GetDBValue<string>("HOAMEMBER_PHONE");
            Fax = GetDBValue<string>("HOAMEMBER_FAX");
            Email = GetDBValue<string>("HOAMEMBER_EMAIL");

            AdoptionDate = GetDBValue<DateTime?>("HOAMEMBER_ADOPTIONDATE");

            // For TERMINATED status the termination date and reason are required. A missing value
            // throws and stops the fill, so no payer or ownership data is loaded after it.
            if (Status == HoaMemberStatus.TERMINATED)
            {
                OwnershipTerminationDate = GetDBValue<DateTime?>("HOAMEMBER_TD_OWNERSHIP");
                // The column is first read as a string to test it for emptiness, then read again
                // as a date.
                if (!string.IsNullOrEmpty(GetDBValue<string>("HOAMEMBER_TD")))
                {
                    TerminationDate = GetDBValue<DateTime?>("HOAMEMBER_TD");
                }
                else
                {
                    throw new Exception("Не заполнено обязательное поле - \"Дата исключения из членов товарищества, кооператива\"");
                }

                if (!string.IsNullOrEmpty(GetDBValue<string>("HOAMEMBER_T_REASON")))
                {
                    TerminationReason = GetDBValue<string>("HOAMEMBER_T_REASON").ToEnumValue<Model.HoaMembers.Enums.TerminationReason>();
                }
                else
                {
                    throw new Exception("Не заполнено обязательное поле - \"Причина прекращение членства в товариществе, кооперативе\"");
                }
            }

            // For ANNULLED status the annulment reason is required; an empty value throws, like
            // the terminated case above.
            if (Status == HoaMemberStatus.ANNULLED)
            {
                if (!string.IsNullOrEmpty(GetDBValue<string>("HOAMEMBER_ANNULREASON")))
                {
                    AnnulmentReason = GetDBValue<string>("HOAMEMBER_ANNULREASON");
                }
                else
                {
                    throw new Exception("Не заполнено обязательное поле - \"Причина аннулирования\"");
                }
            }
            

            // The payer row is looked up by PAYER_ID. The DataPerson built from it decides below
            // whether the member is an organization or a person.
            var rowPayer = ProfileDataHelper.Client.Set.GetRow("PAYER", new object[] { "PAYER_ID", GetDBValue<string>("PAYER_ID") });
            var person = new DataPerson(ProfileDataHelper, rowPayer);

            List<DataHoaMemberOwnership> ownershipList;
            
            // A non-empty OrgId takes the organization path: the registry result is copied into
            // OrganizationInfo and PersonInfo stays null. Otherwise PersonInfo is built and
            // OrganizationInfo stays null.
            if (!string.IsNullOrEmpty(person.OrgId))
            {
                var searchResult = Service.OrgaRegSearchOrg(person.OrgId);
                
                OrganizationInfo = new OrganizationInfo
                {
                    Guid = searchResult.Guid,
                    Inn = searchResult.Inn,
                    Ogrn = searchResult.Ogrn,
                    RootGuid = searchResult.RootEntityGuid,
                    OrganizationName = searchResult.FullName
                };
                AgreementIdentity = OrganizationInfo.OrganizationName ?? "";
            }
            else
            {
                PersonInfo = new PersonInfo
                {
                    FirstName = person.FirstName,
                    LastName = person.LastName,
                    MiddleName = person.SecondName,
                    Snils = person.Snils,
                    DocDate = person.DocumentDate,
                    DocNumber = person.DocumentNumber,
                    DocSeries = person.DocumentSeries
                };
                // DocType is set only when a document type code is present. Single throws if
                // NsiDocumentTypes holds no entry, or more than one entry, with that code.
                if (!string.IsNullOrEmpty(person.DocumentType))
                {

                    var docType = Client.tempData.NsiDocumentTypes.Where(p => p.Code == person.DocumentType).Single();
                    PersonInfo.DocType = new GisGkhHttp.Model.HoaMembers.DocType
                    {
                       Actual = docType.Actual,Guid = docType.Guid,Code = docType.Code
                    };
                }
                AgreementIdentity = PersonInfo.FullName() ?? "";
            }


            // Loads every ownership row that belongs to this member through HOAMEMBER_ID.
            ownershipList = ProfileDataHelper.Client.Set.GetRows("HOAMEMBEROWNERSHIP", new object[] { "HOAMEMBER_ID", GetDBValue<string>("HOAMEMBER_ID") })
                .Select(p => new DataHoaMemberOwnership(ProfileDataHelper, p))
                .ToList();


            OwnershipInfoList = new List<OwnershipInfoList>();
            // With no ownership rows the list becomes null, not empty. Equals then skips the
            // ownership comparison entirely. If rows exist but none matches a house, the list
            // stays empty instead.
            if (ownershipList.Count == 0)
            {
                OwnershipInfoList = null;
                return;
            }

            // The house list is fetched once, before the loop, for the current user's organization
            // root guid, and every ownership row is matched against it.
            var houseManagedList = Service.GetByAddressAndOrganizationList(ProfileDataHelper.Client.CurrentUser.OrgRootGuid, 100);
            foreach (DataHoaMemberOwnership ownershipData in ownershipList)
            {

                // A house matches on equal formatted address text or on an equal FIAS house code,
                // and the first match wins.
                var manage = houseManagedList.Where(p => p.FiasHouseAddress.FormattedAddress == ownershipData.HouseAddress || p.FiasHouseAddress.HouseRef.Code == ownershipData.FiasHouseGuid).FirstOrDefault();

                var ownership = new OwnershipInfoList();

                // When no managed house matches, the ownership is not added.
                if (manage != null)
                {
                    // House, region and agreement identifiers come from the matched house; the
                    // remaining fields come from the ownership row.
                    ownership.HouseGuid = manage.RootEntityGuid;
                    ownership.RegionCode = manage.FiasHouseAddress.RegionRef.Code;
                    ownership.AgreementGuid = manage.DocumentGuid;
                    ownership.AgreementType = manage.AgreementType;
                    ownership.HouseAddress = ownershipData.HouseAddress;
                    ownership.FiasHouseGuid = ownershipData.FiasHouseGuid;
                    ownership.PremiseNumber = ownershipData.PremiseNumber;
                    ownership.Number = ownershipData.Number;
                    ownership.RegisterDate = ownershipData.RegisterDate;
                    ownership.TerminationDate = ownershipData.TerminationDate;
                    ownership.ShareValueNumerator = ownershipData.ShareValueNumerator;
                    ownership.ShareValueDenominator = ownershipData.ShareValueDenominator;

                    // A house type code of "1" maps to MANAGED; any other code maps to BUILD.
                    if (manage.HouseInfo.HouseType.Code == "1")
                    {
                        ownership.HouseType = Model.HoaMembers.Enums.HouseType.MANAGED;
                    }
                    else
                    {
                        ownership.HouseType = Model.HoaMembers.Enums.HouseType.BUILD;
                    }
                }

                if (manage != null)
                    OwnershipInfoList.Add(ownership);
            }
        }

        public DataHoaMember(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        {
        }

        /// <summary>
        /// Builds the record from a model. Which dates are copied depends on ElectionInfo: the
        /// audit commission pair or the board pair. For any other value the four dates stay null.
        /// Guid, the termination fields and AgreementIdentity are not copied.
        /// </summary>
        public DataHoaMember(ProfileDataHelper pdf, HoaMemberData hoaMemberData) : base(pdf)
        {
            Status = hoaMemberData.Status;
            ElectionInfo = hoaMemberData.ElectionInfo;
            Member = hoaMemberData.Member;

            if (ElectionInfo == ElectionInfo.ELECTED_TO_AUDIT_COMMISSION)
            {
                FromDate = hoaMemberData.AuditCommissionFromDate;
                ToDate = hoaMemberData.AuditCommissionToDate;
                ChairmanFromDate = hoaMemberData.AuditCommissionChairmanFromDate;
                ChairmanToDate = hoaMemberData.AuditCommissionChairmanToDate;
            }
            else
                if (ElectionInfo == ElectionInfo.ELECTED_TO_BOARD)
            {
                FromDate = hoaMemberData.BoardFromDate;
                ToDate = hoaMemberData.BoardToDate;
                ChairmanFromDate = hoaMemberData.BoardChairmanFromDate;
                ChairmanToDate = hoaMemberData.BoardChairmanToDate;
            }

            Phone = hoaMemberData.Phone;
            Fax = hoaMemberData.Fax;
            Email = hoaMemberData.Email;

            AdoptionDate = hoaMemberData.AdoptionDate;

            OrganizationInfo = hoaMemberData.OrganizationInfo;
            PersonInfo = hoaMemberData.PersonInfo;
            OwnershipInfoList = hoaMemberData.OwnershipInfoList;
        }

        /// <summary>
        /// When hoaMemberData is given, its Guid, CreateDate, HoaMemberGuid and Version go into the
        /// request; otherwise they stay unset. The other values come from this record.
        /// </summary>
        internal HoaMemberSave GetCreateData(HoaMemberData hoaMemberData =null )
        {
            var data = new HoaMemberSave
            {
                
            };
            if(hoaMemberData!=null)
            {
                data.Guid = hoaMemberData.Guid;
                data.CreateDate = hoaMemberData.CreateDate;
                data.HoaMemberGuid = hoaMemberData.HoaMemberGuid;
                data.Version = hoaMemberData.Version;
            }
            // Both the association guid and the root guid take the current user's OrgRootGuid.
            data.HoaGuid = ProfileDataHelper.Client.CurrentUser.OrgRootGuid;
            data.HoaRootGuid = ProfileDataHelper.Client.CurrentUser.OrgRootGuid;
            data.ElectionInfo = ElectionInfo;
            data.Phone = Phone;
            data.Fax = Fax;
            data.Email = Email;
            

            // Defaults: no chairman flags, Member true and IsPerson false. The branches below
            // override them.
            data.BoardCommissionChairman = false;
            data.AuditCommissionChairman = false;
            data.Member = true;
            data.IsPerson = false;
            if (ElectionInfo == ElectionInfo.ELECTED_TO_BOARD)
            {
                data.BoardFromDate = FromDate;
                data.BoardToDate = ToDate;
                data.BoardChairmanFromDate = ChairmanFromDate;
                data.BoardChairmanToDate = ChairmanToDate;

                // The chairman flag needs both chairman dates. A from date with a null to date
                // leaves it false.
                if(ChairmanFromDate != null)
                {
                    if(ChairmanToDate != null)
                    {
                        data.BoardCommissionChairman = true;
                    }
                }
            }
            if (ElectionInfo == ElectionInfo.ELECTED_TO_AUDIT_COMMISSION)
            {
                // Only the audit commission branch takes Member from the record, so here it can
                // become false or null. In every other case Member stays true.
                data.Member = Member;
                data.AuditCommissionFromDate = FromDate;
                data.AuditCommissionToDate = ToDate;
                data.AuditCommissionChairmanFromDate = ChairmanFromDate;
                data.AuditCommissionChairmanToDate = ChairmanToDate;

                if (ChairmanFromDate != null)
                {
                    if (ChairmanToDate != null)
                    {
                        data.AuditCommissionChairman = true;
                    }
                }
            }   
                

            // PersonInfo takes precedence over OrganizationInfo. If both are null, neither is sent
            // and IsPerson stays false.
            if(PersonInfo != null)
            {
                data.IsPerson = true;
                data.PersonInfo = PersonInfo;
            }
            else
            {
                if (OrganizationInfo != null)
                    data.OrganizationInfo = OrganizationInfo;
            }
           
            // Comparing with true treats a null Member as false. Adoption date and membership
            // application files are sent only for members, and the files are uploaded from the
            // folder chosen by AgreementIdentity.
            if(data.Member == true)
            {
                data.AdoptionDate = AdoptionDate;
                data.MembershipApplicationAttachments = UploadFiles(FileHelper.GetHoaMember(AgreementIdentity), true);
            }

            
            
            
            // Null when FillFromRow found no ownership rows.
            data.OwnershipInfoList = OwnershipInfoList;

                return data;
        }

        /// <summary>
        /// Combines this record's termination date, reason and ownership termination date with the
        /// adoption date, member guid and version from hoaMemberData. HasAttachments and
        /// HasOwnership are always true.
        /// </summary>
        internal HoaMemberTerminate GetTerminateData(HoaMemberData hoaMemberData)
        {
            var data = new HoaMemberTerminate
            {
                AdoptionDate = hoaMemberData.AdoptionDate,
                HasAttachments = true,
                HasOwnership = true,
                HoaMemberGuid = hoaMemberData.HoaMemberGuid,
                TerminationDate = TerminationDate,
                TerminationReason = TerminationReason,
                Version = hoaMemberData.Version,
                TerminationApplicationAttachmentGuidSet = new List<string>()
            };

            // Uploads the termination application files from the folder chosen by
            // AgreementIdentity and stores each file's ContentGuid as text.
            foreach (FileDetails file in UploadFiles(FileHelper.GetHoaMemberTermination(AgreementIdentity), true))
            {
                data.TerminationApplicationAttachmentGuidSet.Add(file.ContentGuid.ToString());
            }

            // An empty or null ownership list on hoaMemberData, or a first entry without a Guid,
            // leaves the map empty.
            var firstOwnershName = hoaMemberData.OwnershipInfoList?.FirstOrDefault();

            data.OwnershipTerminationDateMap = new Dictionary<string, object>();
            if (firstOwnershName?.Guid != null)
                data.OwnershipTerminationDateMap.Add(firstOwnershName.Guid.ToString(), OwnershipTerminationDate?.ToString());
            return data;
        }

        /// <summary>
        /// Compares election info, membership, dates, contacts, identity and ownership; Status,
        /// Guid and the termination fields play no part.
        /// </summary>
        public bool Equals(DataHoaMember other)
        {
           if (this == other)
            {
                return true;
            }

            if (ElectionInfo != other.ElectionInfo)
                return false;
            if (Member != other.Member)
                return false;

            if (FromDate != other.FromDate)
                return false;
            if (ToDate != other.ToDate)
                return false;
            if (ChairmanFromDate != other.ChairmanFromDate)
                return false;
            if (ChairmanToDate != other.ChairmanToDate)
                return false;
            
            if (Phone != other.Phone)
                return false;
            if (Fax != other.Fax)
                return false;
            if (Email != other.Email)
                return false;

            if (AdoptionDate != other.AdoptionDate)
                return false;

            // Organizations are compared only by Ogrn. If only one side has an organization, the
            // records differ.
            if (OrganizationInfo != null || other.OrganizationInfo != null)
            {
                if (OrganizationInfo == null || other.OrganizationInfo == null)
                    return false;
                if (OrganizationInfo.Ogrn != other.OrganizationInfo.Ogrn)
                    return false;
            }

            if (PersonInfo != null || other.PersonInfo != null)
            {
                if (PersonInfo == null || other.PersonInfo == null)
                    return false;
                if (PersonInfo.FirstName != other.PersonInfo.FirstName)
                    return false;
                if (PersonInfo.LastName != other.PersonInfo.LastName)
                    return false;
                if (PersonInfo.MiddleName != other.PersonInfo.MiddleName)
                    return false;
                if (PersonInfo.Snils != other.PersonInfo.Snils)
                    return false;
                if (PersonInfo.DocDate != other.PersonInfo.DocDate)
                    return false;
                if (PersonInfo.DocNumber != other.PersonInfo.DocNumber)
                    return false;
                if (PersonInfo.DocSeries != other.PersonInfo.DocSeries)
                    return false;
                // DocType is compared only when both sides have one, so a missing DocType on one
                // side is not a difference.
                if (PersonInfo.DocType != null && other.PersonInfo.DocType != null)
                {
                    if (PersonInfo.DocType.Code != other.PersonInfo.DocType.Code)
                        return false;
                }
            }

            // If either ownership list is null, ownership is not compared at all.
            if (OwnershipInfoList != null && other.OwnershipInfoList != null)
            {
                foreach (OwnershipInfoList thisOwnershipInfoList in OwnershipInfoList)
                {
                    // Counterparts are entries with the same premise number and the same FIAS guid
                    // or address. Every counterpart must agree on number, dates and share; an
                    // entry with no counterpart does not fail here.
                    var otherList = other.OwnershipInfoList.Where(p => (p.FiasHouseGuid == thisOwnershipInfoList.FiasHouseGuid || p.HouseAddress == thisOwnershipInfoList.HouseAddress) && p.PremiseNumber == thisOwnershipInfoList.PremiseNumber);

                    foreach (OwnershipInfoList otherOwnershipInfoList in otherList)
                    {
                        if (thisOwnershipInfoList.Number != otherOwnershipInfoList.Number)
                            return false;
                        if (thisOwnershipInfoList.RegisterDate != otherOwnershipInfoList.RegisterDate)
                            return false;
                        if (thisOwnershipInfoList.TerminationDate != otherOwnershipInfoList.TerminationDate)
                            return false;
                        if (thisOwnershipInfoList.ShareValueNumerator != otherOwnershipInfoList.ShareValueNumerator)
                            return false;
                        if (thisOwnershipInfoList.ShareValueDenominator != otherOwnershipInfoList.ShareValueDenominator)
                            return false;
                    }
                }

                // This count check catches extra or missing entries. Example: one entry against
                // two entries at different premises finds no field conflict, but 1 is not 2, so
                // the result is false.
                if (OwnershipInfoList.Count() != other.OwnershipInfoList.Count())
                    return false;
                
            }
            return true;
        }
    }
}
