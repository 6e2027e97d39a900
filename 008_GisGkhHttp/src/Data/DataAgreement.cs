/*
 * Maps one housing management agreement between three shapes: agreement data received from the
 * remote service, a local database row, and the request objects sent back to create, terminate or
 * annul an agreement. The AgreementData constructor and FillFromRow fill the same properties from
 * the two sources, and Equals compares the fields both of them fill, so a remote copy can be
 * checked against a local one. GetCreateData, GetCreateDataRegulation, GetTerminateData and
 * GetCancelationData check required fields and throw an Exception with a user-facing message at
 * the first gap. Day and month settings are stored as a day string plus a short flag;
 * ConvertDayName and DayMonth convert them both ways.
 */
using System;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Model;
using GisGkhHttp.Model.AgreementDataNew;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.Managment.Agreement.AgreementTerminateJsonTypes;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using GisGkhHttp.Model.OrgSearchResult;
using GisGkhHttp.Model.Ppa;
using GisGkhHttp.Model.Rso;
using FenveVik.Helpers;
using GisGkhHttp.Helpers;
using System.Collections.Generic;

namespace GisGkhHttp.Data
{
    /// <summary>
    /// Объект договоров
    /// </summary>
    class DataAgreement : DataBase, IEquatable<DataAgreement>
    {
        /// <summary>
        /// Статус: "Действует"/"Расторгнут"/"Аннулирован"	
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Тип договора
        /// </summary>
        public AgreementType AgreementType { get; set; }

        /// <summary>
        /// Признак наличия у договора уникального номера (true|false)
        /// </summary>
        public bool IsNumberUnic { get; set; }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// Organization Type
        /// </summary>
        public string PartyType { get; set; }
        /// <summary>
        /// OGRN or OGRNIP или INN
        /// </summary>
        public string PartyId { get; set; }
        /// <summary>
        /// Основание договора
        /// </summary>
        public string ManageType { get; set; }
        public string Number { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EffectiveDate { get; set; } //Дата вступления в действие
        public DateTime? EndDate { get; set; }
        public DateTime? TerminateDate { get; set; }
        public string TerminateReason { get; set; }
        public DateTime? AnnulmentDate { get; set; }
        public string AnnulmentReason { get; set; }

        // Начало периода передачи показаний приборов учета
        public string MeteringMeasurementPeriodFrom { get; set; }
        public short? MeteringMeasurementPeriodFromNextMonth { get; set; }

        // Окончание периода передачи показаний приборов учета
        public string MeteringMeasurementPeriodTo { get; set; }
        public short? MeteringMeasurementPeriodToNextMonth { get; set; }


        public string GkuPaymentDay { get; set; }
        public short? GkuPaymentNextMonth { get; set; }
        public bool AutoProlongation { get; set; }

        public string PaymentDay { get; set; }
        public short? PaymentNextMonth { get; set; }
        public bool AllowTransfer { get; set; }

        //Поля, которые не входят в строки
        public string Address { get; set; }

        /// <summary>
        /// Конструктор выкачку всех договоров
        /// </summary>
        /// <param name="agreementData"></param>
        public DataAgreement(ProfileDataHelper pdf, AgreementData agreementData) : base(pdf)
        {
            // The party type and the status and basis below are stored as the text of their enum
            // values, which is the same form FillFromRow reads from the database, so Equals can
            // compare strings from either source.
            PartyType = agreementData.AgreementPartyType.GetText();

            // PartyId takes the OGRN when present, otherwise the INN; if there is no second-party
            // organization, or it has neither, PartyId stays null.
            if (agreementData.SecondPartyOrg != null)
            {
                if (agreementData.SecondPartyOrg.Ogrn != null)
                {
                    PartyId = agreementData.SecondPartyOrg?.Ogrn;
                }
                else if (agreementData.SecondPartyOrg.Inn != null)
                {
                    PartyId = agreementData.SecondPartyOrg?.Inn;
                }
            }

            // Neither IsNumberUnic, AgreementType nor AnnulmentDate is set here, so an object
            // built from remote data keeps their defaults.
            Status = agreementData.AgreementStatus.GetText();
            ManageType = agreementData.AgreementBasis.GetText();
            Number = agreementData.Number;
            StartDate = agreementData.SignDate;
            EffectiveDate = agreementData.EffectiveDate;
            EndDate = agreementData.EndDate;
            Guid = agreementData.Guid;
            AnnulmentReason = agreementData.AnnulmentReason?.Name;
            TerminateDate = agreementData.TerminationDate;
            TerminateReason = agreementData.TerminationReason?.Name;
            // A missing transfer flag counts as false.
            AllowTransfer = agreementData.AllowTransfer ?? false;
            // Each day is turned into the same string form the database holds: -1 becomes the
            // last-day-of-month marker, other numbers become digits. Each NextMonth value becomes
            // a short.
            MeteringMeasurementPeriodFrom = ConvertDayName(agreementData.MeteringMeasurementPeriodFrom.Day);
            MeteringMeasurementPeriodFromNextMonth = Convert.ToInt16(agreementData.MeteringMeasurementPeriodFrom.NextMonth);
            MeteringMeasurementPeriodTo = ConvertDayName(agreementData.MeteringMeasurementPeriodTo.Day);
            MeteringMeasurementPeriodToNextMonth = Convert.ToInt16(agreementData.MeteringMeasurementPeriodTo.NextMonth);

            GkuPaymentDay = ConvertDayName(agreementData.GkuPaymentDay.Day);
            GkuPaymentNextMonth = Convert.ToInt16(agreementData.GkuPaymentDay.NextMonth);
            PaymentDay = ConvertDayName(agreementData.PaymentDay.Day);
            PaymentNextMonth = Convert.ToInt16(agreementData.PaymentDay.NextMonth);
            AutoProlongation = agreementData.AutoProlongation;
        }

        /// <summary>
        /// The row goes to the base constructor; the columns are read in FillFromRow through
        /// GetDBValue.
        /// </summary>
        public DataAgreement(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {

        }


        public override void FillFromRow(DBRow row)
        {
            Guid = GetDBValue<string>("MKDMANAGEFIRM_GUID");
            PartyType = GetDBValue<string>("MKDMANAGEFIRM_SECONDORGTYPE");
            PartyId = GetDBValue<string>("MKDMANAGEFIRM_SECONDORGID");
            ManageType = GetDBValue<string>("MKDMANAGEFIRM_MANAGEBASETYPEGIS");
            Number = GetDBValue<string>("MKDMANAGEFIRM_NUMDOCGIS");
            StartDate = GetDBValue<DateTime?>("MKDMANAGEFIRM_DATEZAKLDOCGIS");
            EffectiveDate = GetDBValue<DateTime?>("MKDMANAGEFIRM_DATEDOCGIS");
            EndDate = GetDBValue<DateTime?>("MKDMANAGEFIRM_DATEENDDOC");

            TerminateDate = GetDBValue<DateTime?>("MKDMANAGEFIRM_TERMINATEDATE");
            TerminateReason = GetDBValue<string>("MKDMANAGEFIRM_TERMINATEREASON");

            AnnulmentDate = GetDBValue<DateTime?>("MKDMANAGEFIRM_ANNULDATE");
            AnnulmentReason = GetDBValue<string>("MKDMANAGEFIRM_ANNULREASON");

            Status = GetDBValue<string>("MKDMANAGEFIRM_STATUS");

            // Yes/no columns are stored as text: only the exact value "Да" gives true, and null or
            // any other text gives false.
            AllowTransfer = GetDBValue<string>("MKDMANAGEFIRM_ALLOWTRANSFER") == "Да";
            AutoProlongation = GetDBValue<string>("MKDMANAGEFIRM_AUTOPROLONG") == "Да";

            MeteringMeasurementPeriodFrom = GetDBValue<string>("MKDMANAGEFIRM_METSTARTDAY");
            MeteringMeasurementPeriodFromNextMonth = GetDBValue<short?>("MKDMANAGEFIRM_METSTARTCURMON");
            MeteringMeasurementPeriodTo = GetDBValue<string>("MKDMANAGEFIRM_METENDDAY");
            MeteringMeasurementPeriodToNextMonth = GetDBValue<short?>("MKDMANAGEFIRM_METENDCURMON");

            GkuPaymentDay = GetDBValue<string>("MKDMANAGEFIRM_PAYDOCDAY");
            GkuPaymentNextMonth = GetDBValue<short?>("MKDMANAGEFIRM_PAYDOCCURMON");

            PaymentDay = GetDBValue<string>("MKDMANAGEFIRM_PAYDAY");
            PaymentNextMonth = GetDBValue<short?>("MKDMANAGEFIRM_PAYCURMON");

            // Column value 1 marks a management agreement and 2 a regulation agreement; any other
            // value, or null, leaves AgreementType at its default and sets neither IsNumberUnic
            // nor Address.
            if (GetDBValue<short?>("MKDMANAGEFIRM_TYPE") == 1)
            {
                AgreementType = AgreementType.MANAGEMENT;
                var isNumUnic = GetDBValue<string>("MKDMANAGEFIRM_ISNUMUNIC");
                // The uniqueness flag is required for management agreements because it picks
                // whether files are looked up by Number or by Guid. If IsTrue returns null,
                // GetValueOrDefault makes the flag false.
                if (string.IsNullOrEmpty(isNumUnic))
                {
                    throw new Exception($"Не заполнено обязательное поле - \"Номер договора уникален?\"");
                }

                IsNumberUnic = IsTrue(isNumUnic).GetValueOrDefault();
            }
            else if (GetDBValue<short?>("MKDMANAGEFIRM_TYPE") == 2)
            {
                AgreementType = AgreementType.REGULATION;

                // For a regulation agreement, a managed-object row is looked up by this record's
                // id. Its address is used, falling back to the Fias value when the address is
                // empty.
                var mngObg = new DataManagedObject(ProfileDataHelper,
                    ProfileDataHelper.Client.Set.GetRow(
                        "MKDMANAGECO", "MKDMANAGECO_GUID", GetDBValue<string>("MKDMANAGEFIRM_ID")));
                if (!string.IsNullOrEmpty(mngObg.Address))
                {
                    Address = mngObg.Address;
                }
                else
                {
                    Address = mngObg.Fias;
                }
                
            }
        }

        /// <summary>
        /// Конвертация значения
        /// </summary>
        public AgreementCancellation GetCancelationData()
        {
            // Annulment needs both the agreement Guid and an annulment reason. The reason text is
            // sent as given, without a reference-book lookup.
            var data = new AgreementCancellation();
            if (string.IsNullOrEmpty(Guid))
            {
                throw new Exception(
                    "Не заполнено обязательное поле \"GUID\""
                );
            }

            data.DocumentGuid = Guid;

            if (string.IsNullOrEmpty(AnnulmentReason))
            {
                throw new Exception($"Не заполнено обязательно поле - \"Причина аннулирования договора\"");
            }

            data.DeleteReason = AnnulmentReason;

            return data;
        }

        public AgreementTerminate GetTerminateData()
        {
            var op = new AgreementTerminate();

            // Checks run in a fixed order (termination date, Guid, reason), so the exception names
            // the first missing field.
            if (!TerminateDate.HasValue)
            {
                throw new Exception("Не заполнено обязательное поле \"Дата расторжения\"");
            }

            op.ActionDate = TerminateDate;

            if (string.IsNullOrEmpty(Guid))
            {
                throw new Exception(
                    "Не заполнено обязательное поле \"GUID\""
                );
            }

            op.DocumentGuid = Guid;
            if (TerminateReason == null)
            {
                throw new Exception("Не заполнено обязательное поле \"Причина расторжения\"");
            }

            // The reason text must exactly match the name of one entry in the termination-reason
            // reference list from the service. No match raises the "not found" exception. More
            // than one match makes SingleOrDefault throw an InvalidOperationException.
            var reason = Service.GetNsiContractTerminationReasons()
                .Where(p => p.ContractTerminationReason == TerminateReason)
                .SingleOrDefault();

            if (reason == null) throw new Exception("Не найдена причина расторжения \"" + TerminateReason + "\"");

            op.TerminationReason = new Model.Managment.Agreement.AgreementTerminateJsonTypes.TerminationReason
            {
                Code = reason.Code,
                Guid = reason.Guid
            };
            //Если договор требует номер
            if (IsNumberUnic)
            {
                // The termination document is found by agreement Number when numbers are unique
                // and by Guid otherwise, the same key choice GetCreateData makes.
                op.TerminationDocument = UploadFiles(FileHelper.GetAgreementTerminationDocument(Number), true);
            }
            else
            {
                op.TerminationDocument = UploadFiles(FileHelper.GetAgreementTerminationDocument(Guid), true);
            }

            return op;
        }


        /// <summary>
        /// Inverse of the day handling in DayMonth: -1 gives the last-day-of-month marker, 15 gives
        /// "15", and null gives null.
        /// </summary>
        private static string ConvertDayName(int? day)
        {
            if (day == -1)
            {
                return "последний день месяца";
            }

            if (day.HasValue)
            {
                return day.ToString();
            }

            return null;
        }

        /// <summary>
        /// Builds a regulation-agreement draft for the current user's organization; both the
        /// effective date and the registration date are taken from the organization's creation
        /// date. The day/month fields go through DayMonth, which throws if any is missing or out of
        /// range.
        /// </summary>
        internal AgreementRegulationNew GetCreateDataRegulation(CurrentUser user, AgreementData agreementData = null)
        {
            var import = new AgreementRegulationNew
            {
                AdminMembers = "",
                AgreementSideType = null,
                AgreementStatus = ManagementAgreementStatus.DRAFT, //Статус сделки устанавливается на сервер
                ChiefPerson = null,
                EffectiveDate = user.Organization.CreateDate,

                GkuPaymentDay = DayMonth(GkuPaymentDay, GkuPaymentNextMonth),
                MeteringMeasurementPeriodFrom = DayMonth(MeteringMeasurementPeriodFrom,
                    MeteringMeasurementPeriodFromNextMonth),
                MeteringMeasurementPeriodTo = DayMonth(MeteringMeasurementPeriodTo, MeteringMeasurementPeriodToNextMonth),

                OrgRegistrationDate = user.Organization.CreateDate,
                OrganizationGuid = user.OrgRootGuid,
                OrganizationRootGuid = user.OrgRootGuid,
                OwnerVotingGuidList = new object[] { },
                PaymentDay = DayMonth(PaymentDay, PaymentNextMonth),
                UnlimitedTerm = true,
                VersionInfoDTO = new Model.Managment.Agreement.AgreementData.VersionInfoDTO
                {
                    Guid = null,
                    LastUpdate = null,
                    VersionDateTime = null,
                    VersionNumber = null
                }
            };

            // When an existing remote agreement is passed, its server-side fields are copied over
            // the new object, including VersionInfoDTO, which replaces the empty version set
            // above. Without it, a new draft is described.
            if (agreementData != null)
            {
                import.Guid = agreementData.Guid;
                import.LastUpdate = agreementData.LastUpdate;
                import.AgreementType = agreementData.AgreementType;
                import.DbStatus = agreementData.DbStatus;
                import.Actual = agreementData.Actual;
                import.Published = agreementData.Published;
                import.ManagedObjectList = agreementData.ManagedObjectList;
                import.TotalCount = agreementData.TotalCount;
                import.AsyncInProgress = agreementData.AsyncInProgress;
                import.FromExternalSystem = agreementData.FromExternalSystem;
                import.TerminationReason = agreementData.TerminationReason;
                import.AnnulmentReason = agreementData.AnnulmentReason;
                import.UserAccept = agreementData.UserAccept;
                import.ZhskBuilding = agreementData.ZhskBuilding;
                import.ProtocolEmpty = agreementData.ProtocolEmpty;
                import.VersionInfoDTO = agreementData.VersionInfoDTO;
            }

            import.AutoProlongation = AutoProlongation;

            import.AdditionalInformation =
                UploadFiles(FileHelper.GetAgreementAdditionalInformationRegulation(Number), true);
            import.Protocol = UploadFiles(FileHelper.GetAgreementOwnerMeetingProtocol(Number), true);
            // Attachments are looked up by Number here whatever IsNumberUnic says.
            return import;
        }

        /// <summary>
        /// Конвертация значения
        /// </summary>
        internal AgreementNew GetCreateData()
        {
            // The second party is resolved only when PartyId is filled. Any failure of the search
            // is rethrown as one message about zero or several matches. With an empty PartyId,
            // both second-party GUIDs are sent as null.
            OrganizationSearchResult org = null;
            if (!string.IsNullOrEmpty(PartyId))
            {
                try
                {
                    org = Service.SearchOrg(PartyId);
                }
                catch
                {
                    throw new Exception("В ГИС ЖКХ не найдено, или найдено более одного значения по идентификатору организации.");
                }
            }

            // The four DayMonth calls in this initializer run first, so a missing or invalid day
            // or month throws before the party/basis rules below and before any file is uploaded.
            var import = new AgreementNew
            {
                AgreementPartyType = PartyType.ToEnumValue<AgreementPartyType>(),
                AgreementBasis = ManageType.ToEnumValue<AgreementBasis>(),
                AgreementType = AgreementType.MANAGEMENT,
                AgreementStatus = ManagementAgreementStatus.DRAFT, //Статус сделки устанавливается на сервер
                SignDate = StartDate,
                EffectiveDate = EffectiveDate,
                EndDate = EndDate,

                AllowTransfer = AllowTransfer,
                Guid = string.IsNullOrEmpty(Guid) ? "0" : Guid,
                ManagementOrgGuid = Client.CurrentUser.Organization.OrgRootGuid,
                ManagementOrgRootGuid = Client.CurrentUser.Organization.OrgRootGuid,

                Number = Number,
                SecondPartyOrgGuid = org?.RootEntityGuid,
                SecondPartyOrgRootGuid = org?.RootEntityGuid,

                VersionInfoDTO = new Model.Managment.Agreement.AgreementData.VersionInfoDTO
                {
                    Guid = null,
                    LastUpdate = null,
                    VersionDateTime = null,
                    VersionNumber = null
                },

                GkuPaymentDay = DayMonth(GkuPaymentDay, GkuPaymentNextMonth),
                MeteringMeasurementPeriodFrom = DayMonth(MeteringMeasurementPeriodFrom,
                    MeteringMeasurementPeriodFromNextMonth),
                MeteringMeasurementPeriodTo = DayMonth(MeteringMeasurementPeriodTo, MeteringMeasurementPeriodToNextMonth),
                PaymentDay = DayMonth(PaymentDay, PaymentNextMonth),

                TerminationDocument = new object[0],
                ManagedObjectList = new ManagedObject[0],
                UserAccept = !IsNumberUnic,
                AutoProlongation = AutoProlongation
            };

            // A cooperative-meeting basis is allowed only with a cooperative second party, and a
            // builder-meeting basis only with a builder. For example, a VOLUNTEERS party with
            // COOPERATIVE_MEETING stops here.
            if (import.AgreementPartyType != AgreementPartyType.COOPERATIVE &&
                import.AgreementBasis == AgreementBasis.COOPERATIVE_MEETING)
            {
                throw new Exception("Основание договора \"" + AgreementBasis.COOPERATIVE_MEETING.GetText() +
                                    "\" допустимо только если вторая сторона договора - \"" +
                                    AgreementPartyType.COOPERATIVE.GetText() + "\" ");
            }

            if (import.AgreementPartyType != AgreementPartyType.BUILDER &&
                import.AgreementBasis == AgreementBasis.BUILDER_MEETING)
            {
                throw new Exception("Основание договора \"" + AgreementBasis.BUILDER_MEETING.GetText() +
                                    "\" допустимо только если вторая сторона договора - \"" +
                                    AgreementPartyType.BUILDER.GetText() + "\" ");
            }

            // File lookup key: Number for agreements with unique numbers, otherwise Guid, which is
            // "0" when the local Guid was empty.
            var m = IsNumberUnic ? import.Number : import.Guid;

            import.AdditionalInformation = UploadFiles(FileHelper.GetAgreementAdditionalInformation(m), true);

            // The owner register is attached only for a VOLUNTEERS party with an OWNER_MEETING
            // basis.
            if ((import.AgreementPartyType == AgreementPartyType.VOLUNTEERS) &&
                (import.AgreementBasis == AgreementBasis.OWNER_MEETING))
            {
                import.OwnerRegisterAttatchments = UploadFiles(FileHelper.GetAgreementOwnerRegister(m), true);
            }

            // The basis decides which documents are attached. Open competition attaches its
            // protocol plus the owner-meeting protocol, the latter with false as the second
            // argument. An owner meeting attaches its protocol. Builder and cooperative meetings
            // fill CooperativeBuilderAttachments. Any other basis attaches only the additional
            // information.
            if (import.AgreementBasis == AgreementBasis.OPEN_COMPETITION)
            {
                import.Protocol = UploadFiles(FileHelper.GetAgreementOpenCompetitionProtocol(m), true);
                import.ProtocolPoll = UploadFiles(FileHelper.GetAgreementOwnerMeetingProtocol(m), false);
            }
            else if (import.AgreementBasis == AgreementBasis.OWNER_MEETING)
            {
                import.ProtocolPoll = UploadFiles(FileHelper.GetAgreementOwnerMeetingProtocol(m), true);
            }
            else if (import.AgreementBasis == AgreementBasis.BUILDER_MEETING)
            {
                import.CooperativeBuilderAttachments = UploadFiles(FileHelper.GetAgreementBuilderMeetingDecision(m), true);
            }
            else if (import.AgreementBasis == AgreementBasis.COOPERATIVE_MEETING)
            {
                import.CooperativeBuilderAttachments =
                    UploadFiles(FileHelper.GetAgreementCooperativeMeetingProtocol(m), true);
            }

            return import;
        }

        /// <summary>
        /// Converts a stored day string and next-month flag into the request form. "последний день
        /// месяца" becomes Day -1; other text must parse as an integer from 1 to 31. Non-numeric
        /// text makes Convert.ToInt32 throw a FormatException, and "0" or "32" hits the range
        /// check. The flag is required: 0 gives NextMonth false and any other value true. For
        /// example, ("31", 1) gives Day 31 and NextMonth true.
        /// </summary>
        private static DayMonth DayMonth(string gkuPaymentDay, short? gkuPaymentNextMonth)
        {
            if (string.IsNullOrEmpty(gkuPaymentDay))
            {
                throw new Exception($"Не заполнено обязательно поле - День");
            }

            if (gkuPaymentDay != "последний день месяца")
            {
                if (Convert.ToInt32(gkuPaymentDay) > 31 || Convert.ToInt32(gkuPaymentDay) < 1)
                {
                    throw new Exception(
                        $"Неверно заполнено поле - Месяц. Допустимые значение: целое число в диапазоне 1 .. 31; строка:\"последний день месяца\"");
                }
            }

            if (!gkuPaymentNextMonth.HasValue)
            {
                throw new Exception($"Не заполнено обязательное поле Месяц");
            }

            var import = new DayMonth();
            if (gkuPaymentDay == "последний день месяца")
            {
                import.Day = -1;
            }
            else
            {
                import.Day = Convert.ToInt32(gkuPaymentDay);
            }

            import.NextMonth = Convert.ToBoolean(gkuPaymentNextMonth);
            return import;
        }

        /// <summary>
        /// Returns true only when the remote agreement is still an APPLICATION and the local Status
        /// holds the text "Отозвать заявку". Any other combination gives false.
        /// </summary>
        public bool Reestablish(AgreementData agreementData)
        {
            if(agreementData.AgreementStatus == ManagementAgreementStatus.APPLICATION && Status == "Отозвать заявку")
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the party, basis, dates, the four day/month settings and the two flags. Guid,
        /// Number, Status, termination and annulment data are not compared. The short? values are
        /// compared as int?, so two nulls count as equal and a null differs from 0.
        /// </summary>
        public bool Equals(DataAgreement other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (PartyType != other.PartyType) return false;
            if (PartyId != other.PartyId) return false;
            if (ManageType != other.ManageType) return false;
            if (StartDate != other.StartDate) return false;
            if (EndDate != other.EndDate) return false;
            if (EffectiveDate != other.EffectiveDate) return false;


            if (MeteringMeasurementPeriodFrom != other.MeteringMeasurementPeriodFrom) return false;
            if ((int?)MeteringMeasurementPeriodFromNextMonth != (int?)other.MeteringMeasurementPeriodFromNextMonth)
                return false;

            if (MeteringMeasurementPeriodTo != other.MeteringMeasurementPeriodTo) return false;
            if ((int?)MeteringMeasurementPeriodToNextMonth != (int?)other.MeteringMeasurementPeriodToNextMonth)
                return false;


            if (GkuPaymentDay != other.GkuPaymentDay) return false;
            if ((int?)GkuPaymentNextMonth != (int?)other.GkuPaymentNextMonth) return false;

            if (PaymentDay != other.PaymentDay) return false;
            if ((int?)PaymentNextMonth != (int?)other.PaymentNextMonth) return false;

            if (AutoProlongation != other.AutoProlongation) return false;
            if (AllowTransfer != other.AllowTransfer) return false;

            return true;
        }
    }
}
