using System;
using DBSetExtension;
using Xunit;
using static Tests.GkhImport009.ImportRun;

namespace Tests.GkhImport009
{
    /// <summary>
    /// The write and select modes of FenveVik's DBSet/DBRow that the import forms use, on the
    /// program's database.
    /// </summary>
    public class DBRowModesTests
    {
        static DBSet OpenSet() => FenveVik.Global.CreateDBSet();

        [Fact]
        public void FieldModes_ConvertKeepOrClearValuesAsNamed()
        {
            using (var app = NewApp())
            {
                app.Scalar("INSERT INTO HOME (HOME_ID, HOME_ADDRESS, HOME_OKTMO) VALUES (3001, 'ул. Ленина, 5', '08701000')");
                app.Scalar("INSERT INTO MKD (MKD_ID, HOME_ID, MKD_SHOME, MKD_NUMFLAT) VALUES (3002, 3001, 100, 10)");
                try
                {
                    var set = OpenSet();
                    var home = set.GetRowOrNew("HOME", "HOME_ADDRESS", "ул. Ленина, 5");
                    var mkd = set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID"]);

                    // Value: text as DBData reads it ("да" = 1, decimal comma); what does not convert is NULL.
                    mkd["MKD_SHOME", DBRowFieldMode.Value] = "12,5";
                    mkd["MKD_NUMFLAT", DBRowFieldMode.Value] = "да";
                    mkd["MKD_NUMPEOPLE", DBRowFieldMode.Value] = "нет данных";
                    // Update: an empty value keeps what is stored; Insert fills only an empty field.
                    home["HOME_OKTMO", DBRowFieldMode.Update] = "";
                    home["HOME_FIAS", DBRowFieldMode.Insert] = "fias-1";
                    home["HOME_ADDRESS", DBRowFieldMode.Insert] = "другой адрес";
                    // XML: invariant numbers and XML dates.
                    mkd["MKD_AREAFACT", DBRowFieldMode.XML] = "1234.5";
                    mkd["MKD_PRIVATIZACIASTARTDATE", DBRowFieldMode.XML] = "2020-02-01";
                    // Clean: trimmed, blank is NULL.
                    mkd["MKD_PLACE", DBRowFieldMode.Clean] = "  у реки  ";
                    mkd["MKD_ADDITINFO", DBRowFieldMode.Clean] = "   ";
                    // ConvertNull reads NULL as null.
                    Assert.Null(mkd["MKD_NUMACCOUNT", DBRowFieldMode.ConvertNull]);
                    Assert.Equal(DBNull.Value, mkd["MKD_NUMACCOUNT"]);
                    set.Save();
                }
                finally
                {
                    CloseDatabase();
                }

                Assert.Equal(12.5, app.Scalar("SELECT MKD_SHOME FROM MKD"));
                Assert.Equal(1.0, app.Scalar("SELECT MKD_NUMFLAT FROM MKD"));
                Assert.Equal(DBNull.Value, app.Scalar("SELECT MKD_NUMPEOPLE FROM MKD"));
                Assert.Equal("08701000", app.Scalar("SELECT HOME_OKTMO FROM HOME"));
                Assert.Equal("fias-1", app.Scalar("SELECT HOME_FIAS FROM HOME"));
                Assert.Equal("ул. Ленина, 5", app.Scalar("SELECT HOME_ADDRESS FROM HOME"));
                Assert.Equal(1234.5, app.Scalar("SELECT MKD_AREAFACT FROM MKD"));
                Assert.Equal(new DateTime(2020, 2, 1), app.Scalar("SELECT MKD_PRIVATIZACIASTARTDATE FROM MKD"));
                Assert.Equal("у реки", app.Scalar("SELECT MKD_PLACE FROM MKD"));
                Assert.Equal(DBNull.Value, app.Scalar("SELECT MKD_ADDITINFO FROM MKD"));
            }
        }

        [Fact]
        public void SelectModes_StrictSelectAndSkipUndeleted()
        {
            using (var app = NewApp())
            {
                app.Scalar("INSERT INTO HOMETYPE (HOMETYPE_ID, HOMETYPE_NAME) VALUES (3101, 'Серия 1-447')");
                app.Scalar("INSERT INTO ZAVOD (ZAVOD_ID, ZAVOD_NAME) VALUES (3102, 'КМЗ')");
                try
                {
                    var set = OpenSet();
                    // Complex (and its names Select, CacheAndDatabase) matches text without case; StrictSelect exactly.
                    Assert.Equal(3101, set.GetRowOrNew("HOMETYPE", DBSelectMode.Select, "HOMETYPE_NAME", "серия 1-447")["HOMETYPE_ID"]);
                    Assert.IsType<Guid>(set.GetRowOrNew("HOMETYPE", DBSelectMode.StrictSelect, "HOMETYPE_NAME", "серия 1-447")["HOMETYPE_ID"]);
                    Assert.Equal(3101, set.GetRowOrNew("HOMETYPE", DBSelectMode.StrictSelect, "HOMETYPE_NAME", "Серия 1-447")["HOMETYPE_ID"]);

                    // A row deleted in the set is not brought back from the database by SkipUndeleted.
                    var zavod = set.GetRowOrNew("ZAVOD", "ZAVOD_NAME", "КМЗ");
                    zavod.Delete();
                    Assert.IsType<Guid>(set.GetRowOrNew("ZAVOD", DBSelectMode.SkipUndeleted, "ZAVOD_NAME", "КМЗ")["ZAVOD_ID"]);
                    // With no pairs every row of the table is a candidate; Cache looks in the set only.
                    Assert.NotNull(set.GetRow("HOMETYPE", DBSelectMode.Select));
                    Assert.Null(set.GetRow("MKD", (Predicate<DBRow>)null, null, DBSelectMode.Cache));
                    set.Save();
                }
                finally
                {
                    CloseDatabase();
                }

                Assert.Equal(2L, app.Scalar("SELECT COUNT(*) FROM HOMETYPE"));
                Assert.Equal(1L, app.Scalar("SELECT COUNT(*) FROM ZAVOD WHERE ZAVOD_ID <> 3102"));
                Assert.Equal(0L, app.Scalar("SELECT COUNT(*) FROM ZAVOD WHERE ZAVOD_ID = 3102"));
            }
        }
    }
}
