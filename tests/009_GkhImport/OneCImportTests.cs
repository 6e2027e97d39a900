/*
 * Builds a throwaway infobase folder holding one account record as JSON, runs the 8.3 or 7.7
 * source through ImportRun.Import and checks where each field of that record lands in the
 * database. The 8.3 source is given the folder through its setting's Path, while the 7.7 source
 * finds it through the ONEC77_BASE environment variable, which each test clears again in a finally
 * block. The failure cases check that an exception from the import leaves a house inserted
 * beforehand untouched, while a successful 7.7 import no longer has it.
 */
using System;
using System.IO;
using GkhImport;
using GkhImport.FormSetting;
using Xunit;
using static Tests.GkhImport009.ImportRun;

namespace Tests.GkhImport009
{
    /// <summary>
    /// J4.1: the 1C 7.7 and 8.3 sources against the 1C stand-in (stubs/OneC), reached by ProgID,
    /// on an infobase folder made by the test.
    /// </summary>
    public class OneCImportTests
    {
        /// <summary>
        /// One account with its payer, house, building, entrance and premises; the names in this
        /// array are the database columns the asserts read back, and the failure case swaps the
        /// 54.3 area for a text.
        /// </summary>
        const string Accounts = @"[{
            ""ACCOUNTDATA_NUMBER"": ""100200"", ""PAYER_LASTNAME"": ""Иванов"", ""PAYER_FIRSTNAME"": ""Иван"", ""PAYER_SNILS"": 12345678901,
            ""PAYER_DATEBORN"": ""1980-05-01T00:00:00"", ""ACCOUNTDATA_TOTALSQUARE"": 54.3, ""ACCOUNTDATAHOME_PREMISENUM1"": ""12"",
            ""HOME_ADDRESS"": ""г. Хабаровск, ул. Мира, 7"", ""HOME_FIAS"": ""fias-7"", ""MKDTYPE_NAME"": ""Многоквартирный"", ""MKD_SHOME"": 1500.5,
            ""ENTRANCEMKD_NUM"": ""1"", ""ENTRANCEMKD_STOREYCOUNT"": 5, ""PREMISES_PREMISESNUM"": ""12"", ""PREMISES_TOTALAREA"": 54.3, ""PREMISESTYPE_NAME"": ""жилое""
        }]";

        /// <summary>
        /// Creates the folder 1C under the program folder with a configuration name and the
        /// accounts file, and returns its path for the setting or the environment variable.
        /// </summary>
        static string MakeInfobase(AppDir app)
        {
            string folder = Path.Combine(app.Path, "1C");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Configuration.txt"), "Квартплата (тест)");
            File.WriteAllText(Path.Combine(folder, "Accounts.json"), Accounts);
            return folder;
        }

        /// <summary>
        /// Each check reads a single value, so it relies on the import having written exactly the
        /// one account of Accounts into otherwise empty tables.
        /// </summary>
        static void AssertAccountWritten(AppDir app)
        {
            Assert.Equal("100200", app.Scalar("SELECT ACCOUNTDATA_NUMBER FROM ACCOUNTDATA"));
            Assert.Equal(54.3, app.Scalar("SELECT ACCOUNTDATA_TOTALSQUARE FROM ACCOUNTDATA"));
            Assert.Equal("Иванов", app.Scalar("SELECT P.PAYER_LASTNAME FROM ACCOUNTTOPAYER L JOIN PAYER P ON P.PAYER_ID = L.PAYER_ID"));
            // The ISO text of the JSON must come back as a DateTime, not as a string.
            Assert.Equal(new DateTime(1980, 5, 1), app.Scalar("SELECT PAYER_DATEBORN FROM PAYER"));
            Assert.Equal("12", app.Scalar("SELECT ACCOUNTDATAHOME_PREMISENUM FROM ACCOUNTDATAHOME"));
            Assert.Equal("г. Хабаровск, ул. Мира, 7", app.Scalar("SELECT HOME_ADDRESS FROM HOME WHERE HOME_FIAS = 'fias-7'"));
            Assert.Equal("Многоквартирный", app.Scalar("SELECT T.MKDTYPE_NAME FROM MKD M JOIN MKDTYPE T ON T.MKDTYPE_ID = M.MKDTYPE_ID"));
            // The storey count is an integer 5 in the JSON but is read back as the double 5.0.
            Assert.Equal(5.0, app.Scalar("SELECT ENTRANCEMKD_STOREYCOUNT FROM ENTRANCEMKD"));
            Assert.Equal(1, app.Scalar("SELECT PREMISESTYPE_ID FROM PREMISES WHERE PREMISES_PREMISESNUM = '12'"));
        }

        [Fact]
        public void OneS83_ReadsAccountsThroughTheComConnector()
        {
            using (var app = NewApp())
            {
                // CreateSetting gives the setting object of the chosen source; only accounts are
                // asked for, for March 2021.
                var setting = (Setting_1C83)ImportBase.CreateSetting(ImportType.OneS83);
                setting.Year = 2021; setting.Month = 3; setting.Accounts = true;
                setting.Path = MakeInfobase(app); setting.UserName = "Администратор"; setting.Password = "";

                Import(ImportType.OneS83, null, setting);

                AssertAccountWritten(app);
            }
        }

        [Fact]
        public void OneS77_ReadsAccountsFromTheOpenInfobase()
        {
            using (var app = NewApp())
            {
                var setting = (Setting_1C)ImportBase.CreateSetting(ImportType.OneS77);
                setting.Year = 2021; setting.Month = 3; setting.Accounts = true;
                // A house that is not in the infobase, used to show that a finished 7.7 import
                // leaves no row with this address.
                app.Scalar("INSERT INTO HOME (HOME_ID, HOME_ADDRESS) VALUES (4001, 'ул. Ленина, 5')");
                // Set before the import and removed in the finally block, so that a failure cannot
                // leave the variable for later tests in the process.
                Environment.SetEnvironmentVariable("ONEC77_BASE", MakeInfobase(app));
                try
                {
                    Import(ImportType.OneS77, null, setting);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("ONEC77_BASE", null);
                }

                AssertAccountWritten(app);
                Assert.Equal(0L, app.Scalar("SELECT COUNT(*) FROM HOME WHERE HOME_ADDRESS = 'ул. Ленина, 5'"));
            }
        }

        /// <summary>
        /// An import that fails before anything is imported (an 8.3 setting without the base path,
        /// 7.7 not open, a text in a number column of 1C) leaves the data already in the database.
        /// </summary>
        [Theory]
        [InlineData("83 without path")]
        [InlineData("77 not open")]
        [InlineData("77 text for a number")]
        public void FailedImport_KeepsTheData(string failure)
        {
            using (var app = NewApp())
            {
                app.Scalar("INSERT INTO HOME (HOME_ID, HOME_ADDRESS) VALUES (4001, 'ул. Ленина, 5')");
                // The cast to Setting_1C holds for both sources, so the 8.3 setting is also a
                // Setting_1C; in the 8.3 case Path is never set.
                var setting = (Setting_1C)ImportBase.CreateSetting(failure == "83 without path" ? ImportType.OneS83 : ImportType.OneS77);
                setting.Year = 2021; setting.Month = 3; setting.Accounts = true;
                string folder = MakeInfobase(app);
                File.WriteAllText(Path.Combine(folder, "Accounts.json"), Accounts.Replace("\"ACCOUNTDATA_TOTALSQUARE\": 54.3", "\"ACCOUNTDATA_TOTALSQUARE\": \"нет\""));
                // Only the text case sees the infobase; for "77 not open" the variable is null, so
                // the 7.7 source has no base to read.
                Environment.SetEnvironmentVariable("ONEC77_BASE", failure == "77 text for a number" ? folder : null);
                try
                {
                    // Any exception type passes, because each case fails at a different point.
                    Assert.ThrowsAny<Exception>(() => Import(setting.ImportType, null, setting));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("ONEC77_BASE", null);
                }

                // The house inserted before the import must still be there with its address.
                Assert.Equal("ул. Ленина, 5", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
            }
        }

        [Fact]
        public void OneS83_MonthOf13_IsRefusedBeforeConnecting()
        {
            using (var app = NewApp())
            {
                var setting = (Setting_1C83)ImportBase.CreateSetting(ImportType.OneS83);
                // No infobase or path is given, so the only thing that can fail is the month
                // check.
                setting.Year = 2021; setting.Month = 13;

                // Assert.Throws needs exactly System.Exception, not a derived type, with the
                // message the setting check raises.
                var error = Assert.Throws<Exception>(() => Import(ImportType.OneS83, null, setting));
                Assert.Equal("Неверно заполнено поле \"Месяц\"", error.Message);
            }
        }
    }
}
