/*
 * Converts a rent agreement for common property of an apartment building between three forms: an
 * agreement model read from the service, a database row with AGREEMENTRENT_* columns and its child
 * tables, and request models for creating, terminating and annulling. The service-model
 * constructor turns enums, flags and day numbers into display text. FillFromRow loads that same
 * text from the database. GetCreateData validates the text, converts it back, and fills in
 * parties, address, voting protocols and uploaded files through service lookups. Equals compares
 * content fields so two records of the same agreement can be matched.
 */
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.AgreementRent.Enums;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Houses.Public;
using GisGkhHttp.Model.Votes;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;

namespace GisGkhHttp.Data.AgreementRent
{
    /// <summary>
    /// Several values are kept as display strings: FreeBasis, PaymentPeriodType and the day and
    /// month fields. Whatever text the service-model constructor writes, GetCreateData and DayMonth
    /// must accept back, so these methods have to change together.
    /// </summary>
    [Alias("Договор аренды")]
    [DataContract, Serializable]
    public class DataAgreementRent : DataBase, IEquatable<DataAgreementRent>
    {
        /// <summary>
        /// Not read in FillFromRow and not compared in Equals. Only GetAchiveData and
        /// GetTerminateData need it, and both throw when it is empty.
        /// </summary>
        [Alias("GUID")]
        [DataMember(Name = "GUID")]
        public string Guid { get; set; }

        [Alias("Адрес МКД")]
        [DataMember(Name = "AGREEMENTRENT_ADDRESS")]
        public string HomeAddress { get; set; }

        /// <summary>
        /// Passed to the service in GetCreateData to fetch the address chain. Equals matches houses
        /// by this value rather than by HomeAddress.
        /// </summary>
        [Alias("ФИАС МКД")]
        [DataMember(Name = "AGREEMENTRENT_FIAS")]
        public string HomeFias { get; set; }

        [Alias("Номер договора")]
        [DataMember(Name = "AGREEMENTRENT_NUMBER")]
        public string Number { get; set; }

        /// <summary>
        /// Filled from the service status text only. GetCreateData ignores it and always sends
        /// DRAFT.
        /// </summary>
        [Alias("Статус")]
        [DataMember(Name = "AGREEMENTRENT_STATUS")]
        public string Status { get; set; }

        [Alias("Дата")]
        [DataMember(Name = "AGREEMENTRENT_DATE")]
        public DateTime? SignDate { get; set; }

        [Alias("Дата начала действия договора")]
        [DataMember(Name = "AGREEMENTRENT_DATESTART")]
        public DateTime? EffectiveDate { get; set; }

        [Alias("Дата окончания действия договора")]
        [DataMember(Name = "AGREEMENTRENT_DATEEND")]
        public DateTime? EndDate { get; set; }

        [Alias("Предмет договора")]
        [DataMember(Name = "AGREEMENTRENT_SUBJECT")]
        public string AgreementTerm { get; set; }

        [Alias("Информация о договоре")]
        [DataMember(Name = "AGREEMENTRENT_COMMENT")]
        public string Comment { get; set; }

        /// <summary>
        /// Holds "Да" or "Нет" as text. GetCreateData accepts exactly these two values and throws
        /// on any other text or on empty.
        /// </summary>
        [Alias("Договор заключен на безвозмездной основе")]
        [DataMember(Name = "AGREEMENTRENT_FOC")]
        public string FreeBasis { get; set; }

        /// <summary>
        /// The service-model constructor sets this only for paid agreements, so it stays null when
        /// FreeBasis is true.
        /// </summary>
        [Alias("Размер платы за пользование в месяц")]
        [DataMember(Name = "AGREEMENTRENT_PAYMENT")]
        public double? RentAmount { get; set; }

        [Alias("Назначение платежа")]
        [DataMember(Name = "AGREEMENTRENT_DIRECTION")]
        public string RentSpendingDirection { get; set; }

        /// <summary>
        /// Holds the GetText form of the PaymentPeriodType enum. GetCreateData recognises only the
        /// MONTHLY and OTHER texts.
        /// </summary>
        [Alias("Период внесения платы по договору")]
        [DataMember(Name = "AGREEMENTRENT_PAYMENTPERIOD")]
        public string PaymentPeriodType { get; set; }

        /// <summary>
        /// Either a day number 1 to 31 as text, or "последний день месяца", which stands for day
        /// -1. PaymentPeriodToDay follows the same rule.
        /// </summary>
        [Alias("День")]
        [DataMember(Name = "AGREEMENTRENT_PAYSTARTDAY")]
        public string PaymentPeriodFromDay { get; set; }

        /// <summary>
        /// Holds "Текущий" or "Следующий", which DayMonth maps to NextMonth false or true.
        /// PaymentPeriodToMonth follows the same rule.
        /// </summary>
        [Alias("Месяц")]
        [DataMember(Name = "AGREEMENTRENT_PAYSTARTNEXT")]
        public string PaymentPeriodFromMonth { get; set; }

        [Alias("День")]
        [DataMember(Name = "AGREEMENTRENT_PAYENDDAY")]
        public string PaymentPeriodToDay { get; set; }

        [Alias("Месяц")]
        [DataMember(Name = "AGREEMENTRENT_PAYENDNEXT")]
        public string PaymentPeriodToMonth { get; set; }

        /// <summary>
        /// Only used when the payment period type is not monthly.
        /// </summary>
        [Alias("Указать период")]
        [DataMember(Name = "AGREEMENTRENT_OTHERPERIOD")]
        public string PaymentPeriodOther { get; set; }

        /// <summary>
        /// Has no DataMember. It is filled from table AGREEMENTRENTVR in FillFromRow, or from the
        /// confirmation documents that have no authority documents.
        /// </summary>
        [Alias("Протоколы")]
        public List<DataAgreementRentVotingResult> VotingResultList { get; set; }

        /// <summary>
        /// Filled from table AGREEMENTRENTV, or from the confirmation documents that carry
        /// authority documents. GetCreateData requires it to be non-empty.
        /// </summary>
        [Alias("Протоколы собрания собственников")]
        public List<DataAgreementRentVoting> VotingList { get; set; }

        [Alias("Информация о пользователе (арендаторе/нанимателе)")]
        public DataAgreementRentPerson Lessee { get; set; }

        /// <summary>
        /// An empty owner block means the current user's organization is the owner, in
        /// GetCreateData and in Equals alike.
        /// </summary>
        [Alias("Информация о собственнике")]
        public DataAgreementRentPerson Owner { get; set; }

        [Alias("Дата расторжения")]
        [DataMember(Name = "AGREEMENTRENT_TERMINATEDATE")]
        public DateTime? TerminateDate { get; set; }

        /// <summary>
        /// Must equal a ContractTerminationReason text from the service's reference list exactly,
        /// or GetTerminateData throws.
        /// </summary>
        [Alias("Причина расторжения")]
        [DataMember(Name = "AGREEMENTRENT_TERMINATEREASON")]
        public string TerminateReason { get; set; }

        [Alias("Причина аннулирование")]
        [DataMember(Name = "AGREEMENTRENT_ACHIVEREASON")]
        public string AchiveReason { get; set; }

        /// <summary>
        /// Used for records loaded from the database; the column values are read by FillFromRow.
        /// </summary>
        internal DataAgreementRent(ProfileDataHelper datahelper, DBSetExtension.DBRow row) : base(datahelper, row) { }

        /// <summary>
        /// Guid, TerminateDate, TerminateReason and AchiveReason are not set here, so a record
        /// built this way cannot be terminated or annulled until those are filled.
        /// </summary>
        internal DataAgreementRent(ProfileDataHelper dataHelper, Model.AgreementRent.AgreementRent gisData) : base(dataHelper)
        {
            //Описание договора
            HomeAddress = gisData.Address.FormattedAddress;
            HomeFias = gisData.Address.HouseRef.Code;
            Number = gisData.Number;
            Status = gisData.AgreementStatus.GetText();
            SignDate = gisData.SignDate;
            EffectiveDate = gisData.EffectiveDate;
            EndDate = gisData.EndDate;
            AgreementTerm = gisData.AgreementTerm;
            Comment = gisData.Comment;
            // A null FreeBasis counts as false. The agreement is then treated as paid and the
            // payment block below is filled.
            FreeBasis = IsTrue(gisData.FreeBasis ?? false);
            ///Размер платы за предоставление в пользование части общего имущества собственников помещений в МКД
            ///Если договор возмездный
            if (!(gisData.FreeBasis ?? false))
            {
                RentAmount = gisData.RentAmount;
                RentSpendingDirection = gisData.RentSpendingDirection;
                PaymentPeriodType = gisData.PaymentPeriodType.GetText();
                ///Период внесения (Ежемесячный)
                if (gisData.PaymentPeriodType == Model.AgreementRent.Enums.PaymentPeriodType.MONTHLY)
                {
                    // Example: From.Day 10 with NextMonth true gives "10" and "Следующий". A
                    // NextMonth of false or null gives "Текущий".
                    PaymentPeriodFromDay = ConvertDayName(gisData.PaymentPeriodFrom.Day);
                    PaymentPeriodFromMonth = gisData.PaymentPeriodFrom.NextMonth == true ? "Следующий" : "Текущий";
                    PaymentPeriodToDay = ConvertDayName(gisData.PaymentPeriodTo.Day);
                    PaymentPeriodToMonth = gisData.PaymentPeriodTo.NextMonth == true ? "Следующий" : "Текущий";
                }
                ///Период внесения (Указать период)
                else
                {
                    PaymentPeriodOther = gisData.PaymentPeriodOther;
                }
            }
            ///Информация о пользователе
            Lessee = new DataAgreementRentPerson(ProfileDataHelper, gisData.LesseeType, gisData.LesseeOrgGuid, gisData.LesseeCitizen);
            ///Информация о собственнике
            Owner = new DataAgreementRentPerson(ProfileDataHelper, gisData.OwnerType, gisData.OwnerOrgGuid);
            ///Протоколы собрания с результатами очно-заочных голосований
            var resultConfirmation = gisData.ConfirmationDocumentList?.Where(p => (p.AuthorityConfirmationDocumentList?.Count() ?? 0) == 0);
            ///Протоколы собрания с результатами очного голосования
            var votingConfirmation = gisData.ConfirmationDocumentList?.Where(p => (p.AuthorityConfirmationDocumentList?.Count() ?? 0) != 0);
            // Each confirmation document lands in exactly one list: those with a null or empty
            // AuthorityConfirmationDocumentList become voting results, the rest become votings.
            // When ConfirmationDocumentList is null, both lists stay null.
            this.VotingResultList = resultConfirmation?.Select(p => new DataAgreementRentVotingResult(ProfileDataHelper, p)).ToList();
            this.VotingList =  votingConfirmation?.Select(p => new DataAgreementRentVoting(ProfileDataHelper, p)).ToList();
        }

        /// <summary>
        /// Reverse of DayMonth's day handling. Day -1 becomes the last-day phrase, null stays null,
        /// and 5 becomes "5".
        /// </summary>
        private static string ConvertDayName(int? day)

        {
            if (day == -1)
                return "последний день месяца";
            return day?.ToString();
        }

        /// <summary>
        /// Checks Guid before AchiveReason, so when both are empty the GUID message is the one
        /// reported. The reason is sent by name only, with no reference-list lookup.
        /// </summary>
        public Model.AgreementRent.AgreementRentAchive GetAchiveData()
        {
            AgreementRentAchive data = new Model.AgreementRent.AgreementRentAchive();
            if (string.IsNullOrEmpty(Guid))
                throw new Exception("Не заполнено обязательное поле \"GUID\"");
            data.DocumentGuid = Guid;
            if (string.IsNullOrEmpty(AchiveReason))
                throw new Exception("Не заполнено обязательно поле - \"Причина аннулирования договора\"");
            data.TerminationReason = new AchiveReasonData
            {
                Name = AchiveReason
            };
            return data;
        }

        /// <summary>
        /// Checks the date, then the GUID, then the reason, throwing at the first gap. The reason
        /// check rejects only null; an empty string passes it and then fails the lookup below
        /// unless the list holds an empty name.
        /// </summary>
        public Model.AgreementRent.AgreementRentTerminate GetTerminateData()
        {
            AgreementRentTerminate data = new AgreementRentTerminate();
            if (!TerminateDate.HasValue)
                throw new Exception("Не заполнено обязательное поле \"Дата расторжения\"");
            data.TerminationDate = TerminateDate;
            if (string.IsNullOrEmpty(Guid))
                throw new Exception("Не заполнено обязательное поле \"GUID\"");
            data.DocumentGuid = Guid;
            if (TerminateReason == null)
                throw new Exception("Не заполнено обязательное поле \"Причина расторжения\"");
            // Matches the reason by exact text. SingleOrDefault throws if several entries share
            // that text and returns null if none does. The matched Code and Guid go into the
            // request together with the text.
            var TerminateData = this.Service.GetNsiContractTerminationReasons().Where(p => p.ContractTerminationReason == TerminateReason).SingleOrDefault();
            if (TerminateData == null)
                throw new Exception("Не найдена причина расторжения \"" + TerminateReason + "\"");
            data.TerminationReason = new TerminationReasonData
            {
                Code = TerminateData.Code,
                Guid = TerminateData.Guid,
                Name = TerminateReason
            };
            return data;
        }

        /// <summary>
        /// Compares content only. Guid, HomeAddress, Status and the termination and annulment
        /// fields are left out, so records differing only in those count as equal. It returns at
        /// the first difference, and the plain field checks run before the owner branch, which may
        /// call the service.
        /// </summary>
        public bool Equals(DataAgreementRent other)
        {
            if (this.HomeFias != other.HomeFias)
                return false;
            if (this.Number != other.Number)
                return false;
            if (this.SignDate != other.SignDate)
                return false;
            if (this.EffectiveDate != other.EffectiveDate)
                return false;
            if (this.EndDate != other.EndDate)
                return false;
            if (this.AgreementTerm != other.AgreementTerm)
                return false;
            if (this.Comment != other.Comment)
                return false;
            if (this.FreeBasis != other.FreeBasis)
                return false;
            if (this.RentAmount != other.RentAmount)
                return false;
            if (this.RentSpendingDirection != other.RentSpendingDirection)
                return false;
            if (this.PaymentPeriodType != other.PaymentPeriodType)
                return false;
            if (this.PaymentPeriodFromDay != other.PaymentPeriodFromDay)
                return false;
            if (this.PaymentPeriodFromMonth != other.PaymentPeriodFromMonth)
                return false;
            if (this.PaymentPeriodToDay != other.PaymentPeriodToDay)
                return false;
            if (this.PaymentPeriodToMonth != other.PaymentPeriodToMonth)
                return false;
            if (this.PaymentPeriodOther != other.PaymentPeriodOther)
                return false;
            if (!this.Lessee.Equals(other.Lessee))
                return false;
            // Mirrors GetCreateData, where an empty owner means the current organization. The
            // service's OGRN for the current organization's root is compared with the other side's
            // owner OGRN.
            if (this.Owner.IsNull())
            {
                if (this.Service.GetOrgDetails(Client.CurrentUser.OrgRootGuid).Ogrn != other.Owner.OGRN)
                    return false;
            }
            else
            {
                if (!this.Owner.Equals(other.Owner))
                    return false;
            }
            // A list is compared only when both sides have it; if either side is null, that list
            // is skipped. Sorting by Number ignores the original order, and SequenceEqual then
            // requires equal counts and equal elements pair by pair.
            if (this.VotingResultList != null && other.VotingResultList != null)
            {
                var allListThis = from t in this.VotingResultList
                                  orderby t.Number
                                  select t;
                var allListOther = from t in other.VotingResultList
                                   orderby t.Number
                                   select t;
                if (!allListThis.SequenceEqual(allListOther))
                    return false;
            }
            if (this.VotingList != null && other.VotingList != null)
            {
                var allListThis = from t in this.VotingList
                                  orderby t.Number
                                  select t;
                var allListOther = from t in other.VotingList
                                   orderby t.Number
                                   select t;
                if (!allListThis.SequenceEqual(allListOther))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the scalar columns by name, then uses AGREEMENTRENT_ID as the key into the child
        /// tables. ARENTUSER and ARENTPROP give one row each, for the lessee and the owner.
        /// AGREEMENTRENTVR and AGREEMENTRENTV give any number of rows for the two protocol lists.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            HomeAddress = GetDBValue<string>("AGREEMENTRENT_ADDRESS");
            HomeFias = GetDBValue<string>("AGREEMENTRENT_FIAS");
            Number = GetDBValue<string>("AGREEMENTRENT_NUMBER");
            Status = GetDBValue<string>("AGREEMENTRENT_STATUS");
            SignDate = GetDBValue<DateTime?>("AGREEMENTRENT_DATE");
            EffectiveDate = GetDBValue<DateTime?>("AGREEMENTRENT_DATESTART");
            EndDate = GetDBValue<DateTime?>("AGREEMENTRENT_DATEEND");
            AgreementTerm = GetDBValue<string>("AGREEMENTRENT_SUBJECT");
            Comment = GetDBValue<string>("AGREEMENTRENT_COMMENT");
            FreeBasis = GetDBValue<string>("AGREEMENTRENT_FOC");
            RentAmount = GetDBValue<double?>("AGREEMENTRENT_PAYMENT");
            RentSpendingDirection = GetDBValue<string>("AGREEMENTRENT_DIRECTION");
            PaymentPeriodType = GetDBValue<string>("AGREEMENTRENT_PAYMENTPERIOD");
            PaymentPeriodFromDay = GetDBValue<string>("AGREEMENTRENT_PAYSTARTDAY");
            PaymentPeriodFromMonth = GetDBValue<string>("AGREEMENTRENT_PAYSTARTNEXT");
            PaymentPeriodToDay = GetDBValue<string>("AGREEMENTRENT_PAYENDDAY");
            PaymentPeriodToMonth = GetDBValue<string>("AGREEMENTRENT_PAYENDNEXT");
            PaymentPeriodOther = GetDBValue<string>("AGREEMENTRENT_OTHERPERIOD");
            TerminateDate = GetDBValue<DateTime?>("AGREEMENTRENT_TERMINATEDATE");
            TerminateReason = GetDBValue<string>("AGREEMENTRENT_TERMINATEREASON");
            AchiveReason = GetDBValue<string>("AGREEMENTRENT_ACHIVEREASON");
            // The id is read as a long and boxed, then passed as the key value to all four
            // child-table lookups.
            object id = GetDBValue<long>("AGREEMENTRENT_ID");
            Lessee = new DataAgreementRentPerson(this.ProfileDataHelper, Client.Set.GetRow("ARENTUSER", "AGREEMENTRENT_ID", id));
            Owner = new DataAgreementRentPerson(this.ProfileDataHelper, Client.Set.GetRow("ARENTPROP", "AGREEMENTRENT_ID", id));
            VotingResultList = this.ProfileDataHelper.Set.GetRows("AGREEMENTRENTVR", "AGREEMENTRENT_ID", id).Select(p => new DataAgreementRentVotingResult(this.ProfileDataHelper, p)).ToList();
            VotingList = this.ProfileDataHelper.Set.GetRows("AGREEMENTRENTV", "AGREEMENTRENT_ID", id).Select(p => new DataAgreementRentVoting(this.ProfileDataHelper, p)).ToList();
        }

        /// <summary>
        /// Checks on the number, dates, payment block and lessee come before the service calls for
        /// address, house and votes and before file upload. A missing field therefore stops the
        /// method before those calls, with a message naming the field.
        /// </summary>
        internal Model.AgreementRent.AgreementRent GetCreateData()
        {
            Model.AgreementRent.AgreementRent data = new Model.AgreementRent.AgreementRent();
            ///Информация о договоре
            data.AgreementStatus = RentAgreementStatus.DRAFT;
            // Always creates a DRAFT of type RENT, whatever Status holds.
            data.AgreementType = "RENT";
            if (!String.IsNullOrEmpty(Number))
                data.Number = Number;
            else throw new Exception("Не заполнено обязательное поле \"Номер договора\"");
            if (SignDate.HasValue)
                data.SignDate = SignDate;
            else throw new Exception("Не заполнено обязательное поле \"Дата\"");
            if (EffectiveDate.HasValue)
                data.EffectiveDate = EffectiveDate;
            else throw new Exception("Не заполнено обязательное поле \"Дата начала действия договора\"");
            if (EndDate.HasValue)
                data.EndDate = EndDate;
            else throw new Exception("Не заполнено обязательное поле \"Планируемая дата окончания действия договора\"");
            ///Поля не обязат к заполнению
            if (!String.IsNullOrEmpty(AgreementTerm))
                data.AgreementTerm = AgreementTerm;
            if (!String.IsNullOrEmpty(Comment))
                data.Comment = Comment;
            // Example: "Нет" with RentAmount 1500, the monthly type text, "1"/"Текущий" and
            // "последний день месяца"/"Текущий" sends 1500, From {1, false} and To {-1, false}.
            // With "Да", only FreeBasis true is sent and any payment fields are ignored.
            if (!String.IsNullOrEmpty(FreeBasis))
            {
                ///Если договор региструется возмездным
                if (FreeBasis == "Нет")
                {
                    ///Размер платы
                    if (RentAmount.HasValue)
                        data.RentAmount = RentAmount;
                    else throw new Exception("Не заполнено обязательное поле \"Размер платы за предоставление в пользование части общего имущества собственников помещений в МКД в месяц\"");
                    ///Направление расходования средств
                    if (RentSpendingDirection != null)
                        data.RentSpendingDirection = RentSpendingDirection;
                    else throw new Exception("Не заполнено обязательное поле \"Направление расходования средств, внесенных за пользование частью общего имущества\"");
                    ///Период внесения платы по договору
                    if (PaymentPeriodType != null)
                    {
                        // Compared against the same GetText output the service-model constructor
                        // stores, so a record read from the service converts back.
                        if (PaymentPeriodType == Model.AgreementRent.Enums.PaymentPeriodType.MONTHLY.GetText())
                        {
                            data.PaymentPeriodType = Model.AgreementRent.Enums.PaymentPeriodType.MONTHLY;
                            data.PaymentPeriodFrom = DayMonth(PaymentPeriodFromDay, PaymentPeriodFromMonth);
                            data.PaymentPeriodTo = DayMonth(PaymentPeriodToDay, PaymentPeriodToMonth);
                        }
                        else if (PaymentPeriodType == Model.AgreementRent.Enums.PaymentPeriodType.OTHER.GetText())
                        {
                            data.PaymentPeriodType = Model.AgreementRent.Enums.PaymentPeriodType.OTHER;
                            // PaymentPeriodOther is copied as is, with no emptiness check.
                            data.PaymentPeriodOther = PaymentPeriodOther;
                        }
                        else throw new Exception("Не распознано значение поля \"Период внесения платы по договору\"");
                    }
                    else throw new Exception("Не заполнено обязательное поле \"Период внесения платы по договору\"");
                }
                else if (FreeBasis == "Да")
                {
                    data.FreeBasis = true;
                }
                else throw new Exception("Не распознано значение поля \"Договор заключен на безвозмездной основе\"");
            }
            else throw new Exception("Не заполнено обязательное поле \"Договор заключен на безвозмездной основе\"");
            ///Информация о пользователе
            if (!Lessee.IsNull())
            {
                // GetGuid is called before OrgRootGuid, OrgGuid and OrgType are read; the owner
                // block below keeps the same order.
                Lessee.GetGuid();
                data.LesseeOrgRootGuid = Lessee.OrgRootGuid;
                data.LesseeOrgGuid = Lessee.OrgGuid;
                data.LesseeType = Lessee.OrgType;
            }
            else throw new Exception("Не заполнен обязательный блок \"ПОЛЬЗОВАТЕЛЬ\"");
            ///Информация о собственнике создателе, если не заполнен установка данных создателя
            if (!Owner.IsNull())
            {
                Owner.GetGuid();
                data.OwnerOrgGuid = Owner.OrgGuid;
                data.OwnerType = Owner.OrgType;
                data.OwnerOrgRootGuid = Owner.OrgRootGuid;
                // The owner counts as the current organization only when its OrgGuid equals the
                // current user's.
                data.IsOwnerCurrentOrganization = Owner.OrgGuid == Client.CurrentUser.OrgGuid;
            }
            else
            {
                // With no owner block, the current user's organization is sent as an ORGANIZATION
                // owner.
                data.IsOwnerCurrentOrganization = true;
                data.OwnerOrgGuid = Client.CurrentUser.OrgGuid;
                data.OwnerOrgRootGuid = Client.CurrentUser.OrgRootGuid;
                data.OwnerType = OwnerType.ORGANIZATION;
            }
            ///Получение адреса дома ОЖФ
            data.Address = this.Service.GetAddressChainAgreementRent(HomeFias);
            ///Получение дома ОЖФ
            PublicSearchResult publicHouseList = this.Service.GetPublicHousesByAddressResource(data.Address);
            // No match gives this message, and Single below throws when more than one house
            // matches, so exactly one house must be found.
            if (publicHouseList.Items.Count() == 0)
                throw new Exception("Указнный дом не найден в реестре ОЖФ");
            var publicHouse = publicHouseList.Items.Single();
            ///Получение ГУИД протоколов голосований
            Votes votingHouseList = this.Service.GetVotesAgreementRent(publicHouse.Guid, 100);
            ///Протоколы собрания собственников
            List<ConfirmationDocument> conDocumentList = new List<ConfirmationDocument>();
            // Voting-result protocols are optional and are resolved against the votes fetched for
            // the house. Voting protocols are required, and their absence is reported only after
            // the results have been converted.
            if (VotingResultList.Count != 0)
                conDocumentList.AddRange(VotingResultList.Select(p => p.GetCreateData(votingHouseList)).ToArray<ConfirmationDocument>());
            if (VotingList.Count != 0)
                conDocumentList.AddRange(VotingList.Select(p => p.GetCreateData(Number, SignDate.Value, HomeAddress)).ToArray<ConfirmationDocument>());
            else throw new Exception("Не заполнен обязательный блок \"Протоколы собрания собственников\"");
            data.ConfirmationDocumentList = conDocumentList.ToArray();

            // Built from the same Number, SignDate and HomeAddress as the voting protocols.
            // SignDate was checked earlier, so .Value has a value here.
            string folder = this.ProfileDataHelper.FileHelper.GetAgreementRentFolder(Number, SignDate.Value, HomeAddress);
            data.AttachmentList = UploadFiles(folder, true);

            return data;
        }

        /// <summary>
        /// Reverse of ConvertDayName. Example: ("последний день месяца", "Следующий") gives Day -1
        /// and NextMonth true; ("15", "Текущий") gives 15 and false; "32" throws the range message.
        /// The day is checked before the month, so when both are empty the day message is reported.
        /// </summary>
        private static DayMonth DayMonth(string gkuPaymentDay, string gkuPaymentNextMonth)
        {
            if (string.IsNullOrEmpty(gkuPaymentDay))
                throw new Exception("Не заполнено обязательно поле - День");
            if (gkuPaymentDay != "последний день месяца")
            {
                // Text that is neither a number nor the last-day phrase makes Convert.ToInt32
                // throw a FormatException instead of this message.
                if (Convert.ToInt32(gkuPaymentDay) > 31 || Convert.ToInt32(gkuPaymentDay) < 1)
                    throw new Exception("Неверно заполнено поле - День. Допустимые значение: целое число в диапазоне 1 .. 31; строка:\"последний день месяца\"");
            }
            if (string.IsNullOrEmpty(gkuPaymentNextMonth))
                throw new Exception("Не заполнено обязательное поле \"Месяц\"");
            DayMonth dayMonth = new DayMonth();
            if (gkuPaymentDay == "последний день месяца")
                dayMonth.Day = -1;
            else
                dayMonth.Day = Convert.ToInt32(gkuPaymentDay);
            // ToLower lets "Текущий" and "текущий" both match; any other text throws.
            switch (gkuPaymentNextMonth.ToLower())
            {
                case "текущий": dayMonth.NextMonth = false; break;
                case "следующий": dayMonth.NextMonth = true; break;
                default: throw new Exception("Неверно заполнено поле \"Месяц\", допустимые значения: Текущий, Следующий.");
            }
            return dayMonth;
        }
    }
}
