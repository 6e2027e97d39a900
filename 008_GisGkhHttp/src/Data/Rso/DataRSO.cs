/*
 * Maps one resource supply (RSO) contract between three forms: a database row with its payer and
 * service rows, a portal RsoData object, and the RsoNew request sent to create or edit the
 * contract. FillFromRow turns text columns into flags, enums, day numbers and deadlines, and
 * groups the flat service rows into services that each hold their resources. The RsoData
 * constructor copies the same fields from the portal side. Equals compares the two forms field by
 * field. GetCreateData builds the request from these fields, looks up missing organization or
 * person Guids through Service, and attaches the contract's file.
 */
using GisGkhHttp.Data.Accounts;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.OrgSearchResult;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Rso;
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.PVAFM;
using FenveVik.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.Rso
{
    /// <summary>
    /// One contract in local form; FillFromRow is the base class hook that fills it from a row, and
    /// the RsoData constructor fills it from portal data so the two can be compared with Equals.
    /// </summary>
    internal class DataRso : DataBase, IEquatable<DataRso>
    {
        public string Guid { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Read from a "Да" column; GetCreateData uses it only on edits, to name the attachment
        /// file by Number when true and by Guid when false.
        /// </summary>
        public bool IsNumberUnic { get; set; }
        public long LastUpdate { get; set; }
        public DateTime? SignDate { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool OneTimePaymentWihoutAccount { get; set; }
        public bool VolumeDeterminedByMeasurement { get; set; }
        public bool HasNoPaperOrElectronicDocument { get; set; }
        /// <summary>
        /// Nullable, but FillFromRow always stores true or false; only the RsoData copy can bring
        /// null, which GetCreateData treats like false because it tests == true.
        /// </summary>
        public bool? SpecifyOwner { get; set; }
        public MkdOwnerType? MkdOwnerType { get; set; }
        public OwnerType? OwnerType { get; set; }
        public RsoAgreementStatus AgreementStatus { get; set; }
        public RsoAgreementType? RsoAgreementType { get; set; }
        public OwnerByHouseType? OwnerByHouseType { get; set; }
        public CommercialResourceAccounting? CommercialResourceAccounting { get; set; }
        public string PersonGuid { get; set; }
        public string PersonSnils { get; set; }
        public string PersonIdentityDocType { get; set; }
        public string PersonIdentiryDocSer { get; set; }
        public string PersonIdentiryDocNum { get; set; }
        public DateTime? PersonIdentiryDocDate { get; set; }
        public string OrgOgrn { get; set; }
        public string OrgOgrnip { get; set; }
        public string MoOgrn { get; set; }
        public string MoOgrnip { get; set; }
        public bool FeedModesRequired { get; set; }
        public bool MetricsByAgreement { get; set; }
        public bool VolumeByAgreement { get; set; }
        /// <summary>
        /// Holds ConvertDayName results (0, -1 or a parsed day) and stays null unless FillFromRow
        /// finds volume by measurement without one-time payment.
        /// </summary>
        public int? MeterReadDeliveryPeriodFrom { get; set; }
        public int? MeterReadDeliveryPeriodTo { get; set; }
        public bool NextMonthFrom { get; set; }
        public bool NextMonthTo { get; set; }
        /// <summary>
        /// Each deadline pairs an integer Day with a NextMonth string of "true" or "false", built
        /// by ConvertDeadlineMonths.
        /// </summary>
        public DeadlineMonths BillingDeadlineMonths { get; set; }
        public DeadlineMonths PaymentDeadlineMonths { get; set; }
        public DeadlineMonths InformationDeadlineMonths { get; set; }
        public string BillingDeadlineMonthsDay { get; set; }
        public string BillingDeadlineMonthsNextMonth { get; set; }
        public string PaymentDeadlineMonthsDay { get; set; }
        public string PaymentDeadlineMonthsNextMonth { get; set; }
        public string InformationDeadlineMonthsDay { get; set; }
        public string InformationDeadlineMonthsNextMonth { get; set; }
        public string RsoGuid { get; set; }
        public string OrganizationGuid { get; set; }
        public string ManagementOrganizationGuid { get; set; }
        public string AnnulmentReason { get; set; }
        public DateTime? ProlongToDate { get; set; }
        /// <summary>
        /// Services grouped by service name, each with its resources; null rather than empty when
        /// the contract has no service rows.
        /// </summary>
        public List<RsoServiceList> RsoServiceList { get; set; }
        public DateTime? TerminationDate { get; set; }
        public Model.Rso.TerminationReason TerminationReason { get; set; }
        #region data rows
        /// <summary>
        /// Raw service rows as read from the database; only FillFromRow fills this and the RsoData
        /// constructor leaves it unset.
        /// </summary>
        public List<DataRsoService> DataRsoServiceList { get; set; }
        public DataPerson Payer { get; set; }
        #endregion
        /// <summary>
        /// Reads every contract column by name; the payer row, the service rows and the termination
        /// reason are fetched while filling, so the method depends on ProfileDataHelper and Service
        /// being ready.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            Guid = GetDBValue<string>("SRC_GUID");
            Number = GetDBValue<string>("SRC_NUMBER");
            AgreementStatus = GetDBValue<string>("SRC_STATUS").ToEnumValue<RsoAgreementStatus>();
            // A "Да" flag column becomes true only on an exact match; any other text, including
            // null, gives false because the comparison yields 0 and Convert.ToBoolean(0) is false.
            IsNumberUnic = Convert.ToBoolean(GetDBValue<string>("SRC_ISNUMUNIC") == "Да" ? 1 : 0);
            SignDate = GetDBValue<DateTime?>("SRC_SIGNNINGDATE");
            EffectiveDate = GetDBValue<DateTime?>("SRC_EFFECTIVEDATE");
            EndDate = GetDBValue<DateTime?>("SRC_COMPETITIONDATE");
            HasNoPaperOrElectronicDocument = Convert.ToBoolean(GetDBValue<string>("SRC_ISCONTRACT") == "Да" ? 1 : 0);
            VolumeDeterminedByMeasurement = Convert.ToBoolean(GetDBValue<string>("SRC_ISPLANNEDVOLUME") == "Да" ? 1 : 0);
            OneTimePaymentWihoutAccount = Convert.ToBoolean(GetDBValue<string>("SRC_QUALITYINDICATION") == "Да" ? 1 : 0);
            // Same "Да" rule, so SpecifyOwner is never null when loaded from a row.
            SpecifyOwner = Convert.ToBoolean(GetDBValue<string>("SRC_SPECIFYOWNER") == "Да" ? 1 : 0);
            // These two flags are true only for the exact text "в разрезе договора"; any other
            // value gives false.
            VolumeByAgreement = Convert.ToBoolean(GetDBValue<string>("SRC_VOLUMEBY") == "в разрезе договора" ? 1 : 0);
            MetricsByAgreement = Convert.ToBoolean(GetDBValue<string>("SRC_METRICSBY") == "в разрезе договора" ? 1 : 0);
            FeedModesRequired = Convert.ToBoolean(GetDBValue<string>("SRC_FEEDMODES") == "Да" ? 1 : 0);

            
            // Unlike the next four enum columns, this one is converted without a null check.
            RsoAgreementType = GetDBValue<string>("SRC_RSOAGREEMENTTYPE").ToEnumValue<RsoAgreementType>();
            // A null column leaves the nullable enum null; otherwise the text is converted with
            // ToEnumValue, and the column is read twice.
            OwnerByHouseType = GetDBValue<string>("SRC_OWNERTYPE") == null ? null : (GisGkhHttp.Model.Rso.Enums.OwnerByHouseType?)GetDBValue<string>("SRC_OWNERTYPE").ToEnumValue<OwnerByHouseType>();   
            OwnerType = GetDBValue<string>("SRC_PERSONTYPE") == null ? null : (OwnerType?)GetDBValue<string>("SRC_PERSONTYPE").ToEnumValue<OwnerType>();
            CommercialResourceAccounting = GetDBValue<string>("SRC_COUNTINGRESOURCE") == null ? null : (GisGkhHttp.Model.Rso.Enums.CommercialResourceAccounting?)GetDBValue<string>("SRC_COUNTINGRESOURCE").ToEnumValue<CommercialResourceAccounting>();
            MkdOwnerType = GetDBValue<string>("SRC_MKDOWNERTYPE") == null ? null : (MkdOwnerType?)GetDBValue<string>("SRC_MKDOWNERTYPE").ToEnumValue<MkdOwnerType>();
            
            // Without a payer id, Payer and the Person* properties stay unset, and GetCreateData
            // later has no SNILS or document to search with.
            var payerId = GetDBValue<string>("PAYER_ID");            
            if (payerId != null)
            {
                // Loads the single PAYER row with this id and copies its identity fields into flat
                // properties, which GetCreateData uses for the registry search when PersonGuid is
                // null.
                var p = ProfileDataHelper.Client.Set.GetRow("PAYER", new object[] { "PAYER_ID", payerId });                
                Payer = new DataPerson(ProfileDataHelper, p);
                PersonGuid = Payer.Guid;
                PersonSnils = Payer.Snils;
                PersonIdentityDocType = Payer.DocumentType;
                PersonIdentiryDocSer = Payer.DocumentSeries;
                PersonIdentiryDocNum = Payer.DocumentNumber;
                PersonIdentiryDocDate = Payer.DocumentDate;
            }
            OrganizationGuid = GetDBValue<string>("SRC_OGUID");
            OrgOgrn = GetDBValue<string>("SRC_ORGOGRN");
            ManagementOrganizationGuid = GetDBValue<string>("SRC_MOGUID");
            MoOgrn = GetDBValue<string>("SRC_MOOGRN");
            RsoServiceList = new List<Model.Rso.RsoServiceList>();
            // All SRCCS rows that carry this contract's SRC_ID, each wrapped as a DataRsoService.
            DataRsoServiceList = ProfileDataHelper.Client.Set
                .GetRows("SRCCS", new object[] { "SRC_ID", GetDBValue<string>("SRC_ID") })
                .Select(p => new DataRsoService(ProfileDataHelper, p)).ToList();
            if (DataRsoServiceList.Count == 0)
                RsoServiceList = null;
            else
            {
                // Rows are walked in service code order, and a service name that already has an
                // entry is skipped. Example: rows for services X, X and Y give two entries, X
                // holding both of its rows' resources and Y holding one.
                foreach (var rsoServiceList in DataRsoServiceList.OrderBy(p => p.CommunalService.Code))
                {
                    if (RsoServiceList.Where(p => p.CommunalServiceType.Name == rsoServiceList.CommunalService.Name).Count() < 1)
                    {
                        // Code, Guid and Name are copied into a new CommunalService instead of
                        // reusing the row's object.
                        var rsl = new RsoServiceList() {
                            CommunalServiceType = new CommunalService() {
                                Code = rsoServiceList.CommunalService.Code,
                                Guid = rsoServiceList.CommunalService.Guid,
                                Name = rsoServiceList.CommunalService.Name
                            }
                        };
                        rsl.RsoResourceList = new List<RsoResourceList>();
                        // Gathers every row with the same service name, in resource code order;
                        // each row becomes one resource carrying its own supply start and end
                        // dates.
                        foreach (var r in DataRsoServiceList
                            .Where(p => p.CommunalService.Name == rsl.CommunalServiceType.Name)
                            .OrderBy(p => p.CommunalResource.Code))
                        {
                            var rrl = new RsoResourceList()
                            {
                                StartDate = r.StartSupplyDate,
                                FinishDate = r.EndSupplyDate,
                                Resource = new CommunalResource()
                                {
                                    Code = r.CommunalResource.Code,
                                    Guid = r.CommunalResource.Guid,
                                    Name = r.CommunalResource.Name
                                }
                            };
                            rsl.RsoResourceList.Add(rrl);
                        }
                        RsoServiceList.Add(rsl);
                    }
                }
            }
            // Each deadline is built from a day column and a month column; see
            // ConvertDeadlineMonths for the values.
            InformationDeadlineMonths = ConvertDeadlineMonths(GetDBValue<string>("SRC_PIDDAY"), GetDBValue<string>("SRC_PIDDATETYPE"));
            BillingDeadlineMonths = ConvertDeadlineMonths(GetDBValue<string>("SRC_BILLINGDAY"), GetDBValue<string>("SRC_BILLINGDATETYPE"));
            PaymentDeadlineMonths = ConvertDeadlineMonths(GetDBValue<string>("SRC_PAYMENTDAY"), GetDBValue<string>("SRC_PAYMENTDATETYPE"));

            // The meter reading period is read only for contracts without one-time payment whose
            // volume is set by measurement; otherwise both bounds stay null.
            if (!OneTimePaymentWihoutAccount && VolumeDeterminedByMeasurement)
            {
                MeterReadDeliveryPeriodFrom = ConvertDayName(GetDBValue<string>("SRC_PAYSTARTDAY"));
                MeterReadDeliveryPeriodTo = ConvertDayName(GetDBValue<string>("SRC_PAYENDDAY"));
            }
            // Only the exact text "Следующий" marks the next month; anything else, null included,
            // gives false.
            NextMonthFrom = GetDBValue<string>("SRC_PAYSTARTNEXT") == "Следующий" ? true : false;
            NextMonthTo = GetDBValue<string>("SRC_PAYENDNEXT") == "Следующий" ? true : false;
            ProlongToDate = GetDBValue<DateTime?>("SRC_PROLONGDATE");
            AnnulmentReason = GetDBValue<string>("SRC_ANNULREASON");

            TerminationDate = GetDBValue<DateTime?>("SRC_TERMINATEDATE");
            // The stored reason text is matched against the NSI termination reason list and only
            // the Code of the first match is kept; with no match TerminationReason stays unset.
            if (GetDBValue<string>("SRC_TERMINATEREASON") != null)
            {
                var tr = Service.GetNsiContractTerminationReasons()
                    .Where(p => p.ContractTerminationReason == GetDBValue<string>("SRC_TERMINATEREASON"))
                    .FirstOrDefault();
                if (tr != null)
                TerminationReason = new Model.Rso.TerminationReason()
                {
                    Code = tr.Code
                };
            }
        }

        public DataRso(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        {
        }

        /// <summary>
        /// Builds the portal-side copy used in Equals. IsNumberUnic, the OGRN fields, the person
        /// identity fields, ProlongToDate, AnnulmentReason, Payer and DataRsoServiceList are not
        /// copied. RsoServiceList is assigned by reference, so both objects share the same list.
        /// </summary>
        public DataRso(ProfileDataHelper pdf, RsoData rsoData) : base(pdf)
        {
            Guid = rsoData.Guid;
            Number = rsoData.Number;
            SignDate = rsoData.SignDate;
            EffectiveDate = rsoData.EffectiveDate;
            EndDate = rsoData.EndDate;
            OneTimePaymentWihoutAccount = rsoData.OneTimePaymentWihoutAccount;
            HasNoPaperOrElectronicDocument = rsoData.HasNoPaperOrElectronicDocument;
            VolumeDeterminedByMeasurement = rsoData.VolumeDeterminedByMeasurement;
            SpecifyOwner = rsoData.SpecifyOwner;
            MkdOwnerType = rsoData.MkdOwnerType;
            OwnerType = rsoData.OwnerType;
            RsoAgreementType = rsoData.RsoAgreementType;
            OwnerByHouseType = rsoData.OwnerByHouseType;
            CommercialResourceAccounting = rsoData.CommercialResourceAccounting;
            PersonGuid = rsoData.PersonGuid;
            OrganizationGuid = rsoData.OrganizationGuid;
            ManagementOrganizationGuid = rsoData.ManagementOrganizationGuid;
            MeterReadDeliveryPeriodFrom = rsoData.MeterReadDeliveryPeriodFrom;
            MeterReadDeliveryPeriodTo = rsoData.MeterReadDeliveryPeriodTo;
            NextMonthFrom = rsoData.NextMonthFrom;
            NextMonthTo = rsoData.NextMonthTo;
            BillingDeadlineMonths = rsoData.BillingDeadlineMonths;
            PaymentDeadlineMonths = rsoData.PaymentDeadlineMonths;
            InformationDeadlineMonths = rsoData.InformationDeadlineMonths;
            RsoServiceList = rsoData.RsoServiceList;
            TerminationDate = rsoData.TerminationDate;
            TerminationReason = rsoData.TerminationReason;
            FeedModesRequired = rsoData.FeedModesRequired;
            VolumeByAgreement = rsoData.VolumeByAgreement;
            MetricsByAgreement = rsoData.MetricsByAgreement;
        }
        /// <summary>
        /// Формирует новый заполненный объект rsoNew
        /// </summary>
        /// <returns></returns>
        internal RsoNew GetCreateData()
        {
            var rsoNew = new RsoNew();
            // The current user's organization root Guid fills both RsoGuid and RsoRootGuid, so the
            // contract is always sent as this organization's own.
            var rootGuid = Service.GetUser().OrgRootGuid;
            OrganizationSearchResult org = null;
            RegistryPerson person = null;

            // Every request is marked actual and sent with DRAFT status, whatever AgreementStatus
            // was read.
            rsoNew.Actual = true;

            rsoNew.HasNoPaperOrElectronicDocument = HasNoPaperOrElectronicDocument;
            rsoNew.Number = this.Number;
            rsoNew.SignDate = this.SignDate;
            rsoNew.EffectiveDate = this.EffectiveDate;
            rsoNew.EndDate = this.EndDate;

            rsoNew.RsoGuid = rootGuid;
            rsoNew.RsoRootGuid = rootGuid;
            rsoNew.AgreementStatus = Model.Enums.RsoAgreementStatus.DRAFT;
            rsoNew.RsoAgreementType = this.RsoAgreementType;
            // Branches on the display text of the agreement type. The first branch sends resource
            // accounting and a management organization; the second fills owner data and the
            // payment and meter settings.
            if (this.RsoAgreementType.GetText() == "РСО и исполнитель коммунальных услуг")
            {
                rsoNew.CommercialResourceAccounting = this.CommercialResourceAccounting;
                rsoNew.OwnerType = null;
                // A stored management organization Guid is used as is; without one the
                // organization is looked up by MoOgrn, and with neither the management
                // organization fields stay unset.
                if (this.ManagementOrganizationGuid == null)
                {
                    if (!string.IsNullOrEmpty(this.MoOgrn))
                    {
                        org = Service.SearchOrg(this.MoOgrn);
                        rsoNew.ManagementOrganizationGuid = org.Guid;
                        rsoNew.ManagementOrganizationRootGuid = org.Guid;
                    }
                }
                else
                {
                    rsoNew.ManagementOrganizationGuid = this.ManagementOrganizationGuid;
                    rsoNew.ManagementOrganizationRootGuid = this.ManagementOrganizationGuid;
                }
            }
            else
            {
                if (this.RsoAgreementType.GetText() == "РСО и собственники/пользователи")
                {
                    // Set to false first; the block at 321 overwrites it with the stored value
                    // when there is no one-time payment.
                    rsoNew.VolumeDeterminedByMeasurement = false;
                    rsoNew.SpecifyOwner = this.SpecifyOwner;
                    rsoNew.MkdOwnerType = this.MkdOwnerType;
                    rsoNew.OwnerByHouseType = this.OwnerByHouseType;
                    // Owner details are sent only when SpecifyOwner is exactly true; null or false
                    // sends no person or organization.
                    if (this.SpecifyOwner == true)
                    {
                        rsoNew.OwnerType = this.OwnerType;
                        if (this.OwnerType.GetText() == "Физическое лицо")
                        {

                            // Without a stored person Guid the person is found by SNILS and
                            // identity document, and the first registry match is taken; no match
                            // stops the export of this contract with a message.
                            if (this.PersonGuid == null)
                            {
                                person = new RegistryPerson()
                                {
                                    Snils = this.PersonSnils,
                                    IdentificationDocumentNumber = this.PersonIdentiryDocNum,
                                    IdentificationDocumentIssueDate = this.PersonIdentiryDocDate,
                                    IdentificationDocumentSeries = this.PersonIdentiryDocSer
                                };
                                person = Service.SearchPersons(person).RegistryPersons.FirstOrDefault();
                                if (person == null)
                                    throw new Exception("По указанным СНИЛС и документу, удостоверяющему личность, не найдено физическое лицо");
                                rsoNew.PersonGuid = person.Guid;
                                rsoNew.PersonRootGuid = person.Guid;
                            }
                            else
                            {
                                rsoNew.PersonGuid = this.PersonGuid;
                                rsoNew.PersonRootGuid = this.PersonGuid;
                            }
                        }
                        // For an individual entrepreneur or a legal entity, the same rule as for
                        // the management organization applies: stored OrganizationGuid first, then
                        // a search by OrgOgrn, otherwise nothing.
                        if (this.OwnerType.GetText() == "Индивидуальный предприниматель" || this.OwnerType.GetText() == "Юридическое лицо")
                        {
                            if (this.OrganizationGuid == null)
                            {
                                if (!string.IsNullOrEmpty(this.OrgOgrn))
                                {
                                    org = Service.SearchOrg(this.OrgOgrn);
                                    rsoNew.OrganizationGuid = org.Guid;
                                    rsoNew.OrganizationRootGuid = org.Guid;
                                }
                            }
                            else
                            {
                                rsoNew.OrganizationGuid = this.OrganizationGuid;
                                rsoNew.OrganizationRootGuid = this.OrganizationGuid;
                            }
                        }
                    }
                }
                // Example: with OneTimePaymentWihoutAccount true, the volume flag, the meter
                // period and both next-month flags are left unset. With it false and volume by
                // measurement false, only the meter period is left unset.
                rsoNew.OneTimePaymentWihoutAccount = this.OneTimePaymentWihoutAccount;
                if (!this.OneTimePaymentWihoutAccount)
                {
                    rsoNew.VolumeDeterminedByMeasurement = this.VolumeDeterminedByMeasurement;
                    if (this.VolumeDeterminedByMeasurement == true)
                    {
                        rsoNew.MeterReadDeliveryPeriodFrom = this.MeterReadDeliveryPeriodFrom;
                        rsoNew.MeterReadDeliveryPeriodTo = this.MeterReadDeliveryPeriodTo;
                    }
                    rsoNew.NextMonthFrom = this.NextMonthFrom == true ? true : false;
                    rsoNew.NextMonthTo = this.NextMonthTo == true ? true : false;
                }
            }

            rsoNew.ProlongToDate = this.ProlongToDate;
            rsoNew.FeedModesRequired = this.FeedModesRequired;
            rsoNew.MetricsByAgreement = this.MetricsByAgreement;
            rsoNew.VolumeByAgreement = this.VolumeByAgreement;
            rsoNew.RsoServiceList = this.RsoServiceList;
            // Agreement base types are always sent as an empty list.
            rsoNew.AgreementBaseTypes = new List<AgreementBaseType>();

            // The attachment file is named after the contract number unless the edit branch below
            // picks another name.
            string uploadRsoFileName = Number;

            // An empty Guid means a new contract: deadlines go through NewDM and version info is
            // sent with every field null. A Guid means an edit: the Guid, the agreement type and
            // an empty termination reason are added, and deadlines go through EditDM.
            if (string.IsNullOrEmpty(Guid))
            {
                rsoNew.Guid = null;
                rsoNew.InformationDeadlineMonths = this.InformationDeadlineMonths.NewDM();
                rsoNew.BillingDeadlineMonths = this.BillingDeadlineMonths.NewDM();
                rsoNew.PaymentDeadlineMonths = this.PaymentDeadlineMonths.NewDM();
                rsoNew.VersionInfoDTO = new VersionInfoDTO() { Guid = null, LastUpdate = null, VersionDateTime = null, VersionNumber = null };
            }
            else
            {
                rsoNew.Guid = this.Guid;
                rsoNew.AgreementType = GisGkhHttp.Model.Enums.AgreementType.RSO_AGREEMENT;
                rsoNew.TerminationReason = new Model.Rso.TerminationReason();
                rsoNew.InformationDeadlineMonths = this.InformationDeadlineMonths.EditDM();
                rsoNew.BillingDeadlineMonths = this.BillingDeadlineMonths.EditDM();
                rsoNew.PaymentDeadlineMonths = this.PaymentDeadlineMonths.EditDM();
                uploadRsoFileName = IsNumberUnic ? Number : Guid;
            }
            // The contract's file, found by the name chosen above, is uploaded and its result
            // becomes the request's attachment list.
            rsoNew.AttachmentList = UploadFiles(FileHelper.GetRso(uploadRsoFileName), false);
            return rsoNew;
        }
        /// <summary>
        /// Формирует объект дедлайна месяца
        /// </summary>
        /// <param name="day">Текстовое значение дня</param>
        /// <param name="month">Текстовое значение предыдущего/следующего месяца</param>
        /// <returns>Заполненный объект дедлайна</returns>
        private static DeadlineMonths ConvertDeadlineMonths(string day, string month)
        {
            // Example: ("15", "Следующий") gives Day 15 and NextMonth "true"; (null, null) gives
            // Day 0 and NextMonth "false". NextMonth is kept as a string rather than a bool.
            var deadlineMonths = new DeadlineMonths()
            {
                Day = ConvertDayName(day),
                NextMonth = month == "Следующий" ? "true" : "false"
            };

            return deadlineMonths;
        }
        /// <summary>
        /// Конвертирует наименование дня в целочисленный формат (для выгрузки в ГИС ЖКХ)
        /// </summary>
        /// <param name="day">Строковое полу из базы</param>
        /// <returns></returns>
        private static int ConvertDayName(string day)
        {
            // Examples: null, "" or "0" give 0; "Последний день месяца" in any letter case gives
            // -1; "25" gives 25; text that is not a number, such as "abc", gives 0 because
            // TryParse leaves i at 0.
            if (string.IsNullOrEmpty(day) || day == "0")
                return 0;
            else if (day.ToLower() == "последний день месяца")
                return -1;
            else
            {
                int i = 0;
                Int32.TryParse(day, out i);
                return i;
            }
        }
        #region Equals
        /// <summary>
        /// Returns true at once for the same instance; otherwise compares scalar fields, services,
        /// deadlines, enums and Guids in turn and stops at the first difference. Fields such as
        /// IsNumberUnic, the OGRN fields, ProlongToDate and TerminationDate are not compared.
        /// </summary>
        public bool Equals(DataRso other)
        {
            if (this == other)
            {
                return true;
            }
            if (Guid != other.Guid)
            {
                return false;
            }
            if (Number != other.Number)
            {
                return false;
            }
            if (SignDate != other.SignDate)
            {
                return false;
            }
            if (EndDate != other.EndDate)
            {
                return false;
            }
            if (EffectiveDate != other.EffectiveDate)
            {
                return false;
            }
            // Services are matched by the Guid of their service type and resources by the Guid of
            // their resource, so list order does not matter. The check runs only from this
            // object's entries toward other's.
            foreach (var thisRsoService in RsoServiceList)
            {
                // Starts at 1 and grows by one for each matching service in other; if it is still
                // 1 after the loop, other has no such service and the result is false.
                int j = 1;
                foreach (var otherRsoService in other.RsoServiceList
                    .Where(p => p.CommunalServiceType.Guid == thisRsoService.CommunalServiceType.Guid))
                {
                    j++;
                    if (thisRsoService.CommunalServiceType.Guid != otherRsoService.CommunalServiceType.Guid)
                    {
                        return false;
                    }
                    foreach (var thisRsoResource in thisRsoService.RsoResourceList)
                    {
                        // Same counting for resources: no resource in other with this Guid gives
                        // false, and each match must also have equal start and finish dates.
                        int i = 1;
                        foreach (var otherRsoResource in otherRsoService.RsoResourceList
                            .Where(p => p.Resource.Guid == thisRsoResource.Resource.Guid))
                        {
                            i++;
                            if (thisRsoResource.StartDate != otherRsoResource.StartDate)
                                return false;
                            if (thisRsoResource.FinishDate != otherRsoResource.FinishDate)
                                return false;
                            if (thisRsoResource.Resource.Guid != otherRsoResource.Resource.Guid)
                                return false;
                        }
                        if (i == 1)
                            return false;
                    }
                }
                if (j == 1)
                    return false;
            }
            if (HasNoPaperOrElectronicDocument != other.HasNoPaperOrElectronicDocument)
            {
                return false;
            }
            if (OneTimePaymentWihoutAccount != other.OneTimePaymentWihoutAccount)
            {
                return false;
            }
            if (VolumeDeterminedByMeasurement != other.VolumeDeterminedByMeasurement)
            {
                return false;
            }
            if (SpecifyOwner != other.SpecifyOwner)
            {
                return false;
            }
            if (MeterReadDeliveryPeriodFrom != other.MeterReadDeliveryPeriodFrom)
            {
                return false;
            }
            if (MeterReadDeliveryPeriodTo != other.MeterReadDeliveryPeriodTo)
            {
                return false;
            }
            if (NextMonthFrom != other.NextMonthFrom)
            {
                return false;
            }
            if (NextMonthTo != other.NextMonthTo)
            {
                return false;
            }
            if (VolumeByAgreement != other.VolumeByAgreement)
            {
                return false;
            }
            if (MetricsByAgreement != other.MetricsByAgreement)
            {
                return false;
            }
            if (FeedModesRequired != other.FeedModesRequired)
            {
                return false;
            }
            // Deadlines are compared on both Day and the NextMonth string, so 15 with "true"
            // differs from 15 with "false".
            if (BillingDeadlineMonths.Day != other.BillingDeadlineMonths.Day)
            {
                return false;
            }
            if (BillingDeadlineMonths.NextMonth != other.BillingDeadlineMonths.NextMonth)
            {
                return false;
            }
            if (PaymentDeadlineMonths.Day != other.PaymentDeadlineMonths.Day)
            {
                return false;
            }
            if (PaymentDeadlineMonths.NextMonth != other.PaymentDeadlineMonths.NextMonth)
            {
                return false;
            }
            if (InformationDeadlineMonths.Day != other.InformationDeadlineMonths.Day)
            {
                return false;
            }
            if (InformationDeadlineMonths.NextMonth != other.InformationDeadlineMonths.NextMonth)
            {
                return false;
            }
            // These are nullable enums, so null equals only null and differs from any set value.
            if (MkdOwnerType != other.MkdOwnerType)
            {
                return false;
            }
            if (OwnerType != other.OwnerType)
            {
                return false;
            }
            if (RsoAgreementType != other.RsoAgreementType)
            {
                return false;
            }
            if (OwnerByHouseType != other.OwnerByHouseType)
            {
                return false;
            }
            if (CommercialResourceAccounting != other.CommercialResourceAccounting)
            {
                return false;
            }
            // Only the Guids of the person, organization and management organization are compared,
            // not the SNILS, document or OGRN values they may be looked up from.
            if (PersonGuid != other.PersonGuid)
            {
                return false;
            }
            if (OrganizationGuid != other.OrganizationGuid)
            {
                return false;
            }
            if (ManagementOrganizationGuid != other.ManagementOrganizationGuid)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
