/*
 * Holds one meeting protocol for a house, loaded either from database rows or from a VoteData
 * object, and turns it back into a VoteNew creation request. FillFromRow and the VoteData
 * constructor fill the same string and date properties, with meeting type, voting form and
 * eligibility kept as text (enum values pass through GetText). GetCreateData checks that text
 * against fixed values and maps it onto the request's enums. It throws a field-specific message on
 * the first missing or unrecognized field, and only after every check passes does it upload the
 * protocol's files as attachments. Equals compares instances field by field and sorts both
 * initiator lists in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using FenveVik.Helpers;

using DBSetExtension;

using GisGkhHttp.Model.Votes;
using GisGkhHttp.Model.Voting.Enums;
using GisGkhHttp.Model.Voting.Search;
using GisGkhHttp.Model.FileData;

using GisGkhHttp.Helpers.Voting;

using GisGkhHttp.Data.Accounts;

namespace GisGkhHttp.Data.Protocol
{
    /// <summary>
    /// Carries one protocol's fields between database rows, VoteData objects and VoteNew requests;
    /// Equals ignores HouseAddress and ChangesBase.
    /// </summary>
    class DataProtocol : DataBase, IEquatable<DataProtocol>
    {
        public DataProtocol(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {
        }
        
        public string HouseAddress { get; set; }
        public string HouseFias { get; set; }
        public string ProtocolCode { get; set; }
        /// <summary>
        /// Date the protocol was drawn up; GetCreateData requires it and also uses it to find the
        /// attachment folder.
        /// </summary>
        public DateTime? ProtocolSingDate { get; set; }
        public string MeetingType { get; set; }
        public string VotingForm { get; set; }
        public string Eligibility { get; set; }
        public DateTime? VotingDate { get; set; }
        /// <summary>
        /// Meeting start time kept as text; GetCreateData parses it with ParseTime and adds the
        /// hour and minute to VotingDate.
        /// </summary>
        public string VotingTime { get; set; }
        public string VotingPlace { get; set; }
        /// <summary>
        /// End of accepting decisions; for the absentee and mixed forms it becomes
        /// VotingDate.EndDate in the request.
        /// </summary>
        public DateTime? VotingEndDesicionDate { get; set; }
        public DateTime? VotingStartDesicionDate { get; set; }
        public string PlaceDesicion { get; set; }
        /// <summary>
        /// Set to SIGNED by FillFromRow, taken from VoteData otherwise, and compared last in
        /// Equals.
        /// </summary>
        public VotingProtocolStatusEnum Status { get; set; }
        public string ChangesBase { get; set; }
        public List<DataPerson> PersonList { get; set; }
        public List<DataQuestion> Questions { get; set; }

        public DataProtocol(ProfileDataHelper pdh, VoteData voteDataGis) : base(pdh)
        {
            HouseAddress = voteDataGis.House.Address.FormattedAddress;
            HouseFias = voteDataGis.House.Address.House.HouseGuid;
            ProtocolCode = voteDataGis.ProtocolCode;
            ProtocolSingDate = voteDataGis.ProtocolDate;
            MeetingType = voteDataGis.VotingType.GetText();
            VotingForm = voteDataGis.VotingForm.GetText();
            Eligibility = voteDataGis.MeetingEligibility.GetText();
            // Only the calendar date is kept here, and the time of day goes to VotingTime as HH:mm
            // text, the first format ParseTime accepts, so GetCreateData can rebuild the same
            // begin moment.
            VotingDate = voteDataGis.VotingDate?.BeginDate?.Date;
            VotingTime = voteDataGis.VotingDate?.BeginDate?.ToString("HH:mm");
            VotingPlace = voteDataGis.MeetingPlace;
            // For every form except MEETING the end of the VotingDate range becomes the end of
            // decision acceptance; the start date set in this block is then replaced by
            // MakingDecisionDate below, whatever the form.
            if (voteDataGis.VotingForm != VotingFormEnum.MEETING)
            {
                VotingStartDesicionDate = voteDataGis.VotingDate?.EndDate;
                VotingEndDesicionDate = voteDataGis.VotingDate?.EndDate;
            }
            PlaceDesicion = voteDataGis.MakingDecisionPlace;
            VotingStartDesicionDate = voteDataGis.MakingDecisionDate;
            // VoteInitiators and MadeDecisionList are enumerated directly, so both must be
            // non-null.
            PersonList = voteDataGis.VoteInitiators.Select(p => new DataPerson(pdh, p)).ToList();
            // Questions are kept in reverse of the received order; FillFromRow sorts database
            // questions by descending number, and Equals compares questions position by position.
            Questions = voteDataGis.MadeDecisionList.AsEnumerable().Reverse().Select(p => new DataQuestion(pdh, p)).ToList();
            Status = voteDataGis.VotingProtocolStatus;
            ChangesBase = voteDataGis.ChangesBase;
        }
        public override void FillFromRow(DBRow row)
        {
            HouseAddress = GetDBValue<string>("PROTOCOL_HOMEADDRESS");
            HouseFias = GetDBValue<string>("PROTOCOL_HOMEFIAS");
            ProtocolCode = GetDBValue<string>("PROTOCOL_CODE");
            ProtocolSingDate = GetDBValue<DateTime?>("PROTOCOL_DATE");
            MeetingType = GetDBValue<string>("PROTOCOL_VOTINGTYPE");
            VotingForm = GetDBValue<string>("PROTOCOL_VOTINGFORM");

            // The voting form text decides which column groups are read: the in-person form reads
            // meeting date, time and place, the absentee form reads decision start, end and place,
            // and the mixed form reads all six; any other text leaves them all untouched.
            if (VotingForm == "Очное голосование")
            {
                VotingDate = GetDBValue<DateTime?>("PROTOCOL_VOTINGDATE");
                VotingTime = GetDBValue<string>("PROTOCOL_VOTINGTIME");
                VotingPlace = GetDBValue<string>("PROTOCOL_VOTINGMEETINGPLACE");
            }
            else if (VotingForm == "Заочное голосование (опросным путем)")
            {
                VotingStartDesicionDate = GetDBValue<DateTime?>("PROTOCOL_VOTINGSTARTDATE");
                VotingEndDesicionDate = GetDBValue<DateTime?>("PROTOCOL_VOTINGENDDATE");
                PlaceDesicion = GetDBValue<string>("PROTOCOL_VOTINGDESICIONPLACE");
            }
            else if (VotingForm == "Очно-заочное голосование")
            {
                VotingDate = GetDBValue<DateTime?>("PROTOCOL_VOTINGDATE");
                VotingTime = GetDBValue<string>("PROTOCOL_VOTINGTIME");
                VotingPlace = GetDBValue<string>("PROTOCOL_VOTINGMEETINGPLACE");

                VotingStartDesicionDate = GetDBValue<DateTime?>("PROTOCOL_VOTINGSTARTDATE");
                VotingEndDesicionDate = GetDBValue<DateTime?>("PROTOCOL_VOTINGENDDATE");
                PlaceDesicion = GetDBValue<string>("PROTOCOL_VOTINGDESICIONPLACE");
            }

            Eligibility = GetDBValue<string>("PROTOCOL_ELIGIBILITY");

            // The protocol ID links to initiators through the PROTOCOLTOPAYER table and to
            // questions through PROTQUESTION.
            var protID = GetDBValue<object>("PROTOCOL_ID");
            // The null-conditional covers a null GetRows result, in which case PersonList is not
            // assigned at all.
            var payedIDs = ProfileDataHelper.Client.Set.GetRows("PROTOCOLTOPAYER", "PROTOCOL_ID", protID)?.Select(p => p["PAYER_ID"]).ToList();

            if (payedIDs != null)
            {
                // Every PAYER row is checked against every linked ID by string form, so a boxed
                // int and a boxed long with the same value still match.
                var persons = ProfileDataHelper.Client.Set.GetRows("PAYER")
                                                .Where(p => payedIDs.Any(a => p["PAYER_ID"].ToString() == a.ToString())).ToList();
                PersonList = persons.Select(p => new DataPerson(ProfileDataHelper, p)).ToList();
            }

            // The unboxing cast needs PROTQUESTION_NUMBER stored as a long; questions numbered 1,
            // 2, 3 end up in the order 3, 2, 1.
            Questions = ProfileDataHelper.Client.Set.GetRows("PROTQUESTION", "PROTOCOL_ID", protID).ToList().OrderByDescending(p => (long)p["PROTQUESTION_NUMBER"])?.Select(p => new DataQuestion(ProfileDataHelper, p)).ToList();

            // Database-loaded protocols are treated as signed without reading any status column.
            Status = VotingProtocolStatusEnum.SIGNED;
            ChangesBase = GetDBValue<string>("PROTOCOL_CHANGESBASE");
        }
        internal VoteNew GetCreateData()
        {
            var result = new VoteNew();

            // ChangesBase is optional and is left unset on the request when empty.
            if (!string.IsNullOrEmpty(ChangesBase))
            {
                result.ChangesBase = ChangesBase;
            }

            #region Не null

            // Required checks run in a fixed order and the first failure throws, so a protocol
            // missing both FIAS and meeting type reports only the FIAS error.
            if (!string.IsNullOrEmpty(HouseFias))
            {
                // The request address is resolved from the FIAS house GUID through the service,
                // not from HouseAddress.
                var vote = Service.GetVoteAddAddressChain(HouseFias);
                result.Address = vote;

                Service.GetPublicHouses(new PublicHouseSearchRequest(vote), 100);
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"ФИАС\"");
            }

            if (!string.IsNullOrEmpty(MeetingType))
            {
                // Meeting type must match one of two exact strings, mapped to ANNUALLY or
                // EXTRAORDINARY; any other spelling throws.
                if (MeetingType == "Ежегодное")
                {
                    result.VotingType = VotingTypeEnum.ANNUALLY;
                }
                else if (MeetingType == "Внеочередное")
                {
                    result.VotingType = VotingTypeEnum.EXTRAORDINARY;
                }
                else
                {
                    throw new Exception("Не распознано значение поля \"Вид собрания\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Вид собрания\"");
            }

            if (ProtocolSingDate != null)
            {
                result.ProtocolDate = ProtocolSingDate;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Дата составления\"");
            }

            if (!string.IsNullOrEmpty(ProtocolCode))
            {
                result.ProtocolCode = ProtocolCode;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Номер протокола\"");
            }

            if (!string.IsNullOrEmpty(VotingForm))
            {
                // The absentee form sends only an EndDate in VotingDate and puts the decision
                // start date in MakingDecisionDate; no meeting time or place is needed.
                if (VotingForm == "Заочное голосование (опросным путем)")
                {
                    result.VotingForm = VotingFormEnum.ABSENT_VOTING;
                    if (VotingEndDesicionDate != null)
                    {
                        result.VotingDate = new VotingDate() { EndDate = VotingEndDesicionDate };
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Дата окончания приема решений\"");
                    }

                    if (VotingStartDesicionDate != null)
                    {
                        result.MakingDecisionDate = VotingStartDesicionDate;
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Дата начала приема решений\"");
                    }

                    // Only null is rejected here, so an empty decision place passes.
                    if (PlaceDesicion != null)
                    {
                        result.MakingDecisionPlace = PlaceDesicion;
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Место приема решений\"");
                    }
                }
                else if (VotingForm == "Очное голосование")
                {
                    result.VotingForm = VotingFormEnum.MEETING;

                    // Example: VotingDate at midnight with VotingTime "18.30" parses to hour 18,
                    // minute 30, so BeginDate is that day at 18:30; any time of day already in
                    // VotingDate is added to.
                    if (VotingDate != null && !string.IsNullOrEmpty(VotingTime))
                    {
                        var time = ParseTime(VotingTime);
                        result.VotingDate = new VotingDate() { BeginDate = VotingDate.Value.AddHours(time.Hour).AddMinutes(time.Minute) };
                    }
                    else
                    {
                        throw new Exception("Не заполнено одно из обязательных полей \"Дата проведения собрания\" или \"Время проведения собрания\"");
                    }

                    if (!string.IsNullOrEmpty(VotingPlace))
                    {
                        result.MeetingPlace = VotingPlace;
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Место проведения собрания\"");
                    }
                }
                else if (VotingForm == "Очно-заочное голосование")
                {
                    // The mixed form combines both: VotingDate holds the meeting moment as
                    // BeginDate and the end of decision acceptance as EndDate, and decision start,
                    // decision place and meeting place are all filled.
                    result.VotingForm = VotingFormEnum.MEETING_ABSENT_VOTING;

                    if (VotingEndDesicionDate != null || string.IsNullOrEmpty(VotingTime))
                    {
                        var time = ParseTime(VotingTime);
                        result.VotingDate = new VotingDate() { BeginDate = VotingDate.Value.AddHours(time.Hour).AddMinutes(time.Minute), EndDate = VotingEndDesicionDate };
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Дата окончания приема решений\"");
                    }

                    if (VotingStartDesicionDate != null)
                    {
                        result.MakingDecisionDate = VotingStartDesicionDate;
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Дата начала приема решений\"");
                    }

                    if (PlaceDesicion != null)
                    {
                        result.MakingDecisionPlace = PlaceDesicion;
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Место приема решений\"");
                    }

                    if (!string.IsNullOrEmpty(VotingPlace))
                    {
                        result.MeetingPlace = VotingPlace;
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Место проведения собрания\"");
                    }
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле \"Форма проведения\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Форма проведения\"");
            }

            if (!string.IsNullOrEmpty(Eligibility))
            {
                // Eligibility must match one of two exact strings, mapped to COMPETENT or
                // NOT_COMPETENT.
                if (Eligibility == "Правомочно (имеет кворум)")
                {
                    result.MeetingEligibility = MeetingEligibilityEnum.COMPETENT;
                }
                else if (Eligibility == "Не правомочно (кворум отсутствует)")
                {
                    result.MeetingEligibility = MeetingEligibilityEnum.NOT_COMPETENT;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле \"Правомочность собрания\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Правомочность собрания\"");
            }

            // Relies on VotingType having been set above; only extraordinary meetings must have at
            // least one initiator.
            if (result.VotingType == VotingTypeEnum.EXTRAORDINARY)
            {
                if (PersonList == null || PersonList.Count == 0)
                {
                    throw new Exception("Для внеочередого собрания необходим как минимум один инициатор");
                }
            }

            if (Questions == null || Questions.Count == 0)
            {
                throw new Exception("Необходимо заполнить хотя бы один вопрос");
            }

            #endregion

            // Conversion happens only after every check has passed and keeps list order:
            // initiators as stored, questions in the reversed order set by the constructor or
            // FillFromRow.
            result.VoteInitiators = PersonList.Select(p => p.GetIniciator()).ToArray();

            result.MadeDecisionList = Questions.Select(p => p.GetCreateData()).ToArray();

            // The attachment folder is named by the address, or by the FIAS GUID when no address
            // is set, plus protocol code and date. ProtocolSingDate.Value cannot be null here
            // because it was checked above, and because validation comes first a rejected protocol
            // uploads no files.
            string folder = string.IsNullOrEmpty(HouseAddress) ? HouseFias : HouseAddress;
            var attachFiles = UploadFilesShortInfo(FileHelper.GetProtocolFolder(folder, ProtocolCode, ProtocolSingDate.Value), true);
            result.Attachments = VotingHelper.CreateAttachmentList(attachFiles.ToList());

            return result;
        }

        private DateTime ParseTime(string time)
        {
            // Tries hour and minute separated by a colon, a space or a dot, in that order, with
            // the invariant culture. The formats contain no date, so the result's date part is the
            // current date, and callers read only Hour and Minute.
            CultureInfo cultureInfo = CultureInfo.InvariantCulture;
            DateTime dateTime;
            if(DateTime.TryParseExact(time, "HH:mm",cultureInfo, DateTimeStyles.None, out dateTime))
            {
                return dateTime;
            }
            if (DateTime.TryParseExact(time, "HH mm", cultureInfo, DateTimeStyles.None, out dateTime))
            {
                return dateTime;
            }
            if (DateTime.TryParseExact(time, "HH.mm", cultureInfo, DateTimeStyles.None, out dateTime))
            {
                return dateTime;
            }

            // Text matching none of the three formats, such as "18-30", ends here with the
            // offending string in the message.
            throw new Exception("Не удалось получить значение времени из строки \"" + time + "\"");
        }

        /// <summary>
        /// other and both objects' PersonList and Questions must be non-null, because they are
        /// dereferenced without checks. Nullable dates compare with lifted operators, so two nulls
        /// are equal and null against a value is not.
        /// </summary>
        public bool Equals(DataProtocol other)
        {
            if (HouseFias != other.HouseFias)
                return false;
            if (ProtocolCode != other.ProtocolCode)
                return false;
            if (ProtocolSingDate != other.ProtocolSingDate)
                return false;
            if (MeetingType != other.MeetingType)
                return false;
            if (VotingForm != other.VotingForm)
                return false;
            if (Eligibility != other.Eligibility)
                return false;
            if (VotingDate != other.VotingDate)
                return false;
            if (VotingTime != other.VotingTime)
                return false;
            if (VotingPlace != other.VotingPlace)
                return false;
            if (VotingEndDesicionDate != other.VotingEndDesicionDate)
                return false;
            if (VotingStartDesicionDate != other.VotingStartDesicionDate)
                return false;
            if (PlaceDesicion != other.PlaceDesicion)
                return false;

            if (PersonList.Count != other.PersonList.Count)
                return false;

            var iniCount = PersonList.Count;

            // Both objects' PersonList are replaced by copies sorted by LastName, then OrgId, so
            // initiators can be paired by index. The new order stays on both instances after the
            // call, even when it returns false.
            PersonList = PersonList.OrderBy(t => t.LastName).ThenBy(p => p.OrgId).ToList();
            other.PersonList = other.PersonList.OrderBy(t => t.LastName).ThenBy(p => p.OrgId).ToList();

            for (int i = 0; i < iniCount; i++)
            {
                if (!PersonList[i].EqualsIniciator(other.PersonList[i]))
                    return false;
            }


            // SequenceEqual uses DataQuestion's default equality and depends on order, so the
            // result rests on the ordering set by the constructor and FillFromRow.
            if (!Questions.SequenceEqual(other.Questions))
                return false;

            if (Status != other.Status)
                return false;

            return true;
        }


    }
}
