/*
 * Checks how the portal's JSON models read and write through their converters. Enums can use
 * aliases, or C# member names that differ from the portal's values. Dates may be dd.MM.yyyy text,
 * year-first text or millisecond Unix numbers, and a null property is either left out or written
 * as null depending on the model. It also covers when an estate parameter value counts as empty,
 * and how an acknowledgement splits a credited sum across its services.
 */
using System;
using System.Linq;
using FenveVik.Helpers;
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.AgreementRent.AdditionalClasses.Enums;
using GisGkhHttp.Model.AgreementDataNew;
using GisGkhHttp.Model.AgreementInfo;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using GisGkhHttp.Model.Ppa;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.GisGkhHttp008
{
    /// <summary>The portal's JSON models read and written through their converters.</summary>
    public class GisGkhHttpJsonTests
    {
        /// <summary>
        /// HousingSocialProtection is written as the alias "BIC". When reading, the alias is
        /// accepted in any case ("bic") and a plain member name ("All") works too. JSON null gives
        /// null for the nullable enum. An unknown value throws JsonSerializationException, and the
        /// message names that value.
        /// </summary>
        [Fact]
        public void AliasEnumConverterWritesTheAliasAndReadsAliasOrName()
        {
            Assert.Equal("\"BIC\"", JsonConvert.SerializeObject(AccountType.HousingSocialProtection));
            Assert.Equal(AccountType.HousingSocialProtection, JsonConvert.DeserializeObject<AccountType>("\"bic\""));
            Assert.Equal(AccountType.All, JsonConvert.DeserializeObject<AccountType>("\"All\""));
            Assert.Null(JsonConvert.DeserializeObject<AccountType?>("null"));

            var error = Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<AccountType>("\"PRIVATE\""));
            Assert.Contains("PRIVATE", error.Message);
        }

        /// <summary>
        /// Period dates are read and written back as dd.MM.yyyy, and the status is written by name.
        /// A null lastUpdate is left out of the output altogether, and a second read gives the same
        /// period.
        /// </summary>
        [Fact]
        public void RentPaymentRoundTripKeepsDayMonthYearDatesAndStatusNames()
        {
            const string portal = "{\"guid\":\"p-1\",\"rentAgrGuid\":\"r-1\",\"rentAgreementPaymentStatus\":\"APPROVED\"," +
                "\"datePeriod\":{\"from\":\"01.01.2024\",\"to\":\"31.01.2024\"},\"bill\":1500.5,\"paid\":1000,\"debt\":-500.5}";

            var dto = JsonConvert.DeserializeObject<RentAgreementPaymentDTO>(portal);

            Assert.Equal(RentAgreementPaymentStatus.APPROVED, dto.RentAgreementPaymentStatus);
            Assert.Equal(new DateTime(2024, 1, 31), dto.DatePeriod.To);
            var written = JObject.Parse(JsonConvert.SerializeObject(dto));
            Assert.Equal("01.01.2024", (string)written["datePeriod"]["from"]);
            Assert.Equal("APPROVED", (string)written["rentAgreementPaymentStatus"]);
            Assert.Null(written["lastUpdate"]);
            Assert.Equal(dto.DatePeriod, JsonConvert.DeserializeObject<RentAgreementPaymentDTO>(written.ToString()).DatePeriod);
        }

        /// <summary>
        /// createDate accepts year-first text with a time, day-first dd.MM.yyyy, or a millisecond
        /// Unix number read as UTC and converted to local time. It is always written year-first
        /// with the time. Text in none of these forms throws FormatException rather than a Json
        /// exception.
        /// </summary>
        [Fact]
        public void DateTimeInvertConverterReadsEitherOrderAndWritesYearFirst()
        {
            var fromYearFirst = JsonConvert.DeserializeObject<Organization>("{\"createDate\":\"2019-03-04 05:06:07\"}");
            var fromDayFirst = JsonConvert.DeserializeObject<Organization>("{\"createDate\":\"04.03.2019\"}");
            var fromUnixTime = JsonConvert.DeserializeObject<Organization>("{\"createDate\":1551657600000}");

            Assert.Equal(new DateTime(2019, 3, 4, 5, 6, 7), fromYearFirst.CreateDate);
            Assert.Equal(new DateTime(2019, 3, 4), fromDayFirst.CreateDate);
            Assert.Equal(new DateTime(2019, 3, 4, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), fromUnixTime.CreateDate);
            Assert.Null(JsonConvert.DeserializeObject<Organization>("{\"createDate\":null}").CreateDate);
            Assert.Equal("2019-03-04 05:06:07", (string)JObject.Parse(JsonConvert.SerializeObject(fromYearFirst))["createDate"]);
            Assert.Throws<FormatException>(() => JsonConvert.DeserializeObject<Organization>("{\"createDate\":\"4 марта\"}"));
        }

        /// <summary>
        /// EXPIRED counts as locked and RUNNING does not. For a new agreement the sign date is
        /// written as dd.MM.yyyy, the enums by name, and the empty termination list as [].
        /// </summary>
        [Fact]
        public void AgreementListReadsStatusesAndManagedHousesAndNewAgreementIsWrittenForThePortal()
        {
            var list = JsonConvert.DeserializeObject<AgreementInfo[]>(
                "[{\"guid\":\"a-1\",\"number\":\"7\",\"agreementStatus\":\"EXPIRED\",\"signDate\":\"15.03.2020\"," +
                "\"managedObjectList\":[{\"guid\":\"m-1\",\"fiasHouseAddress\":{\"houseRef\":{\"code\":\"fias-1\"}}}]}," +
                "{\"guid\":\"a-2\",\"agreementStatus\":\"RUNNING\",\"signDate\":\"01.04.2021\",\"managedObjectList\":[]}]");

            Assert.True(list[0].AgreementStatus.IsLocked());
            Assert.False(list[1].AgreementStatus.IsLocked());
            Assert.Equal(new DateTime(2020, 3, 15), list[0].SignDate);
            Assert.Equal("fias-1", list[0].ManagedObjectList.Single().FiasHouseAddress.HouseRef.Code);

            var created = JObject.Parse(JsonConvert.SerializeObject(new AgreementNew
            {
                Guid = "0",
                AgreementType = AgreementType.MANAGEMENT,
                AgreementStatus = ManagementAgreementStatus.DRAFT,
                SignDate = new DateTime(2024, 3, 15),
                TerminationDocument = new object[0]
            }));
            Assert.Equal("15.03.2024", (string)created["signDate"]);
            // Unlike lastUpdate in the rent payment, endDate is kept and written as an explicit
            // JSON null.
            Assert.Equal(JTokenType.Null, created["endDate"].Type);
            Assert.Equal("DRAFT", (string)created["agreementStatus"]);
            Assert.Equal("MANAGEMENT", (string)created["agreementType"]);
            Assert.Empty(created["terminationDocument"]);
        }

        /// <summary>
        /// The C# member names differ from the portal's values, so each one is written under the
        /// portal's name (ELECTED_TO_BOARD as ELECTED_TO_MANAGEMENT_BOARD, DRAFT as CREATED, ACTIVE
        /// as ACTUAL, VOLUNTEERS as HOMEOWNERS). Reading maps the value back, as the last assertion
        /// shows for the election info.
        /// </summary>
        [Fact]
        public void MembersNamedAsTheirCallersNameThemAreWrittenUnderThePortalNames()
        {
            var member = JsonConvert.SerializeObject(new global::GisGkhHttp.Model.HoaMembers.HoaMemberData { ElectionInfo = global::GisGkhHttp.Model.HoaMembers.Enums.ElectionInfo.ELECTED_TO_BOARD });
            var voting = JsonConvert.SerializeObject(new global::GisGkhHttp.Model.Votes.VotingItem { VotingProtocolStatus = global::GisGkhHttp.Model.Voting.Enums.VotingProtocolStatusEnum.DRAFT });
            var device = JsonConvert.SerializeObject(new global::GisGkhHttp.Model.Device.Device { Status = global::GisGkhHttp.Model.Device.Enums.DeviceStatus.ACTIVE });
            var agreement = JsonConvert.SerializeObject(new AgreementNew { AgreementPartyType = global::GisGkhHttp.Model.Managment.Agreement.Enums.AgreementPartyType.VOLUNTEERS });

            Assert.Equal("ELECTED_TO_MANAGEMENT_BOARD", (string)JObject.Parse(member)["electionInfo"]);
            Assert.Equal("CREATED", (string)JObject.Parse(voting)["votingProtocolStatus"]);
            Assert.Equal("ACTUAL", (string)JObject.Parse(device)["status"]);
            Assert.Equal("HOMEOWNERS", (string)JObject.Parse(agreement)["agreementPartyType"]);
            Assert.Equal(global::GisGkhHttp.Model.HoaMembers.Enums.ElectionInfo.ELECTED_TO_BOARD,
                JsonConvert.DeserializeObject<global::GisGkhHttp.Model.HoaMembers.HoaMemberData>(member).ElectionInfo);
        }

        /// <summary>
        /// A value whose only field is an empty string counts as empty, and so does {}. An
        /// enumeration with a code is not empty, and "data" text is read as a dd.MM.yyyy date.
        /// </summary>
        [Fact]
        public void EstateObjectValueIsEmptyOnlyWhenNoFieldHoldsAValue()
        {
            var param = JsonConvert.DeserializeObject<EstateObjectParam>(
                "{\"allowMultipleValues\":true,\"value\":{\"string\":\"\"},\"values\":[{\"enumeration\":{\"code\":\"2\"}},{\"data\":\"05.06.2007\"},{}]}");

            Assert.True(param.AllowMultipleValues);
            Assert.True(param.Value.IsEmpty());
            Assert.False(param.Values[0].IsEmpty());
            Assert.Equal(new DateTime(2007, 6, 5), param.Values[1].Data);
            Assert.True(param.Values[2].IsEmpty());
        }

        /// <summary>
        /// The same millisecond number must arrive unchanged in nine fields across several models,
        /// one of them nullable and read through .Value. The charged sum is read as a double? with
        /// its kopecks kept. OrganizationGuid equals the string under object.Equals, which shows it
        /// is kept as that string and not turned into a Guid.
        /// </summary>
        [Fact]
        public void PortalMillisecondTimestampsGuidsAndSumsWithKopecksAreRead()
        {
            const string org = "{\"lastUpdate\":1704067200000}";
            var html = JsonConvert.DeserializeObject<global::GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.Organization>(org);
            var work = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.AgreementWork.AgreementWorkItems>(
                "{\"items\":[{\"lastUpdate\":1704067200000,\"customerShortCard\":" + org + ",\"executorShortCard\":" + org + "}]}").Items.Single();
            var agreement = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.Managment.Agreement.AgreementData.AgreementData>(
                "{\"managementOrg\":" + org + ",\"secondPartyOrg\":" + org + "}");
            var report = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.Managment.Agreement.Report.AgreementReportData>("{\"versionInfo\":" + org + "}");
            var cancellation = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.Managment.Agreement.AgreementCancellationResult>("{\"housesOfAnotherPeriod\":[" + org + "]}");
            var cancelledHouse = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.Managment.Agreement.AgreementCancellationResultJsonTypes.House>(org);
            var doc = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.Payment.PaymentServices.PaymentDoc>(
                "{\"paymentReferenceInformation\":{\"periodPaymentsRegistration\":1500.5},\"paymentServiceCharges\":{\"municipalResourceCharges\":" +
                "[{\"calculationProcedure\":\"По нормативу\",\"organizationGuid\":\"5b1f3c1e-0000-4000-8000-000000000001\"}]}}");

            Assert.Equal(Enumerable.Repeat(1704067200000, 9), new long[] { html.LastUpdate, work.LastUpdate, work.CustomerShortCard.LastUpdate,
                work.ExecutorShortCard.LastUpdate, agreement.ManagementOrg.LastUpdate, agreement.SecondPartyOrg.LastUpdate, report.VersionInfo.LastUpdate.Value,
                cancellation.HousesOfAnotherPeriod.Single().LastUpdate, cancelledHouse.LastUpdate });
            Assert.Equal((double?)1500.5, doc.PaymentReferenceInformation.PeriodPaymentsRegistration);
            Assert.Equal<object>("5b1f3c1e-0000-4000-8000-000000000001", doc.PaymentServiceCharges.MunicipalResourceCharges.Single().OrganizationGuid);
        }

        /// <summary>
        /// The service sums, 90 + 30 = 120, exceed the acknowledged 100. The expected shares are
        /// 100 × 90 / 120 = 75 and 100 × 30 / 120 = 25, so the credited sum is split in proportion
        /// to each service's sum.
        /// </summary>
        [Fact]
        public void AcknowledgementSplitsTheCreditedSumWhenTheChargeSumIsMissing()
        {
            var notification = new global::GisGkhHttp.Model.Payment.PaymentAcquiring.NotificationOfOrderExecution { Guid = "n-1", AckSum = 100 };
            var prepared = new global::GisGkhHttp.Model.Payment.PaymentAcquiring.AcknowledgePrepareResult
            {
                PaymentDocumentReceiptServices = new[]
                {
                    new global::GisGkhHttp.Model.Payment.PaymentAcquiring.PaymentDocumentReceiptService { Sum = 90, Remainder = 90 },
                    new global::GisGkhHttp.Model.Payment.PaymentAcquiring.PaymentDocumentReceiptService { Sum = 30, Remainder = 30 },
                }
            };

            var ack = new global::GisGkhHttp.Model.Payment.PaymentAcquiring.ReceiptsAcknowledgeData(notification, prepared);

            // The acknowledgement takes its Number from the notification's Guid.
            Assert.Equal("n-1", ack.Number);
            Assert.Equal(new double?[] { 75, 25 }, ack.PaymentDocumentReceiptServiceShortInfos.Select(s => s.Sum).ToArray());
        }
    }
}
