/*
 * Checks the GisGkhHttp data wrappers that decide whether a stored record differs from the
 * portal's copy. Each test gets a fresh database with two AGREEMENTRENTPAY rows and a DBSet over
 * an open connection, both released in Dispose. A rent payment built from a row is compared with
 * one built from portal JSON, a row with a NULL charged sum is rejected, and DBSet reads of NULL,
 * typed and original values are checked. Management payments and RSO houses are built from JSON
 * alone, with a null DBSet.
 */
using System;
using System.IO;
using System.Linq;
using DBSetExtension;
using DBSetExtension.Provider;
using FenveVik.Export;
using FirebirdSql.Data.FirebirdClient;
using GisGkhHttp;
using GisGkhHttp.Data;
using GisGkhHttp.Data.AgreementRent;
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.Managment.Agreement.Payment;
using Newtonsoft.Json;
using Xunit;

namespace Tests.GisGkhHttp008
{
    /// <summary>
    /// A rent payment read from the program's database row and the same payment read from the
    /// portal's JSON, compared as the upload compares them.
    /// </summary>
    public class GisGkhHttpDataTests : IDisposable
    {
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly FbConnection connection;
        private readonly DBSet set;

        public GisGkhHttpDataTests()
        {
            // The program's empty database (its AGREEMENTRENTPAY table) with two payments.
            connection = new FbConnection(app.ConnectionString);
            connection.Open();
            // Row 1 carries the same figures as the portal payment below (bill 1500.5, paid 1000,
            // debt -500.5). Row 2 leaves AGREEMENTRENTPAY_BILL NULL, so it can be used for the
            // rejection test.
            const string insert = "INSERT INTO AGREEMENTRENTPAY (AGREEMENTRENTPAY_ID, AGREEMENTRENT_ADDRESS, AGREEMENTRENT_FIAS, AGREEMENTRENT_NUMBER, " +
                "AGREEMENTRENT_DATE, AGREEMENTRENTPAY_STATUS, AGREEMENTRENTPAY_PERIODFROM, AGREEMENTRENTPAY_PERIODTO, AGREEMENTRENTPAY_BILL, " +
                "AGREEMENTRENTPAY_PAID, AGREEMENTRENTPAY_DEBT, AGREEMENTRENTPAY_ACHIVEREASON) VALUES ";
            foreach (var sql in new[]
            {
                insert + "(1, 'ул. Мира, 1', 'fias-1', 'ДОИ-7', '2023-12-01', 'Информация размещена', '2024-01-01', '2024-01-31', 1500.5, 1000, -500.5, NULL)",
                insert + "(2, 'ул. Мира, 1', 'fias-1', 'ДОИ-7', '2023-12-01', 'Проект', '2024-02-01', '2024-02-29', NULL, 0, 0, NULL)",
            })
                using (var command = new FbCommand(sql, connection)) command.ExecuteNonQuery();
            // The DBSet is created after the inserts and holds no rows until one is requested.
            set = new DBSet(new FireBirdProvider(connection), new DBSetDataHandler());
        }

        /// <summary>
        /// Each call builds a new helper over the shared DBSet, with a fixed ten-digit value for
        /// the file path helper.
        /// </summary>
        private ProfileDataHelper Helper() => new ProfileDataHelper(new GisGkhFilePathHelper("7700000000"), set);

        /// <summary>
        /// Only the debt varies between calls. Formatting it with the invariant culture keeps the
        /// decimal point in -500.5 whatever the machine's culture is.
        /// </summary>
        private static RentAgreementPaymentDTO PortalPayment(double debt) => JsonConvert.DeserializeObject<RentAgreementPaymentDTO>(
            "{\"guid\":\"p-1\",\"rentAgrGuid\":\"r-1\",\"rentAgreementPaymentStatus\":\"APPROVED\",\"versionInfoDTO\":{\"guid\":\"v-1\"}," +
            "\"datePeriod\":{\"from\":\"01.01.2024\",\"to\":\"31.01.2024\"},\"bill\":1500.5,\"paid\":1000,\"debt\":" + debt.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}");

        /// <summary>
        /// The portal status APPROVED becomes the same status text that row 1 stores, and the
        /// version guid is taken from versionInfoDTO. Equals compares the figures, so a debt of
        /// -500 instead of -500.5 makes the two payments unequal. GetCreateData carries the row's
        /// period end.
        /// </summary>
        [Fact]
        public void PaymentFromTheRowEqualsThePortalPaymentWithTheSameFigures()
        {
            var row = set.GetRow("AGREEMENTRENTPAY", "AGREEMENTRENTPAY_ID", 1);
            var agreement = new AgreementRent { Number = "ДОИ-7", SignDate = new DateTime(2023, 12, 1) };

            var fromDb = new DataAgreementRentPayment(Helper(), row);
            var fromPortal = new DataAgreementRentPayment(Helper(), PortalPayment(-500.5), agreement);

            Assert.Equal("Информация размещена", fromPortal.Status);
            Assert.Equal("v-1", fromPortal.VersionGuid);
            Assert.True(fromDb.Equals(fromPortal));
            Assert.False(fromDb.Equals(new DataAgreementRentPayment(Helper(), PortalPayment(-500), agreement)));
            Assert.Equal("fias-1", fromDb.AgreementRentFias);
            Assert.Equal(new DateTime(2024, 1, 31), fromDb.GetCreateData("r-1").DatePeriod.To);
        }

        [Fact]
        public void RowWithoutTheChargedSumIsRejected()
        {
            var row = set.GetRow("AGREEMENTRENTPAY", "AGREEMENTRENTPAY_ID", 2);

            // Row 2 has no bill, so the constructor throws, and the message names the "Начислено"
            // field.
            var error = Assert.Throws<Exception>(() => new DataAgreementRentPayment(Helper(), row));

            Assert.Contains("Начислено", error.Message);
        }

        /// <summary>
        /// NULL in AGREEMENTRENTPAY_BILL reads as null through double? but as 0.0 through double.
        /// The DBRowFieldMode.Original indexer returns the value as loaded from the database.
        /// </summary>
        [Fact]
        public void RowValuesAndTheAllSelectModeServeTheUpload()
        {
            // All reads the whole table from the database (the set holds no rows yet).
            var rows = set.GetRows("AGREEMENTRENTPAY", null, null, DBSelectMode.All).ToList();
            var second = rows.Single(r => r.GetDBValue<int>("AGREEMENTRENTPAY_ID") == 2);

            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r.GetDBValue<int>("AGREEMENTRENTPAY_ID")).OrderBy(i => i));
            Assert.Null(second.GetDBValue<double?>("AGREEMENTRENTPAY_BILL"));
            Assert.Equal(0.0, second.GetDBValue<double>("AGREEMENTRENTPAY_BILL"));
            Assert.Equal(new DateTime(2024, 2, 29), second.GetDBValue<DateTime?>("AGREEMENTRENTPAY_PERIODTO"));
            Assert.Equal("Проект", second["AGREEMENTRENTPAY_STATUS", DBRowFieldMode.Original]);
        }

        /// <summary>
        /// Builds a management payment of 100.5 with one 50 entry per work code. With no codes, the
        /// managementWorkPaymentInfo property is left out of the JSON entirely.
        /// </summary>
        private static DataAgreementPayment ManagementPayment(params string[] workCodes) => new DataAgreementPayment(new ProfileDataHelper(new GisGkhFilePathHelper("7700000000"), null),
            JsonConvert.DeserializeObject<AgreementPaymentData>("{\"period\":{\"from\":\"01.01.2024\",\"to\":\"31.01.2024\"},\"managementPayment\":\"100.5\"" +
                (workCodes.Length == 0 ? "" : ",\"managementWorkPaymentInfo\":[" + string.Join(",", workCodes.Select(c => "{\"work\":{\"code\":\"" + c + "\"},\"paymentAmount\":\"50\"}")) + "]") + "}"));

        /// <summary>
        /// Equality ignores the order of works but not which works are listed. Two payments without
        /// works are equal, and adding a single work makes them differ.
        /// </summary>
        [Fact]
        public void ManagementPaymentsWithOtherWorksDifferAndWithoutWorksAreEqual()
        {
            // The upload compares the stored payment with the portal's and sends it only when they differ.
            Assert.True(ManagementPayment("1", "2").Equals(ManagementPayment("2", "1")));
            Assert.False(ManagementPayment("1", "2").Equals(ManagementPayment("1", "3")));
            Assert.True(ManagementPayment().Equals(ManagementPayment()));
            Assert.False(ManagementPayment().Equals(ManagementPayment("1")));
        }

        /// <summary>
        /// The portal house has type code 1, while the local copy has a null HouseType. They
        /// compare unequal, and the edit data then carries neither HouseType nor TerracedHouse.
        /// </summary>
        [Fact]
        public void RsoHouseWhoseTypeMatchesNoPortalTypeDiffersAndIsSentWithoutType()
        {
            var helper = new ProfileDataHelper(new GisGkhFilePathHelper("7700000000"), null);
            var portal = JsonConvert.DeserializeObject<global::GisGkhHttp.Model.Rso.House.RsoHouseData>("{\"guid\":\"h-1\",\"apartmentNumber\":\"5\",\"houseType\":{\"code\":\"1\"}," +
                "\"fiasHouseAddress\":{\"regionRef\":{},\"cityRef\":{},\"streetRef\":{},\"houseRef\":{}},\"rsoHouseServiceList\":[]}");
            // FillFromRow leaves HouseType null when the stored type name is not in the portal's list.
            var local = new global::GisGkhHttp.Data.Rso.DataRsoHouse(helper, portal) { HouseType = null };

            var edit = local.GetEditData();

            Assert.False(local.Equals(new global::GisGkhHttp.Data.Rso.DataRsoHouse(helper, portal)));
            Assert.Null(edit.HouseType);
            Assert.Null(edit.TerracedHouse);
        }

        /// <summary>
        /// Closes the connection before disposing the directory that holds the database file.
        /// </summary>
        public void Dispose()
        {
            connection.Dispose();
            app.Dispose();
        }
    }
}
