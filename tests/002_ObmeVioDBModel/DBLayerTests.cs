using System;
using System.IO;
using System.Linq;
using DBSetExtension;
using FenveVik;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;
using Xunit;

namespace Tests
{
    /// <summary>The DB layer that the jobs rest on, through server.ini mode against the local Firebird server.</summary>
    public class DBLayerTests : IDisposable
    {
        /// <summary>
        /// A fresh application folder with its own database for each test, removed in Dispose.
        /// </summary>
        private readonly AppDir app = new AppDir().WithDatabase();
        private readonly string oldDirectory = Environment.CurrentDirectory;

        public DBLayerTests()
        {
            // Running in the app folder makes the DB layer pick up that folder's server.ini.
            Environment.CurrentDirectory = app.Path;
        }

        [Fact]
        public void DBSetRowsAreWrittenAndReadBack()
        {
            var set = Global.CreateDBSet();
            var row = set.NewRow("LICENSE");
            row["LICENSE_CERTINN"] = "5012345678";
            row["LICENSE_CERTPASS"] = "пароль";
            set.Save();

            var read = Global.CreateDBSet().GetRows("LICENSE", r => (string)r["LICENSE_CERTINN"] == "5012345678").Single();
            Assert.Equal("пароль", read["LICENSE_CERTPASS"]);
            // LICENSE_ID is never set here, so a positive value shows the database assigned it on
            // save.
            Assert.True(Convert.ToInt64(read["LICENSE_ID"]) > 0);
        }

        [Fact]
        public void DBSetFilterFindsRowsAfterANonMatchingOne()
        {
            var set = Global.CreateDBSet();
            // The non-matching row is added first, so the filter has to look past it to find the
            // match.
            set.NewRow("LICENSE")["LICENSE_CERTINN"] = "5011111111";
            set.NewRow("LICENSE")["LICENSE_CERTINN"] = "5022222222";
            set.Save();

            var read = Global.CreateDBSet().GetRows("LICENSE", r => (string)r["LICENSE_CERTINN"] == "5022222222");
            Assert.Single(read);
        }

        [Fact]
        public void RepositorySavesAndQueriesLicenses()
        {
            var repository = RepositoryFactory.CreateRepository();
            var licenses = repository.GetAllLicense();
            var row = licenses.AddNew();
            DBRepository.SetValue(row, "LICENSE_CERTINN", "5087654321");
            repository.Save(row);

            var saved = repository.GetAllLicense().Cast<object>().Single(r => DBRepository.GetValue<string>(r, "LICENSE_CERTINN") == "5087654321");
            Assert.True(DBRepository.GetValue<long>(saved, "LICENSE_ID") > 0);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            app.Dispose();
        }
    }
}
