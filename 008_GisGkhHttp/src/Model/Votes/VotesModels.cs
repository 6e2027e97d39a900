/*
 * Defines the Json.NET shapes for general-meeting voting protocols: the protocol as read back
 * (VoteData), the body built from it for submission (VoteNew), and helper types for decisions,
 * initiators, attachments, periods, paged lists and forming-method reference lookups. Data flows
 * in one direction here: the VoteNew constructor takes a fully loaded VoteData, copies scalar
 * fields directly and copies the decision, initiator and attachment arrays by round-tripping them
 * through JSON. It then nulls out identity and timestamp fields on each copied question. Members
 * marked NullValueHandling.Ignore are left out of the output when null, so nulling a member is how
 * the constructor drops it from the request.
 */
using System;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GisGkhHttp.Helpers.Voting;
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Voting.AdditionalClasses;
using GisGkhHttp.Model.Voting.Enums;
using GisGkhHttp.Model.Votes.Add;

namespace GisGkhHttp.Model.Votes
{
    /// <summary>
    /// Outgoing protocol body. Enums use StringEnumConverter, so they are written as member names
    /// rather than numbers. votingForm, votingType, meetingEligibility and makingDecisionDate have
    /// no NullValueHandling.Ignore, so their keys are always written; a null MakingDecisionDate is
    /// emitted as a JSON null rather than being dropped.
    /// </summary>
    public class VoteNew
    {
        /// <summary>
        /// Номер протокола
        /// </summary>
        [JsonProperty("protocolCode", NullValueHandling = NullValueHandling.Ignore)]
        public string ProtocolCode { get; set; }

        /// <summary>
        /// Guid протокола
        /// </summary>
        [JsonProperty("protocolGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ProtocolGuid { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public VoteAddAddress Address { get; set; }

        /// <summary>
        /// Форма проведения ОСС
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("votingForm")]
        public VotingFormEnum VotingForm { get; set; }

        /// <summary>
        /// Тип ОСС
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("votingType")]
        public VotingTypeEnum VotingType { get; set; }

        /// <summary>
        /// Период проведения ОСС. Дата начала проведения ОСС.
        /// </summary>
        [JsonProperty("votingDate", NullValueHandling = NullValueHandling.Ignore)]
        public VotingDate VotingDate { get; set; }

        /// <summary>
        /// Дата составления протокола
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("protocolDate", NullValueHandling =  NullValueHandling.Ignore)]
        public DateTime? ProtocolDate { get; set; }

        /// <summary>
        /// Место проведения собрания
        /// </summary>
        [JsonProperty("meetingPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string MeetingPlace { get; set; }

        /// <summary>
        /// Порядок проведения собрания
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("meetingEligibility")]
        public MeetingEligibilityEnum MeetingEligibility { get; set; }

        /// <summary>
        /// Список решений
        /// </summary>
        [JsonProperty("madeDecisionList", NullValueHandling = NullValueHandling.Ignore)]
        public MadeDecision[] MadeDecisionList { get; set; }

        /// <summary>
        /// Собственники, инициирующие ОСС
        /// </summary>
        [JsonProperty("voteInitiators", NullValueHandling = NullValueHandling.Ignore)]
        public VoteInitiator[] VoteInitiators { get; set; }

        /// <summary>
        /// Прикрепленные файлы
        /// </summary>
        [JsonProperty("attachments", NullValueHandling = NullValueHandling.Ignore)]
        public VoteAttachment[] Attachments { get; set; }

        /// <summary>
        /// Требуется ли подтверждение при существенных изменениях адреса
        /// </summary>
        [JsonProperty("needConfirmationOnSignificantAddressChanges", NullValueHandling = NullValueHandling.Ignore)]
        public bool? NeedConfirmationOnSignificantAddressChanges { get; set; }

        /// <summary>
        /// Guid дома
        /// </summary>
        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        /// <summary>
        /// Место принятия решений
        /// </summary>
        [JsonProperty("makingDecisionPlace", NullValueHandling = NullValueHandling.Ignore)]
        public string MakingDecisionPlace { get; set; }

        /// <summary>
        /// Основание для изменения
        /// </summary>
        [JsonProperty("changesBase", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangesBase { get; internal set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Дата принятия решений
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("makingDecisionDate")]
        public DateTime? MakingDecisionDate { get; set; }


        /// <summary>
        /// Builds a submission copy of an existing protocol; voteDetail and every object
        /// dereferenced below must be non-null or the constructor throws NullReferenceException.
        /// </summary>
        public VoteNew(VoteData voteDetail)
        {
            // Protocol code and guid are carried over unchanged, so the body still points at the
            // same protocol.
            ProtocolCode = voteDetail.ProtocolCode;
            ProtocolGuid = voteDetail.ProtocolGuid;
            
            // Reading voteDetail.House.Address throws if House is null; the returned address
            // object is what gets serialized under "address".
            Address = VotingHelper.GetVoteAddAddress(voteDetail.House.Address);

            // The form is copied as the enum value itself, and StringEnumConverter writes it back
            // out as its name.
            VotingForm = voteDetail.VotingForm;

            // BeginDate and EndDate are both taken from the source period, so the submitted
            // period matches it. For example, a source period of 01.03 to 15.03 is sent as
            // 01.03 to 15.03.
            VotingDate = new VotingDate
            {
                BeginDate = voteDetail.VotingDate.BeginDate,
                EndDate = voteDetail.VotingDate.EndDate
            };

            // ProtocolDate and MakingDecisionDate are plain copies of nullable values. The
            // VotingDate set just above is a new object, so later edits to it leave voteDetail
            // untouched. voteDetail.VotingDate must be non-null, because both of its dates are
            // read.
            ProtocolDate = voteDetail.ProtocolDate;
            MakingDecisionDate = voteDetail.MakingDecisionDate;
            // MeetingPlace is a plain reference copy; MakingDecisionPlace is copied at the end of
            // the constructor.
            MeetingPlace = voteDetail.MeetingPlace;

            // Eligibility is a non-nullable enum, so it always has a value to send even if the
            // source JSON lacked it (then it is the enum's default member).
            MeetingEligibility = voteDetail.MeetingEligibility;

            // The serialize-then-deserialize round trip yields fresh MadeDecision and Question
            // objects, so the null assignments in the loop below do not alter voteDetail's
            // decisions. Only members that survive JSON are copied; SummaryVoteCount is
            // JsonIgnore, but the two fields behind it are copied. If the source list is null, the
            // copy is null and the foreach throws. A null Question or forming-method object also
            // throws inside the loop.
            MadeDecisionList = JsonConvert.DeserializeObject<MadeDecision[]>(JsonConvert.SerializeObject(voteDetail.MadeDecisionList));

            //верхний уровень создания решений по вопросу
            foreach (var madeDecision in MadeDecisionList)
            {
                //нижний уровень создания решений по вопросу
                if (madeDecision.Question.MajorRepairsFormingMethod.Guid == null)
                {
                    // A forming-method object with a null Guid is replaced by null as a whole. For
                    // example, if Guid is null but Code is present, the code is discarded along
                    // with the rest of the object.
                    madeDecision.Question.MajorRepairsFormingMethod = null;
                }

                if (madeDecision.Question.HouseManagementType.Guid == null)
                {
                    // Same rule for the management type: a reference object without a Guid is
                    // removed entirely rather than sent with partial data.
                    madeDecision.Question.HouseManagementType = null;
                }

                // The question's update time, guid, event date and creation date are cleared on
                // every copied question, so no source identity or timestamps remain on it; the
                // decision-level Guid and timestamps are not touched here.
                madeDecision.Question.LastUpdateUnixTime = null;
                // Clearing Guid happens after the two Guid checks above, which read the nested
                // objects' Guids, not this one, so the order of these lines does not interact.
                madeDecision.Question.Guid = null;
                madeDecision.Question.LastEventDate = null;
                madeDecision.Question.CreateDate = null;
            }

            // Same deep-copy round trip for initiators. A null source array stays null here
            // without throwing because there is no loop over it. Unlike the questions, initiators
            // keep their guid and timestamps.
            VoteInitiators = JsonConvert.DeserializeObject<VoteInitiator[]>(JsonConvert.SerializeObject(voteDetail.VoteInitiators));

            // The source property VoteAttachments maps the same "attachments" JSON key as
            // Attachments, so the round trip reads and writes matching member names.
            Attachments = JsonConvert.DeserializeObject<VoteAttachment[]>(JsonConvert.SerializeObject(voteDetail.VoteAttachments));


            // Confirmation is always requested for protocols built by this constructor. HouseGuid
            // is set to null, which with NullValueHandling.Ignore removes the houseGuid key from
            // the output even if the source had one.
            NeedConfirmationOnSignificantAddressChanges = true;
            HouseGuid = null;
            MakingDecisionPlace = voteDetail.MakingDecisionPlace;
        }

        /// <summary>
        /// With this public parameterless constructor present, Json.NET creates VoteNew through it
        /// and then sets properties, instead of calling the VoteData constructor; it also allows
        /// object-initializer construction.
        /// </summary>
        public VoteNew()
        {
            
        }
    }


    /// <summary>
    /// Forming-method reference record in which every member is optional and left out of the output
    /// when null. CreateDate is parsed through DateTimeWorkConverter, while LastUpdateDate stays a
    /// raw string.
    /// </summary>
    public class MajorRepairsFormingMethodData
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// A plain string under the "majorRepairsFormingMethod" key, next to a full nested object
        /// under "overhaulFundFormingMethod".
        /// </summary>
        [JsonProperty("majorRepairsFormingMethod", NullValueHandling = NullValueHandling.Ignore)]
        public string MajorRepairsFormingMethod { get; set; }

        /// <summary>
        /// Nested record with its own reference fields; it may be absent, leaving this null.
        /// </summary>
        [JsonProperty("overhaulFundFormingMethod", NullValueHandling = NullValueHandling.Ignore)]
        public OverhaulFundFormingMethod OverhaulFundFormingMethod { get; set; }
    }

    /// <summary>
    /// Reference record for the overhaul-fund method. Without NullValueHandling its null members
    /// are written as JSON nulls. Actual is a non-nullable bool, so a missing "actual" reads as
    /// false. Both dates are kept as raw strings.
    /// </summary>
    public class OverhaulFundFormingMethod
    {
        [JsonProperty("classType")]
        public string ClassType { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// A C# member cannot share its enclosing type's name, so the "overhaulFundFormingMethod"
        /// key is mapped to a property with a Name suffix.
        /// </summary>
        [JsonProperty("overhaulFundFormingMethod")]
        public string OverhaulFundFormingMethodName { get; set; }

        [JsonProperty("majorRepairsFormingMethod")]
        public string MajorRepairsFormingMethod { get; set; }
    }

    /// <summary>
    /// Same shape as OverhaulFundFormingMethod with the roles swapped: the name string is here and
    /// the nested object is the overhaul method. Actual reads false when absent.
    /// </summary>
    public class MajorRepairsFormingMethod
    {
        [JsonProperty("classType")]
        public string ClassType { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Suffixed for the same reason: the property cannot be named MajorRepairsFormingMethod
        /// inside the class of that name.
        /// </summary>
        [JsonProperty("majorRepairsFormingMethod")]
        public string MajorRepairsFormingMethodName { get; set; }

        [JsonProperty("overhaulFundFormingMethod")]
        public OverhaulFundFormingMethod OverhaulFundFormingMethod { get; set; }
    }

    /// <summary>
    /// One response page of forming methods. A missing "resultList" leaves ResultList null, and a
    /// missing "entitiesCount" leaves EntitiesCount at 0, so callers can't tell an empty list from
    /// an absent one by the count alone.
    /// </summary>
    public class MajorRepairsFormingMethodResult
    {
        [JsonProperty("resultList")]
        public MajorRepairsFormingMethod[] ResultList { get; set; }

        /// <summary>
        /// Reported count of entities, kept separate from the array length.
        /// </summary>
        [JsonProperty("entitiesCount")]
        public int EntitiesCount { get; set; }
    }

    /// <summary>
    /// Filter sent in the lookup request. Both members are non-nullable, so "actual" and
    /// "classType" keys are always written; a null ClassType goes out as JSON null.
    /// </summary>
    public class NsiType
    {
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("classType")]
        public string ClassType { get; set; }
    }

    /// <summary>
    /// Request wrapper that nests the filter under "nsiType".
    /// </summary>
    public class MajorRepairsFormingMethodRequest
    {
        [JsonProperty("nsiType")]
        public NsiType NsiType { get; set; }
    }




    /// <summary>
    /// Metadata of an attached file. Every member is optional and omitted when null, so a copy
    /// produced through JSON keeps only the members that were set.
    /// </summary>
    public class VoteAttachment
    {
        /// <summary>
        /// Guid вложенного файла
        /// </summary>
        [JsonProperty("contentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentGuid { get; set; }

        /// <summary>
        /// Идентификатор сущности
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Stored as long? here, while the same key is dynamic on decisions, initiators and
        /// VoteData.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Parsed through DateTimeWorkConverter like LastEventDate; a missing key leaves it null.
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Имя файла
        /// </summary>
        [JsonProperty("fileName", NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }

        /// <summary>
        /// Описание файла
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Тип файла
        /// </summary>
        [JsonProperty("contentType", NullValueHandling = NullValueHandling.Ignore)]
        public string ContentType { get; set; }

        /// <summary>
        /// Размер файла
        /// </summary>
        [JsonProperty("fileSize", NullValueHandling = NullValueHandling.Ignore)]
        public long? FileSize { get; set; }

        /// <summary>
        /// Digest kept as an opaque string and passed through unchanged in copies.
        /// </summary>
        [JsonProperty("gost34Digest", NullValueHandling = NullValueHandling.Ignore)]
        public string Gost34Digest { get; set; }
    }


    /// <summary>
    /// One decision on a question with its percentages, counts and vote shares. The null-valued
    /// members are omitted on output.
    /// </summary>
    public class MadeDecision
    {
        /// <summary>
        /// Question is read from and nulled in part by the VoteNew constructor, so it must be
        /// present in any decision passed there.
        /// </summary>
        [JsonProperty("question", NullValueHandling = NullValueHandling.Ignore)]
        public Question Question { get; set; }

        /// <summary>
        /// Решение за в %
        /// </summary>
        [JsonProperty("votingResultTrue", NullValueHandling = NullValueHandling.Ignore)]
        public double? VotingResultTrue { get; set; }

        /// <summary>
        /// Решение против в %
        /// </summary>
        [JsonProperty("votingResultFalse", NullValueHandling = NullValueHandling.Ignore)]
        public double? VotingResultFalse { get; set; }

        /// <summary>
        /// Решение воздержался в %
        /// </summary>
        [JsonProperty("votingResultAbstent", NullValueHandling = NullValueHandling.Ignore)]
        public double? VotingResultAbstent { get; set; }

        /// <summary>
        /// Итоги голосования
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("votingResume", NullValueHandling = NullValueHandling.Ignore)]
        public VotingResumeEnum VotingResume { get; set; }

        /// <summary>
        /// Доля голосов участников собрания
        /// </summary>
        [JsonProperty("membersSummaryVoteCount", NullValueHandling = NullValueHandling.Ignore)]
        public double? MembersSummaryVoteCount { get; set; }

        /// <summary>
        /// Доля голосов собственников жилых помещений
        /// </summary>
        [JsonProperty("ownersSummaryVoteCount", NullValueHandling = NullValueHandling.Ignore)]
        public double? OwnersSummaryVoteCount { get; set; }

        /// <summary>
        /// Идентификатор сущности
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// dynamic holds whatever JSON token arrives, with no fixed type, so readers must check its
        /// runtime type before using it as a number.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastEventDate { get; set; }

        /// <summary>
        /// Untyped like the other timestamps here. LastEventDate above is a string, not a DateTime,
        /// and is not run through DateTimeWorkConverter.
        /// </summary>
        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic CreateDate { get; set; }

        /// <summary>
        /// The three vote counts are untyped dynamic values, unlike the double? percentage fields
        /// above.
        /// </summary>
        [JsonProperty("votingCountTrue", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic VotingCountTrue { get; set; }

        [JsonProperty("votingCountFalse", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic VotingCountFalse { get; set; }

        [JsonProperty("votingCountAbstent", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic VotingCountAbstent { get; set; }

        /// <summary>
        /// Доля голосов участников собрания или собственников жилых помещений
        /// </summary>
        [JsonIgnore]
        [JsonProperty(Required = Required.Default)]
        public double? SummaryVoteCount
        {
            // Members' share wins when present. Example: Members 55.2 and Owners 60 yields 55.2;
            // Members null and Owners 60 yields 60; both null yields null.
            get => MembersSummaryVoteCount.HasValue ? MembersSummaryVoteCount : OwnersSummaryVoteCount;
            // JsonIgnore keeps this computed view out of JSON in both directions, so only the two
            // backing shares are read and written.
            set
            {
                // The write goes to whichever share is currently active. Example: both null, set
                // 70, so Owners becomes 70 and the getter then returns 70.
                if (MembersSummaryVoteCount.HasValue)
                {
                    // Setting null here clears the members' share, so the next read falls back to
                    // OwnersSummaryVoteCount instead of returning null.
                    MembersSummaryVoteCount = value;
                }
                else
                {
                    // Reached whenever the members' share is null, including the case of the very
                    // first assignment.
                    OwnersSummaryVoteCount = value;
                }
            }
        }
    }


    /// <summary>
    /// A protocol as read back, which feeds the VoteNew constructor. Most members have no
    /// NullValueHandling, so serializing it writes nulls. The non-nullable Actual and
    /// MembersVotingCount read as false and 0 when their keys are absent.
    /// </summary>
    public class VoteData
    {
        /// <summary>
        /// Идентификатор сущности
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        /// <summary>
        /// Untyped; any JSON token is accepted.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        /// <summary>
        /// Untyped, unlike ProtocolDate, which goes through DateTimeWorkConverter.
        /// </summary>
        [JsonProperty("createDate")]
        public dynamic CreateDate { get; set; }

        /// <summary>
        /// Guid протокола
        /// </summary>
        [JsonProperty("protocolGuid")]
        public string ProtocolGuid { get; set; }

        /// <summary>
        /// Untyped message identifier; not copied into VoteNew.
        /// </summary>
        [JsonProperty("messageGuid")]
        public dynamic MessageGuid { get; set; }

        /// <summary>
        /// Номер протокола
        /// </summary>
        [JsonProperty("protocolCode")]
        public string ProtocolCode { get; set; }

        /// <summary>
        /// Дата составления протокола
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("protocolDate")]
        public DateTime? ProtocolDate { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        [JsonProperty("house")]
        public Voting.AdditionalClasses.House House { get; set; }

        /// <summary>
        /// Основание для изменения
        /// </summary>
        [JsonProperty("changesBase", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangesBase { get; set; }

        /// <summary>
        /// Тип ОСС
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("votingType")]
        public VotingTypeEnum VotingType { get; set; }

        /// <summary>
        /// Форма проведения ОСС
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("votingForm")]
        public VotingFormEnum VotingForm { get; set; }

        /// <summary>
        /// Статус протокола
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("votingProtocolStatus")]
        public VotingProtocolStatusEnum VotingProtocolStatus { get; set; }

        /// <summary>
        /// Signing details are kept as raw strings, with no date conversion.
        /// </summary>
        [JsonProperty("signedVersion")]
        public string SignedVersion { get; set; }

        /// <summary>
        /// Non-nullable, so a missing "actual" key reads as false.
        /// </summary>
        [JsonProperty("actual")]
        public bool Actual { get; set; }

        /// <summary>
        /// Raw string rather than a DateTime, so it is not parsed or checked.
        /// </summary>
        [JsonProperty("signedDate")]
        public string SignedDate { get; set; }

        /// <summary>
        /// Подписан
        /// </summary>
        [JsonProperty("signedBy")]
        public string SignedBy { get; set; }

        /// <summary>
        /// Период проведения ОСС
        /// </summary>
        [JsonProperty("votingDate")]
        public VotingDate VotingDate { get; set; }

        /// <summary>
        /// Место проведения собрания
        /// </summary>
        [JsonProperty("meetingPlace")]
        public string MeetingPlace { get; set; }

        /// <summary>
        /// Место принятия решений
        /// </summary>
        [JsonProperty("makingDecisionPlace")]
        public string MakingDecisionPlace { get; set; }

        /// <summary>
        /// Собственники, инициирующие ОСС
        /// </summary>
        [JsonProperty("voteInitiators")]
        public VoteInitiator[] VoteInitiators { get; set; }

        /// <summary>
        /// Количество участников собрания
        /// </summary>
        [JsonProperty("membersVotingCount")]
        public int MembersVotingCount { get; set; }

        /// <summary>
        /// Порядок проведения собрания
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("meetingEligibility")]
        public MeetingEligibilityEnum MeetingEligibility { get; set; }

        /// <summary>
        /// Список решений
        /// </summary>
        [JsonProperty("madeDecisionList")]
        public MadeDecision[] MadeDecisionList { get; set; }

        /// <summary>
        /// Untyped array; each element is whatever JSON token arrived.
        /// </summary>
        [JsonProperty("ownerSummaries")]
        public dynamic[] OwnerSummaries { get; set; }

        /// <summary>
        /// Порядок принятия решений
        /// </summary>
        [JsonProperty("decisionsReceptionOrder")]
        public string DecisionsReceptionOrder { get; set; }

        /// <summary>
        /// Способ доведения информации
        /// </summary>
        [JsonProperty("readingInformationProcedure")]
        public dynamic ReadingInformationProcedure { get; set; }

        /// <summary>
        /// Прикрепленные файлы
        /// </summary>
        [JsonProperty("attachments")]
        public VoteAttachment[] VoteAttachments { get; set; }

        /// <summary>
        /// Является ли собственником
        /// </summary>
        [JsonProperty("isOwner")]
        public bool? IsOwner { get; set; }

        /// <summary>
        /// Создан
        /// </summary>
        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Organization root guid of the creator, kept as a string.
        /// </summary>
        [JsonProperty("createdByOrgRootGuid")]
        public string CreatedByOrgRootGuid { get; set; }

        /// <summary>
        /// Untyped here, while VoteNew.HouseGuid is a string that the constructor always nulls.
        /// </summary>
        [JsonProperty("houseGuid")]
        public dynamic HouseGuid { get; set; }

        /// <summary>
        /// Дата принятия решений
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("makingDecisionDate")]
        public DateTime? MakingDecisionDate { get; set; }

        /// <summary>
        /// Ownership details; not copied into VoteNew.
        /// </summary>
        [JsonProperty("ownership")]
        public Ownership Ownership { get; set; }

        /// <summary>
        /// Untyped permission flag.
        /// </summary>
        [JsonProperty("hasPermissionToMessage")]
        public dynamic HasPermissionToMessage { get; set; }

        /// <summary>
        /// Nullable, so an absent key stays null rather than false.
        /// </summary>
        [JsonProperty("editable")]
        public bool? Editable { get; set; }

    }

    /// <summary>
    /// A meeting initiator: the owner form, shares, and person or legal-entity details. The VoteNew
    /// constructor copies these through JSON with their identity fields intact.
    /// </summary>
    public class VoteInitiator
    {
        /// <summary>
        /// Является ли председателем или правлением ТСЖ
        /// </summary>
        [JsonProperty("isUO", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsUO { get; set; }

        /// <summary>
        /// Доли в праве собственности
        /// </summary>
        [JsonProperty("shares", NullValueHandling = NullValueHandling.Ignore)]
        public Share[] Shares { get; set; }

        /// <summary>
        /// Форма собственности
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("legalOwnerForm")]
        public LegalOwnerFormEnum LegalOwnerForm { get; set; }

        /// <summary>
        /// Данные о физическом лице
        /// </summary>
        [JsonProperty("person", NullValueHandling = NullValueHandling.Ignore)]
        public Voting.AdditionalClasses.Person Person { get; set; }

        /// <summary>
        /// Данные о юридическом лице
        /// </summary>
        [JsonProperty("legalEntity", NullValueHandling = NullValueHandling.Ignore)]
        public Voting.AdditionalClasses.LegalEntity LegalEntity { get; set; }

        /// <summary>
        /// Guid and the three timestamps below are dynamic and pass through JSON copies unchanged.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic Guid { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic LastUpdateUnixTime { get; set; }

        [JsonProperty("lastEventDate", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic LastEventDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public dynamic CreateDate { get; set; }

        /// <summary>
        /// Гуид версии организации
        /// </summary>
        [JsonProperty("registryOrganizationVersionGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RegistryOrganizationVersionGuid { get; set; }

        /// <summary>
        /// Гуид корневой организации
        /// </summary>
        [JsonProperty("registryOrganizationRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string RegistryOrganizationRootGuid { get; set; }
    }

    /// <summary>
    /// One page of the protocol list. Total is nullable, so a missing "total" stays null rather
    /// than 0.
    /// </summary>
    public class Votes
    {
        [JsonProperty("total")]
        public int? Total { get; set; }

        /// <summary>
        /// Items are VotingItem rather than VoteData, so list entries and full protocols are
        /// separate shapes.
        /// </summary>
        [JsonProperty("items")]
        public VotingItem[] Items { get; set; }
    }

    /// <summary>
    /// Период проведения ОСС
    /// </summary>
    public class VotingDate
    {
        /// <summary>
        /// Дата начала проведения ОСС
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("beginDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? BeginDate { get; set; }

        /// <summary>
        /// Дата окончания ОСС
        /// </summary>
        [JsonConverter(typeof(DateTimeWorkConverter))]
        [JsonProperty("endDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? EndDate { get; set; }
    }
}
