/*
 * Reads a workbook of apartment-building electronic passports into an in-memory tree, then copies
 * its values into tables of @set. The nested ImportFormStructure walks column A of the sheet as a
 * small state machine. It builds one DocPassport per passport marker, one DocPartition per section
 * heading and one DocRow per numbered line, and it records a single reporting period for the whole
 * file. FillDataBase then visits each passport and reads rows either by their number text (such as
 * "3.1" or "5.18.5.1.1. 1") or by fixed offsets from a heading row, writing the values onto the
 * MKD row and its child and link rows. Row lookups depend on the sheet's numbering and label texts
 * matching exactly, and each passport is read as having at least seven partitions in sheet order.
 * CheckCancel and Save are called once, after every passport has been mapped.
 */
using GkhImport.ImportCore;
using System;
using System.Collections.Generic;
using System.Data;
using GkhImport.ImportCore.FormatHandler;
using System.Windows.Forms;

namespace GkhImport.Form
{
    /// <summary>
    /// Import handler for the passport form. The only state it adds to ImportBase is the
    /// ImportFormStructure instance it stores in importFormStructure, which FillDataBase later
    /// reads back by casting.
    /// </summary>
    class Form_epassport : ImportBase
    {
        public Form_epassport()
            : base()
        {

            // The structure must be the nested ImportFormStructure, because FillDataBase casts
            // importFormStructure back to that type. Storing any other IImportStructure here makes
            // that cast throw InvalidCastException.
            importFormStructure = new ImportFormStructure();
        }

        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // The base call comes first; the mapping below reads structure.Passports and writes
            // through @set only after it returns.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            // An explicit cast rather than as, so a wrong structure type fails here with an
            // exception instead of surfacing later as a null reference.
            ImportFormStructure structure = (ImportFormStructure)importFormStructure;

            // маппинг
            foreach (var doc in structure.Passports)
            {
                // раздел 1
                var section1 = doc.Partitions[0];
                // MKD
                var home = @set.GetRowOrNew("HOME", "HOME_ADDRESS", section1["2"]);
                // The home row is keyed by the address text in row 2 of section 1, and the MKD row
                // by that home's HOME_ID, so every child row filled below for this passport hangs
                // off this one MKD_ID. Each section1["..."] read scans Rows for an exact Number
                // match and throws if the number is absent, so a passport lacking any listed
                // number throws out of FillDataBase.
                var mkd = @set.GetRowOrNew("MKD", "HOME_ID", home["HOME_ID", DBSetExtension.DBRowFieldMode.Value]);
                // Areas 3.1 through 3.7.3 are copied one to one. The value is whatever object
                // column D of that sheet row held; no type conversion happens here.
                mkd["MKD_AREANUMINV", DBSetExtension.DBRowFieldMode.Value] = section1["3.1"];
                mkd["MKD_AREANUMKAD", DBSetExtension.DBRowFieldMode.Value] = section1["3.2"];
                mkd["MKD_AREAIVENT", DBSetExtension.DBRowFieldMode.Value] = section1["3.3"];
                mkd["MKD_AREAMEZEV", DBSetExtension.DBRowFieldMode.Value] = section1["3.4"];
                mkd["MKD_AREAFACT", DBSetExtension.DBRowFieldMode.Value] = section1["3.5"];
                mkd["MKD_AREAFACTBU", DBSetExtension.DBRowFieldMode.Value] = section1["3.5.1"];
                mkd["MKD_AREAFACTNO", DBSetExtension.DBRowFieldMode.Value] = section1["3.5.2"];
                mkd["MKD_AREAHARD", DBSetExtension.DBRowFieldMode.Value] = section1["3.6"];
                mkd["MKD_AREAHARDTR", DBSetExtension.DBRowFieldMode.Value] = section1["3.6.1"];
                mkd["MKD_AREAHARDSI", DBSetExtension.DBRowFieldMode.Value] = section1["3.6.2"];
                mkd["MKD_AREAHARDOT", DBSetExtension.DBRowFieldMode.Value] = section1["3.6.3"];
                mkd["MKD_AREAPLAT", DBSetExtension.DBRowFieldMode.Value] = section1["3.7"];
                mkd["MKD_AREAPLATCH", DBSetExtension.DBRowFieldMode.Value] = section1["3.7.1"];
                mkd["MKD_AREAPLATSP", DBSetExtension.DBRowFieldMode.Value] = section1["3.7.2"];
                mkd["MKD_AREAPLATOT", DBSetExtension.DBRowFieldMode.Value] = section1["3.7.3"];
                // Rows 4.1 to 4.1.3 go to the MKD_AREAGREEN fields in the same one-to-one way.
                mkd["MKD_AREAGREEN", DBSetExtension.DBRowFieldMode.Value] = section1["4.1"];
                mkd["MKD_AREAGREENS", DBSetExtension.DBRowFieldMode.Value] = section1["4.1.1"];
                mkd["MKD_AREAGREENT", DBSetExtension.DBRowFieldMode.Value] = section1["4.1.2"];
                mkd["MKD_AREAGREENO", DBSetExtension.DBRowFieldMode.Value] = section1["4.1.3"];
                // no1 adds rows 3.6, 3.7 and 4.1, and no2 takes row 4.2 alone, both through
                // DBData.Addition. Only results that are double are used below.
                var no1 = DBData.Addition(section1["3.6"], section1["3.7"], section1["4.1"]);
                var no2 = DBData.Addition(section1["4.2"]);
                // When both totals are doubles the larger one is stored: with no1 = 120.5 and no2
                // = 100 the field gets 120.5. The casts to double rely on the two is double
                // checks.
                if (no1 is double && no2 is double) mkd["MKD_AREAHOMETO", DBSetExtension.DBRowFieldMode.Value] = Math.Max((double)no1, (double)no2);
                else
                {
                    // With exactly one double the field takes that value; when neither result is a
                    // double, MKD_AREAHOMETO is not written at all.
                    if (no1 is double) mkd["MKD_AREAHOMETO", DBSetExtension.DBRowFieldMode.Value] = no1;
                    else if (no2 is double) mkd["MKD_AREAHOMETO", DBSetExtension.DBRowFieldMode.Value] = no2;
                }
                mkd["MKD_AREAHOMEUS", DBSetExtension.DBRowFieldMode.Value] = section1["4.2.1"];
                mkd["MKD_AREAHOMEUS", DBSetExtension.DBRowFieldMode.Value] = section1["4.2.1.2"];
                // Rows 4.2.2 to 4.3 go one to one to the remaining area fields and to
                // MKD_SIZEATTACHMENT.
                mkd["MKD_AREAHOMENUS", DBSetExtension.DBRowFieldMode.Value] = section1["4.2.2"];
                mkd["MKD_AREAHOMENOP", DBSetExtension.DBRowFieldMode.Value] = section1["4.2.3"];
                mkd["MKD_AREAHOMEGREEN", DBSetExtension.DBRowFieldMode.Value] = section1["4.2.4"];
                mkd["MKD_SIZEATTACHMENT", DBSetExtension.DBRowFieldMode.Value] = section1["4.3"];
                // Row 5.1 is turned into text and trimmed before splitting, so spaces around the
                // whole cell value do not reach the lookups.
                string housingType = section1["5.1"].ToString().Trim();    // доп материал: http://www.gosthelp.ru/text/GOST311832002Zdaniyazhilyeklassif.html
                // The number of comma-separated parts decides what is written. One part is taken
                // as a wall type. Two parts are taken as home type, then wall type. Three or more
                // parts set neither HOMETYPE_ID nor TYPEWALLS_ID. For "A, B" the parts trim to "A"
                // and "B".
                string[] housingTypes = housingType.Split(',');
                if (housingTypes.Length == 1)
                {
                    var one = housingTypes[0].Trim();
                    // The single part is passed through g.rel["TYPEWALLS", ...], and the result is
                    // given to GetValue with the TYPEWALLS table and its TYPEWALLS_ID and
                    // TYPEWALLS_NAME columns; what comes back is stored as the wall-type id.
                    mkd["TYPEWALLS_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", g.rel["TYPEWALLS", one]);
                }
                if (housingTypes.Length == 2)
                {
                    var one = housingTypes[0].Trim();
                    var two = housingTypes[1].Trim();
                    // The first of two parts keys a HOMETYPE row by name. The name is written into
                    // the row afterwards, so it is set on the row whichever way GetRowOrNew
                    // produced it.
                    var homeType = @set.GetRowOrNew("HOMETYPE", "HOMETYPE_NAME", one);
                    homeType["HOMETYPE_NAME", DBSetExtension.DBRowFieldMode.Value] = one;
                    // The MKD row receives the HOMETYPE_ID held by the row just obtained.
                    mkd["HOMETYPE_ID", DBSetExtension.DBRowFieldMode.Value] = homeType["HOMETYPE_ID", DBSetExtension.DBRowFieldMode.Value];
                    // The second part goes through the same wall-type lookup as the one-part case.
                    mkd["TYPEWALLS_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("TYPEWALLS", "TYPEWALLS_ID", "TYPEWALLS_NAME", g.rel["TYPEWALLS", two]);
                }
                // Rows 5.2 to 5.15 are copied one to one onto the MKD row.
                mkd["MKD_YEARCOMMIS", DBSetExtension.DBRowFieldMode.Value] = section1["5.2"];
                mkd["MKD_FLOORHOME", DBSetExtension.DBRowFieldMode.Value] = section1["5.3"];
                mkd["MKD_NUMENTRAN", DBSetExtension.DBRowFieldMode.Value] = section1["5.4"];
                mkd["MKD_NUMLADDERS", DBSetExtension.DBRowFieldMode.Value] = section1["5.5"];
                mkd["MKD_NUMFLOORMN", DBSetExtension.DBRowFieldMode.Value] = section1["5.6"];
                mkd["MKD_NUMFLOORMX", DBSetExtension.DBRowFieldMode.Value] = section1["5.7"];
                mkd["MKD_NUMSECTION", DBSetExtension.DBRowFieldMode.Value] = section1["5.8"];
                mkd["MKD_NUMPEOPLE", DBSetExtension.DBRowFieldMode.Value] = section1["5.9"];
                mkd["MKD_NUMACCOUNT", DBSetExtension.DBRowFieldMode.Value] = section1["5.10"];
                mkd["MKD_PENTHOUSES", DBSetExtension.DBRowFieldMode.Value] = section1["5.11"];
                mkd["MKD_MONUMENT", DBSetExtension.DBRowFieldMode.Value] = section1["5.12"];
                mkd["MKD_LIFEHOME", DBSetExtension.DBRowFieldMode.Value] = section1["5.13"];
                mkd["MKD_IZNOS", DBSetExtension.DBRowFieldMode.Value] = section1["5.14"];
                mkd["MKD_SHOME", DBSetExtension.DBRowFieldMode.Value] = section1["5.15"];
                mkd["MKD_SMARCHES", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.1.1"];
                mkd["MKD_SCORRIDORS", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.1.2"];
                mkd["MKD_STEHNPODV", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.2.1"];
                mkd["MKD_STEHNFLOOR", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.2.2"];
                mkd["MKD_STEHNHERD", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.2.3"];
                mkd["MKD_STEHNOT", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.2.4"];
                mkd["MKD_SREFUGES", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.3.1"];
                // There is one MKDBASEMENT row per MKD_ID. It is keyed by the MKD's id, that id is
                // then written into it, and only its total is filled, from row 5.16.3.2.
                var mkdbasement = @set.GetRowOrNew("MKDBASEMENT", "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value]);
                mkdbasement["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                mkdbasement["MKDBASEMENT_STOTAL", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.3.2"];
                mkd["MKD_SPENTHOUS", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.3.3"];
                mkd["MKD_NUMDOORSRE", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.3.4"];
                mkd["MKD_SOTHER", DBSetExtension.DBRowFieldMode.Value] = section1["5.16.3.5"];
                // MKDCOMMONAREAS is keyed the same way as the basement row. Its total is computed
                // rather than read from a single cell.
                var mkdcommonareas = @set.GetRowOrNew("MKDCOMMONAREAS", "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value]);
                mkdcommonareas["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                mkdcommonareas["MKDCOMMONAREAS_STOTAL", DBSetExtension.DBRowFieldMode.Value] = DBData.Addition( // значение Величина
                    section1["5.16.1.1"],
                    section1["5.16.1.2"],
                    section1["5.16.2.1"],
                    section1["5.16.2.2"],
                    section1["5.16.2.3"],
                    section1["5.16.2.4"],
                    section1["5.16.3.1"],
                    section1["5.16.3.2"],
                    section1["5.16.3.3"],
                    section1["5.16.3.4"],
                    section1["5.16.3.5"]
                    );
                // Floor counts 5.17.1 to 5.17.3 are written with the one-argument indexer instead
                // of the DBRowFieldMode.Value form used on most other lines.
                mkd["MKD_NUMFLOOR"] = section1["5.17.1"];
                mkd["MKD_NUMHIGHFLOOR"] = section1["5.17.2"];
                mkd["MKD_NUMUNDERGROUNDFLOOR"] = section1["5.17.3"];
                // Flat counts 5.18.1 to 5.18.4 are copied straight across.
                mkd["MKD_NUMFLAT", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.1"];
                mkd["MKD_NUMFLATPRI", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.2"];
                mkd["MKD_NUMFLATMUN", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.3"];
                mkd["MKD_NUMFLATGOS", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.4"];
                // The flat-breakdown numbers contain a space before the last digit, for example
                // "5.18.5.1.1. 1". IndexOf compares with ==, so the sheet's column A text must
                // match these keys exactly, space included.
                mkd["MKD_NFLATPRI1", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.1. 1"];
                mkd[""] = section1["5.18.5.1.1. 2"];
                mkd["MKD_NFLATGOS1"] = section1["5.18.5.1.1. 3"];
                mkd[""] = section1["5.18.5.1.1. 4"];
                mkd["MKD_NFLATMUN1"] = section1["5.18.5.1.1. 5"];
                mkd[""] = section1["5.18.5.1.1. 6"];
                // Each group 5.18.5.1.N fills MKD_NFLATPRIN, MKD_NFLATGOSN and MKD_NFLATMUNN from
                // its items 1, 3 and 5. The even items are read as well, so they too must exist in
                // the sheet or IndexOf throws.
                mkd["MKD_NFLATPRI2", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.2. 1"];
                mkd[""] = section1["5.18.5.1.2. 2"];
                mkd["MKD_NFLATGOS2"] = section1["5.18.5.1.2. 3"];
                mkd[""] = section1["5.18.5.1.2. 4"];
                mkd["MKD_NFLATMUN2"] = section1["5.18.5.1.2. 5"];
                mkd[""] = section1["5.18.5.1.2. 6"];
                mkd["MKD_NFLATPRI3", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.3. 1"];
                mkd[""] = section1["5.18.5.1.3. 2"];
                mkd["MKD_NFLATGOS3"] = section1["5.18.5.1.3. 3"];
                mkd[""] = section1["5.18.5.1.3. 4"];
                mkd["MKD_NFLATMUN3"] = section1["5.18.5.1.3. 5"];
                mkd[""] = section1["5.18.5.1.3. 6"];
                mkd["MKD_NFLATPRI4", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.4. 1"];
                mkd[""] = section1["5.18.5.1.4. 2"];
                mkd["MKD_NFLATGOS4"] = section1["5.18.5.1.4. 3"];
                mkd[""] = section1["5.18.5.1.4. 4"];
                mkd["MKD_NFLATMUN4"] = section1["5.18.5.1.4. 5"];
                mkd[""] = section1["5.18.5.1.4. 6"];
                mkd["MKD_NFLATPRI5", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.5. 1"];
                mkd[""] = section1["5.18.5.1.5. 2"];
                mkd["MKD_NFLATGOS5"] = section1["5.18.5.1.5. 3"];
                mkd[""] = section1["5.18.5.1.5. 4"];
                mkd["MKD_NFLATMUN5"] = section1["5.18.5.1.5. 5"];
                mkd[""] = section1["5.18.5.1.5. 6"];
                mkd["MKD_NFLATPRI6", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.6. 1"];
                mkd[""] = section1["5.18.5.1.6. 2"];
                mkd["MKD_NFLATGOS6"] = section1["5.18.5.1.6. 3"];
                mkd[""] = section1["5.18.5.1.6. 4"];
                mkd["MKD_NFLATMUN6"] = section1["5.18.5.1.6. 5"];
                mkd[""] = section1["5.18.5.1.6. 6"];
                mkd["MKD_NFLATPRI7", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.7. 1"];
                mkd[""] = section1["5.18.5.1.7. 2"];
                mkd["MKD_NFLATGOS7", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.1.7. 3"];
                mkd[""] = section1["5.18.5.1.7. 4"];
                mkd["MKD_NFLATMUN7"] = section1["5.18.5.1.7. 5"];
                mkd[""] = section1["5.18.5.1.7. 6"];
                // The 5.18.5.2.N groups are shifted by one in the target names: group 5.18.5.2.1
                // fills MKD_NFLATKPRI2, KGOS2 and KMUN2, and group 5.18.5.2.6 fills the fields
                // ending in 7.
                mkd["MKD_NFLATKPRI2", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.2.1. 1"];
                mkd[""] = section1["5.18.5.2.1. 2"];
                mkd["MKD_NFLATKGOS2"] = section1["5.18.5.2.1. 3"];
                mkd[""] = section1["5.18.5.2.1. 4"];
                mkd["MKD_NFLATKMUN2"] = section1["5.18.5.2.1. 5"];
                mkd[""] = section1["5.18.5.2.1. 6"];
                mkd["MKD_NFLATKPRI3", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.2.2. 1"];
                mkd[""] = section1["5.18.5.2.2. 2"];
                mkd["MKD_NFLATKGOS3"] = section1["5.18.5.2.2. 3"];
                mkd[""] = section1["5.18.5.2.2. 4"];
                mkd["MKD_NFLATKMUN3"] = section1["5.18.5.2.2. 5"];
                mkd[""] = section1["5.18.5.2.2. 6"];
                mkd["MKD_NFLATKPRI4", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.2.3. 1"];
                mkd[""] = section1["5.18.5.2.3. 2"];
                mkd["MKD_NFLATKGOS4"] = section1["5.18.5.2.3. 3"];
                mkd[""] = section1["5.18.5.2.3. 4"];
                mkd["MKD_NFLATKMUN4"] = section1["5.18.5.2.3. 5"];
                mkd[""] = section1["5.18.5.2.3. 6"];
                mkd["MKD_NFLATKPRI5", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.2.4. 1"];
                mkd[""] = section1["5.18.5.2.4. 2"];
                mkd["MKD_NFLATKGOS5"] = section1["5.18.5.2.4. 3"];
                mkd[""] = section1["5.18.5.2.4. 4"];
                mkd["MKD_NFLATKMUN5"] = section1["5.18.5.2.4. 5"];
                mkd[""] = section1["5.18.5.2.4. 6"];
                mkd["MKD_NFLATKPRI6", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.2.5. 1"];
                mkd[""] = section1["5.18.5.2.5. 2"];
                mkd["MKD_NFLATKGOS6"] = section1["5.18.5.2.5. 3"];
                mkd[""] = section1["5.18.5.2.5. 4"];
                mkd["MKD_NFLATKMUN6"] = section1["5.18.5.2.5. 5"];
                mkd[""] = section1["5.18.5.2.5. 6"];
                mkd["MKD_NFLATKPRI7", DBSetExtension.DBRowFieldMode.Value] = section1["5.18.5.2.6. 1"];
                mkd[""] = section1["5.18.5.2.6. 2"];
                mkd["MKD_NFLATKGOS7"] = section1["5.18.5.2.6. 3"];
                mkd[""] = section1["5.18.5.2.6. 4"];
                mkd["MKD_NFLATKMUN7"] = section1["5.18.5.2.6. 5"];
                mkd[""] = section1["5.18.5.2.6. 6"];
                // Rows 5.18.5.3.1 to 5.18.5.3.3 go to MKD_HOSTELROOM, MKD_SHOSTELALL and
                // MKD_SHOSTELLIF, using the one-argument indexer.
                mkd["MKD_HOSTELROOM"] = section1["5.18.5.3.1"];
                mkd["MKD_SHOSTELALL"] = section1["5.18.5.3.2"];       // Величина
                mkd["MKD_SHOSTELLIF"] = section1["5.18.5.3.3"];
                // Rows 5.19.x and 5.20.x are copied to the MKD_NLIFENO and MKD_NLIFO counters with
                // no summing or checking between them.
                mkd["MKD_NLIFENO"] = section1["5.19.1"];
                mkd["MKD_NLIFENOPRI"] = section1["5.19.2"];
                mkd["MKD_NLIFENOMUN"] = section1["5.19.3"];
                mkd["MKD_NLIFENOGOS"] = section1["5.19.4"];
                mkd["MKD_NLIFENOKAB"] = section1["5.19.5"];
                mkd["MKD_NLIFENOSTAG"] = section1["5.19.6"];
                mkd["MKD_NLIFOPRI"] = section1["5.20.1"];
                mkd["MKD_NLIFOGOS"] = section1["5.20.2"];
                mkd["MKD_NLIFOKAB"] = section1["5.20.3"];
                mkd["MKD_CLASSENEF", DBSetExtension.DBRowFieldMode.Value] = section1["5.21.1"];
                mkd["MKD_DATAENINSP", DBSetExtension.DBRowFieldMode.Value] = section1["5.21.2"];
                mkd["MKD_GRDAYHEATP", DBSetExtension.DBRowFieldMode.Value] = section1["5.21.3"];
                mkd["MKD_THERMPOWER", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.1"];
                mkd["MKD_THERMPHEAT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.1.1"];
                mkd["MKD_THERMPGWS", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.1.2"];
                mkd["MKD_THERMPVENT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.1.3"];
                mkd["MKD_THERMPVEIL", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.1.4"];
                mkd["MKD_ELECPOWER", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.2"];
                mkd["MKD_ELECPLIGHT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.2.1"];
                mkd["MKD_ELECPLIFT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.2.2"];
                mkd["MKD_ELECPVENT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.2.3"];
                mkd["MKD_ELECPOTHER", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.2.4"];
                mkd["MKD_SRCHARHEAT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.2.5"];
                mkd["MKD_SRCHARGAS", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.3.1"];
                mkd["MKD_SRCHARWAT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.3.2"];
                mkd["MKD_SRCHARGWS", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.3.3"];
                mkd["MKD_SRCHARENEG", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.3.4"];
                mkd["MKD_UDCHARHEAT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.4.1"];
                mkd["MKD_UDCHARVENT", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.1.4.2"];
                mkd["MKD_UDCHARHOME", DBSetExtension.DBRowFieldMode.Value] = section1["5.22.2"];
                // Rows 6 and 6.1 must exist even when empty, because they are read by number like
                // every other fixed key.
                mkd["MKD_WAYMANAG", DBSetExtension.DBRowFieldMode.Value] = section1["6"];
                mkd["MKD_WRITINGDOCMANAG"] = section1["6.1"];
                // The block for rows 7.x runs only when the 7.1 cell is not DBNull; comparing to
                // DBNull.Value by reference works because DBNull has a single instance. When the
                // block runs, rows 7.1 to 7.12 must all be present.
                if (section1["7.1"] != DBNull.Value)
                {
                    // The firm is keyed by its name text from 7.1, so two passports naming the
                    // same firm pass the same key to GetRowOrNew.
                    var firm7 = @set.GetRowOrNew("FIRM", "FIRM_NAME", section1["7.1"]);
                    // The link row is made with NewRow rather than GetRowOrNew, so no existing
                    // link between this MKD and a firm is searched for before one is added.
                    var firmmkd7 = @set.NewRow("MKDMANAGEFIRM", true);
                    // The link takes FIRM_ID from the firm row before that row's other fields are
                    // filled, so it relies on the id already being on the row that GetRowOrNew
                    // returned.
                    firmmkd7["FIRM_ID", DBSetExtension.DBRowFieldMode.Value] = firm7["FIRM_ID", DBSetExtension.DBRowFieldMode.Value];
                    firmmkd7["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    firm7["FIRM_NAME", DBSetExtension.DBRowFieldMode.Value] = section1["7.1"];
                    firm7["FIRM_NUMBEROGRN", DBSetExtension.DBRowFieldMode.Value] = section1["7.2"];
                    firm7["FIRM_NUMBEROGRN", DBSetExtension.DBRowFieldMode.Value] = section1["7.2.1"];
                    firm7["FIRM_DATEOGRN", DBSetExtension.DBRowFieldMode.Value] = section1["7.2.2"];
                    firm7["FIRM_ADMINOGRN", DBSetExtension.DBRowFieldMode.Value] = section1["7.2.3"];
                    // Rows 7.3 to 7.12 are copied into the firm's KPP, INN, contact, address, mode
                    // and working-time columns.
                    firm7["FIRM_KPP", DBSetExtension.DBRowFieldMode.Value] = section1["7.3"];
                    firm7["FIRM_INN", DBSetExtension.DBRowFieldMode.Value] = section1["7.4"];
                    firm7["FIRM_FIO", DBSetExtension.DBRowFieldMode.Value] = section1["7.5"];
                    firm7["FIRM_TELEPHONE", DBSetExtension.DBRowFieldMode.Value] = section1["7.6"];
                    firm7["FIRM_SITE", DBSetExtension.DBRowFieldMode.Value] = section1["7.7"];
                    firm7["FIRM_EMAIL", DBSetExtension.DBRowFieldMode.Value] = section1["7.8"];
                    firm7["FIRM_ADDRESSACT", DBSetExtension.DBRowFieldMode.Value] = section1["7.9"];
                    firm7["FIRM_ADDRESSLEG", DBSetExtension.DBRowFieldMode.Value] = section1["7.10"];
                    firm7["FIRM_MODEOPERAT", DBSetExtension.DBRowFieldMode.Value] = section1["7.11.1"];
                    firm7["FIRM_MODEDISP", DBSetExtension.DBRowFieldMode.Value] = section1["7.11.2"];
                    firm7["FIRM_TELADDINFO", DBSetExtension.DBRowFieldMode.Value] = section1["7.11.3"];
                    firm7["FIRM_TIMEWORK", DBSetExtension.DBRowFieldMode.Value] = section1["7.12"];
                }
                // section1
                var i = section1.IndexOf("8");
                // Section 8 is a run of 19-row blocks after the row numbered "8". The row after
                // each block start is labelled "Наименование лица" and holds the firm name, and
                // the loop stops at the first block whose label differs. With IndexOf("8") = 100,
                // the first name is in row 101, its fields are rows 103 to 119, and the next check
                // looks at row 120.
                while (true)
                {
                    var xx = section1.Rows[i + 1].Name;         // может выйти за пределы
                    if (xx != "Наименование лица") break;
                    // A block whose name cell is DBNull is skipped by the same stride of 19, so
                    // later blocks are still read.
                    if (section1[i + 1] is DBNull) { i += 19; continue; }
                    // Service firms are keyed by name like the managing firm. Each one is linked
                    // to the MKD through a newly made MKDSERVICEFIRM row.
                    var firm8 = @set.GetRowOrNew("FIRM", "FIRM_NAME", section1[i + 1]);
                    var firmmkd8 = @set.NewRow("MKDSERVICEFIRM", true);
                    firmmkd8["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    firmmkd8["FIRM_ID", DBSetExtension.DBRowFieldMode.Value] = firm8["FIRM_ID", DBSetExtension.DBRowFieldMode.Value];
                    firm8["FIRM_NAME", DBSetExtension.DBRowFieldMode.Value] = section1[i + 1];
                    // Offsets are fixed from the block start: i+3 to i+5 feed the OGRN fields, i+7
                    // to i+12 feed KPP through the legal address, and i+14 to i+19 feed modes,
                    // working time, site and e-mail. Rows i+2 and i+13 are not read.
                    firm8["FIRM_NUMBEROGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 3];
                    firm8["FIRM_DATEOGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 4];
                    firm8["FIRM_ADMINOGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 5];
                    firm8["", DBSetExtension.DBRowFieldMode.Value] = section1[i + 6];
                    firm8["FIRM_KPP", DBSetExtension.DBRowFieldMode.Value] = section1[i + 7];
                    firm8["FIRM_INN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 8];
                    firm8["FIRM_FIO", DBSetExtension.DBRowFieldMode.Value] = section1[i + 9];
                    firm8["FIRM_TELEPHONE", DBSetExtension.DBRowFieldMode.Value] = section1[i + 10];       // есть неск типов телефонов в ГКХ
                    firm8["FIRM_ADDRESSACT", DBSetExtension.DBRowFieldMode.Value] = section1[i + 11];
                    firm8["FIRM_ADDRESSLEG", DBSetExtension.DBRowFieldMode.Value] = section1[i + 12];
                    firm8["FIRM_MODEOPERAT", DBSetExtension.DBRowFieldMode.Value] = section1[i + 14];
                    firm8["FIRM_MODEDISP", DBSetExtension.DBRowFieldMode.Value] = section1[i + 15];
                    firm8["FIRM_TELADDINFO", DBSetExtension.DBRowFieldMode.Value] = section1[i + 16];
                    firm8["FIRM_TIMEWORK", DBSetExtension.DBRowFieldMode.Value] = section1[i + 17];
                    firm8["FIRM_SITE", DBSetExtension.DBRowFieldMode.Value] = section1[i + 18];
                    firm8["FIRM_EMAIL", DBSetExtension.DBRowFieldMode.Value] = section1[i + 19];
                    // Advancing by exactly 19 leaves i on the last row of the block, so the next
                    // i+1 lands on the next block's name label.
                    i = i + 19;
                }
                i = section1.IndexOf("9");
                // Section 9 blocks also span 19 rows but begin with a service heading. Row i+1
                // carries the service name in its Name column, row i+2 is the "Наименование лица"
                // row with the firm name, and the firm fields sit at the same offsets as in
                // section 8.
                while (true)
                {
                    var xx = section1.Rows[i + 2].Name;
                    if (xx != "Наименование лица") break;
                    // As in section 8, an empty firm name moves on by 19 rows without creating a
                    // firm or a service link.
                    if (section1[i + 2] is DBNull) { i += 19; continue; }
                    var firm9 = @set.GetRowOrNew("FIRM", "FIRM_NAME", section1[i + 2]);
                    // The service id comes from the heading row's Name, passed through
                    // g.rel["SERVICE", ...] and then to GetValue on the SERVICE table.
                    var service9 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section1.Rows[i + 1].Name]);
                    var mkd9 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    // MKDPUBLICSERVICE is keyed by the pair MKD_ID and SERVICE_ID. Section 9 sets
                    // FIRM_ID_RESOURCE on it, while item 10 and item 3 of section 7 use the same
                    // key pair for FIRM_ID_SERVICE and the input figures, so they target a row
                    // with the same key.
                    var firmmkd9 = @set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", mkd9, "SERVICE_ID", service9);
                    firmmkd9["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd9;
                    firmmkd9["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service9;
                    firmmkd9["FIRM_ID_RESOURCE", DBSetExtension.DBRowFieldMode.Value] = firm9["FIRM_ID", DBSetExtension.DBRowFieldMode.Value];
                    firm9["FIRM_NAME", DBSetExtension.DBRowFieldMode.Value] = section1[i + 2];
                    firm9["FIRM_NUMBEROGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 3];
                    firm9["FIRM_DATEOGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 4];
                    firm9["FIRM_ADMINOGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 5];
                    firm9["", DBSetExtension.DBRowFieldMode.Value] = section1[i + 6];
                    firm9["FIRM_KPP", DBSetExtension.DBRowFieldMode.Value] = section1[i + 7];
                    firm9["FIRM_INN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 8];
                    firm9["FIRM_FIO", DBSetExtension.DBRowFieldMode.Value] = section1[i + 9];
                    firm9["FIRM_TELEPHONE", DBSetExtension.DBRowFieldMode.Value] = section1[i + 10];       // есть неск типов телефонов в ГКХ
                    firm9["FIRM_ADDRESSACT", DBSetExtension.DBRowFieldMode.Value] = section1[i + 11];
                    firm9["FIRM_ADDRESSLEG", DBSetExtension.DBRowFieldMode.Value] = section1[i + 12];
                    firm9["FIRM_MODEOPERAT", DBSetExtension.DBRowFieldMode.Value] = section1[i + 14];
                    firm9["FIRM_MODEDISP", DBSetExtension.DBRowFieldMode.Value] = section1[i + 15];
                    firm9["FIRM_TELADDINFO", DBSetExtension.DBRowFieldMode.Value] = section1[i + 16];
                    firm9["FIRM_TIMEWORK", DBSetExtension.DBRowFieldMode.Value] = section1[i + 17];
                    firm9["FIRM_SITE", DBSetExtension.DBRowFieldMode.Value] = section1[i + 18];
                    firm9["FIRM_EMAIL", DBSetExtension.DBRowFieldMode.Value] = section1[i + 19];
                    i = i + 19;
                }
                i = section1.IndexOf("10");
                // Item 10 repeats the item 9 layout and stride. The only difference in what is
                // written is that the firm goes into FIRM_ID_SERVICE instead of FIRM_ID_RESOURCE.
                while (true)
                {
                    var xx = section1.Rows[i + 2].Name;
                    if (xx != "Наименование лица") break;
                    if (section1[i + 2] is DBNull) { i += 19; continue; }
                    var firm10 = @set.GetRowOrNew("FIRM", "FIRM_NAME", section1[i + 2]);
                    var service10 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section1.Rows[i + 1].Name]);
                    var mkd10 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    var firmmkd10 = @set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", mkd10, "SERVICE_ID", service10);
                    firmmkd10["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd10;
                    firmmkd10["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service10;
                    firmmkd10["FIRM_ID_SERVICE", DBSetExtension.DBRowFieldMode.Value] = firm10["FIRM_ID", DBSetExtension.DBRowFieldMode.Value];
                    firm10["FIRM_NAME", DBSetExtension.DBRowFieldMode.Value] = section1[i + 2];
                    firm10["FIRM_NUMBEROGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 3];
                    firm10["FIRM_DATEOGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 4];
                    firm10["FIRM_ADMINOGRN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 5];
                    firm10["", DBSetExtension.DBRowFieldMode.Value] = section1[i + 6];
                    firm10["FIRM_KPP", DBSetExtension.DBRowFieldMode.Value] = section1[i + 7];
                    firm10["FIRM_INN", DBSetExtension.DBRowFieldMode.Value] = section1[i + 8];
                    firm10["FIRM_FIO", DBSetExtension.DBRowFieldMode.Value] = section1[i + 9];
                    firm10["FIRM_TELEPHONE", DBSetExtension.DBRowFieldMode.Value] = section1[i + 10];       // есть неск типов телефонов в ГКХ
                    firm10["FIRM_ADDRESSACT", DBSetExtension.DBRowFieldMode.Value] = section1[i + 11];
                    firm10["FIRM_ADDRESSLEG", DBSetExtension.DBRowFieldMode.Value] = section1[i + 12];
                    firm10["FIRM_MODEOPERAT", DBSetExtension.DBRowFieldMode.Value] = section1[i + 14];
                    firm10["FIRM_MODEDISP", DBSetExtension.DBRowFieldMode.Value] = section1[i + 15];
                    firm10["FIRM_TELADDINFO", DBSetExtension.DBRowFieldMode.Value] = section1[i + 16];
                    firm10["FIRM_TIMEWORK", DBSetExtension.DBRowFieldMode.Value] = section1[i + 17];
                    firm10["FIRM_SITE", DBSetExtension.DBRowFieldMode.Value] = section1[i + 18];
                    firm10["FIRM_EMAIL", DBSetExtension.DBRowFieldMode.Value] = section1[i + 19];
                    i = i + 19;
                }

                // раздел 2
                var section2 = doc.Partitions[1];
                // The 28 work names are matched to section 2 by position, not by any text in the
                // sheet: the k-th row after "2.2" is taken as the k-th entry here. Each entry is
                // passed to GetValue on REPAIRSERVICE exactly as written, so the text must match
                // the stored names character for character.
                var work_masters = new string[] {
                    "Работы по содержанию и текущему ремонту фундаментов ",
                    "Работы по содержанию и текущему ремонту подвалов",
                    "Работы по содержанию и текущему ремонту стен",
                    "Работы по содержанию и текущему ремонту перекрытий и покрытий",
                    "Работы по содержанию и текущему ремонту колонн и столбов",
                    "Работы по содержанию и текущему ремонту балок (ригелей) перекрытий и покрытий",
                    "Работы по содержанию и текущему ремонту крыш",
                    "Работы по содержанию и текущему ремонту лестниц",
                    "Работы по содержанию и текущему ремонту фасадов",
                    "Работы по содержанию и текущему ремонту перегородок",
                    "Работы по содержанию и текущему ремонту внутренней отделки",
                    "Работы по содержанию и текущему ремонту полов помещений, относящихся к общему имуществу",
                    "Работы по содержанию и текущему ремонту оконных и дверных заполнений помещений, относящихся к общему имуществу",
                    "Работы по содержанию и текущему ремонту мусоропроводов",
                    "Работы по содержанию и текущему ремонту систем вентиляции и дымоудаления",
                    "Работы по содержанию и текущему ремонту печей, каминов и очагов",
                    "Работы по содержанию и текущему ремонту индивидуальных тепловых пунктов и водоподкачек",
                    "Работы по содержанию и текущему ремонту систем водоснабжения (холодного и горячего), отопления и водоотведения",
                    "Работы по содержанию и текущему ремонту систем теплоснабжения (отопление, горячее водоснабжение)",
                    "Работы по содержанию и текущему ремонту электрооборудования, радио- и телекоммуникационного оборудования",
                    "Работы по содержанию и текущему ремонту систем внутридомового газового оборудования",
                    "Работы по содержанию и текущему ремонту лифта (лифтов)",
                    "Работы по содержанию и текущему ремонту помещений, входящих в состав общего имущества",
                    "Работы по содержанию придомовой территории в холодный период года",
                    "Работы по содержанию придомовой территории в теплый период года",
                    "Работы по обеспечению вывоза бытовых отходов, в том числе откачке жидких бытовых отходов",
                    "Работы по обеспечению требований пожарной безопасности",
                    "Работы по обеспечению устранения аварий на внутридомовых инженерных системах, выполнения заявок населения",
                };
                // j points at the row right after "2.2". The loop reads rows j to j+27 whatever
                // their numbers, so the sheet must list the works in this order with nothing in
                // between.
                var j = section2.IndexOf("2.2") + 1;
                for (int k = 0; k < work_masters.Length; k++)
                {
                    var x = section2.Rows[j + k];
                    // Each work gets a new MKDTARIF row on every run. Its volume comes from the
                    // row's Information (column D), and the unit is fixed to "руб./м2" for all 28
                    // rows.
                    var x1 = @set.NewRow("MKDTARIF", true);
                    x1["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    x1["REPAIRSERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("REPAIRSERVICE", "REPAIRSERVICE_ID", "REPAIRSERVICE_NAME", work_masters[k]);
                    x1["UNIT_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("UNIT", "UNIT_ID", "UNIT_NAME", "руб./м2");
                    x1["MKDTARIF_VOLUME", DBSetExtension.DBRowFieldMode.Value] = x.Information;
                }

                // Clearing work_masters only drops this reference; the array is not used after
                // section 2.
                work_masters = null;
                // раздел 3
                var section3 = doc.Partitions[2];

                // раздел 4
                var section4 = doc.Partitions[3];

                // раздел 5
                var section5 = doc.Partitions[4];
                i = section5.IndexOf("3");
                // Section 5 is read in four-row blocks after the row numbered "3". Row i+1 names
                // the service, and row i+2 is labelled "начислено"; rows i+2, i+3 and i+4 hold the
                // three sums. With IndexOf("3") = 10, the sums come from rows 12, 13 and 14, and
                // the next block's label is checked at row 16.
                for (; i < section5.Rows.Count - 3; i += 4)
                {
                    // The loop ends at the first block whose third row is not labelled
                    // "начислено", or when fewer than four rows remain after i, whichever comes
                    // first.
                    if (!DBData.IsEquals(section5.Rows[i + 2].Name, "начислено"))
                        break;
                    // The service id is derived from the block's first row exactly as in items 9
                    // and 10 of section 1.
                    var service12 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section5.Rows[i + 1].Name]);
                    var mkd12 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    // Monthly figures are keyed by MKD, service and structure.Period, so every
                    // passport in the file uses the one period parsed from the sheet. The three
                    // key values are written into the row again after the call.
                    var act12 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                        "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                        "SERVICE_ID", service12,
                        "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                        );
                    act12["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd12;
                    act12["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service12;
                    act12["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                    act12["MKDPUBSERVMONTHINFO_SUMCALC", DBSetExtension.DBRowFieldMode.Value] = section5[i + 2];
                    act12["MKDPUBSERVMONTHINFO_SUMSALE", DBSetExtension.DBRowFieldMode.Value] = section5[i + 3];
                    act12["MKDPUBSERVMONTHINFO_DUTYEND", DBSetExtension.DBRowFieldMode.Value] = section5[i + 4];
                }

                var section6 = doc.Partitions[5];
                // Section 6 rows 1 and 2 here, and rows 4 and 5 further down, go straight onto the
                // MKD row.
                mkd["MKD_NPENALTYS", DBSetExtension.DBRowFieldMode.Value] = section6["1"];
                mkd["MKD_NPENALTYK", DBSetExtension.DBRowFieldMode.Value] = section6["2"];
                // 3.1
                var service16 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section6.Rows[section6.IndexOf("3.1")].Name]);
                var mkd16 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                // Items 3.1 to 3.6 each name a service in their heading row and add break and
                // deviation figures to the MKDPUBSERVMONTHINFO row. That row uses the same MKD,
                // service and period key as section 5, so a service present in both sections
                // targets one key.
                var act16 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "SERVICE_ID", service16,
                    "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                    );
                act16["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd16;
                act16["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service16;
                act16["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                // Item 3.1 reads four sub-rows, and the other items read between one and three.
                // Every sub-row number used must exist, or IndexOf throws.
                act16["MKDPUBSERVMONTHINFO_BREAK"] = section6["3.1.1"];
                act16["MKDPUBSERVMONTHINFO_OTKLONTEMP"] = section6["3.1.2"];
                act16["MKDPUBSERVMONTHINFO_OTKLONSTRU"] = section6["3.1.3"];
                act16["MKDPUBSERVMONTHINFO_OTKLONPRES"] = section6["3.1.4"];
                // 3.2
                var service17 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section6.Rows[section6.IndexOf("3.2")].Name]);
                var mkd17 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var act17 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "SERVICE_ID", service17,
                    "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                    );
                act17["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd17;
                act17["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service17;
                act17["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                act17["MKDPUBSERVMONTHINFO_BREAK"] = section6["3.2.1"];
                act17["MKDPUBSERVMONTHINFO_OTKLONSTRU"] = section6["3.2.2"];
                act17["MKDPUBSERVMONTHINFO_OTKLONPRES"] = section6["3.2.3"];
                // 3.3
                var service18 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section6.Rows[section6.IndexOf("3.3")].Name]);
                var mkd18 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var act18 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "SERVICE_ID", service18,
                    "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                    );
                act18["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd18;
                act18["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service18;
                act18["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                act18["MKDPUBSERVMONTHINFO_BREAK"] = section6["3.3.1"];
                // 3.4
                var service19 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section6.Rows[section6.IndexOf("3.4")].Name]);
                var mkd19 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var act19 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "SERVICE_ID", service19,
                    "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                    );
                act19["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd19;
                act19["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service19;
                act19["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                act19["MKDPUBSERVMONTHINFO_BREAK"] = section6["3.4.1"];
                // Item 3.4 is the only one that writes MKDPUBSERVMONTHINFO_OTKLONPOW.
                act19["MKDPUBSERVMONTHINFO_OTKLONPOW"] = section6["3.4.2"];
                // 3.5
                var service20 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section6.Rows[section6.IndexOf("3.5")].Name]);
                var mkd20 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var act20 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "SERVICE_ID", service20,
                    "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                    );
                act20["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd20;
                act20["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service20;
                act20["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                act20["MKDPUBSERVMONTHINFO_BREAK"] = section6["3.5.1"];
                act20["MKDPUBSERVMONTHINFO_OTKLONSTRU"] = section6["3.5.2"];
                act20["MKDPUBSERVMONTHINFO_OTKLONPRES"] = section6["3.5.3"];
                // 3.6
                var service21 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section6.Rows[section6.IndexOf("3.6")].Name]);
                var mkd21 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var act21 = @set.GetRowOrNew("MKDPUBSERVMONTHINFO",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "SERVICE_ID", service21,
                    "MKDPUBSERVMONTHINFO_MONTHCALC", structure.Period
                    );
                act21["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd21;
                act21["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service21;
                act21["MKDPUBSERVMONTHINFO_MONTHCALC", DBSetExtension.DBRowFieldMode.Value] = structure.Period;
                act21["MKDPUBSERVMONTHINFO_BREAK"] = section6["3.6.1"];
                act21["MKDPUBSERVMONTHINFO_OTKLONTEMP"] = section6["3.6.2"];
                act21["MKDPUBSERVMONTHINFO_OTKLONPRES"] = section6["3.6.3"];

                mkd["MKD_PENALTY", DBSetExtension.DBRowFieldMode.Value] = section6["4"];
                mkd["MKD_PENALTYGZI", DBSetExtension.DBRowFieldMode.Value] = section6["5"];

                // 7-ой раздел
                var section7 = doc.Partitions[6];
                i = section7.IndexOf("1");
                // Item 1 of section 7 is a list of five-row blocks. Row i+1 names the common
                // property, and row i+2 is labelled "дата акта проведенного осмотра" and holds the
                // inspection date. Rows i+3 to i+5 go to the IZNOS, KRPLANWORK and FIO columns.
                // With IndexOf("1") = 0, the first block uses rows 1 to 5 and the next label
                // checked is row 7.
                while (true)
                {
                    if (!DBData.IsEquals(section7.Rows[i + 2].Name, "дата акта проведенного осмотра"))
                        break;
                    var mkd7 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    // The property id comes from the block's name row through g.rel["PROPERTY",
                    // ...] and GetValue. The MKDCOMMONPROPERTY row is keyed by MKD and that id, so
                    // a property listed twice writes to the same key.
                    var property7 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[i + 1].Name]);
                    var mkdproperty7 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                        "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                        "PROPERTY_ID", property7
                        );
                    mkdproperty7["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd7;
                    mkdproperty7["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property7;
                    mkdproperty7["MKDCOMMONPROPERTY_INSPDATE", DBSetExtension.DBRowFieldMode.Value] = section7[i + 2];
                    mkdproperty7["MKDCOMMONPROPERTY_IZNOS", DBSetExtension.DBRowFieldMode.Value] = section7[i + 3];
                    mkdproperty7["MKDCOMMONPROPERTY_KRPLANWORK", DBSetExtension.DBRowFieldMode.Value] = section7[i + 4];
                    mkdproperty7["MKDCOMMONPROPERTY_FIO", DBSetExtension.DBRowFieldMode.Value] = section7[i + 5];
                    // Moving by 5 leaves i on the block's last row, so the next block's name row
                    // is i+1.
                    i = i + 5;
                }
                // 2.1 Внутренние системы отопления
                var mkd71 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                // Each subsystem 2.1 to 2.9 first gets an MKDCOMMONPROPERTY row for the heading's
                // property, with only its keys set, and then a detail row made with NewRow.
                var property71 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.1")].Name]);
                var mkdproperty71 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property71
                    );
                mkdproperty71["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd71;
                mkdproperty71["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property71;

                // The heading detail row is always new and is tied to the MKD only through the
                // MKD_ID written next, as are the other detail rows below.
                var heating = @set.NewRow("MKDHEATING", true);
                heating["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.1.1");
                var heatingTypeFound = false;
                // Rows 2.1.1 to 2.1.5 are read by position from 2.1.1 as five yes/no heating
                // types. The Name of each row marked "да" is looked up in MKDHEATINGTYPE. If
                // several rows are marked, the last one wins: with the second and fourth rows
                // marked, the type of the fourth is stored.
                for (var k = 0; k < 5; k++)
                {
                    var row4 = section7.Rows[i + k];
                    if (DBData.IsEquals(row4.Information, "да"))
                    {
                        heating["MKDHEATINGTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAME", row4.Name);
                        heatingTypeFound = true;
                    }
                }
                // Heating alone has a fallback: with no row marked "да", the type named
                // "отсутствует" is looked up and stored.
                if (!heatingTypeFound)
                    heating["MKDHEATINGTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDHEATINGTYPE", "MKDHEATINGTYPE_ID", "MKDHEATINGTYPE_NAME", "отсутствует");
                heating["MKDHEATING_AVSBPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.6"];
                // The two count fields are written only when row 2.1.6 equals "да"; otherwise this
                // code leaves them as the new row has them.
                if (DBData.IsEquals(section7["2.1.6"], "да"))
                {
                    heating["MKDHEATING_CONTROLNODECOUNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.21"];
                    heating["MKDHEATING_ACCOUNTINGDEVICECNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.21"];
                }
                // Rows 2.1.7 to 2.1.23 are copied one to one into the heating columns.
                heating["MKDHEATING_NROSL", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.7"];
                heating["MKDHEATING_KST", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.8"];
                heating["MKDHEATING_NSTPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.9"];
                heating["MKDHEATING_NSTKV", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.10"];
                heating["MKDHEATING_NRAKV", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.11"];
                // Total pipe length is DBData.Addition over rows 2.1.7, 2.1.9, 2.1.10 and 2.1.11;
                // row 2.1.8 is not part of the sum.
                var lengtube1 = DBData.Addition(section7["2.1.7"], section7["2.1.9"], section7["2.1.10"], section7["2.1.11"]);
                heating["MKDHEATING_LENTUBE", DBSetExtension.DBRowFieldMode.Value] = lengtube1;
                heating["MKDHEATING_NRADLK", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.12"];
                heating["MKDHEATING_NRADKV", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.13"];
                heating["MKDHEATING_ZAPARM", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.14"];
                heating["MKDHEATING_IZOL", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.15"];
                heating["MKDHEATING_KALAR", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.16"];
                heating["MKDHEATING_KONV", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.17"];
                heating["MKDHEATING_ZADV", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.18"];
                heating["MKDHEATING_VENT", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.19"];
                heating["MKDHEATING_TKRAN", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.20"];
                heating["MKDHEATING_ELEV", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.21"];
                heating["MKDHEATING_KOROB", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.22"];
                heating["MKDHEATING_TZENTR", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.23"];
                // 2.2 Внутренние системы холодного водоснабжения
                var mkd72 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                // Cold water repeats the pattern: a keys-only common-property row for heading 2.2,
                // then a new MKDCOLDWS row.
                var property72 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.2")].Name]);
                var mkdproperty72 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property72
                    );
                mkdproperty72["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd72;
                mkdproperty72["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property72;

                var coldws = @set.NewRow("MKDCOLDWS", true);
                coldws["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.2.1");
                // Two type rows from 2.2.1 are checked, with the last "да" winning. Unlike heating
                // there is no default, so with neither row marked MKDCOLDWSTYPE_ID is not written.
                for (var k = 0; k < 2; k++)
                {
                    var row5 = section7.Rows[i + k];
                    if (DBData.IsEquals(row5.Information, "да"))
                    {
                        coldws["MKDCOLDWSTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDCOLDWSTYPE", "MKDCOLDWSTYPE_ID", "MKDCOLDWSTYPE_NAME", row5.Name);
                    }
                }
                // Rows 2.2.3 to 2.2.12 are copied one to one.
                coldws["MKDCOLDWS_UZUPR", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.3"];
                coldws["MKDCOLDWS_AVSB", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.4"];
                coldws["MKDCOLDWS_ROSL", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.5"];
                coldws["MKDCOLDWS_ST", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.6"];
                coldws["MKDCOLDWS_STPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.7"];
                coldws["MKDCOLDWS_STKV", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.8"];
                coldws["MKDCOLDWS_RAZKV", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.9"];

                // Pipe length sums 2.2.5, 2.2.7, 2.2.8 and 2.2.9, leaving out 2.2.6.
                var lengtube2 = DBData.Addition(section7["2.2.5"], section7["2.2.7"], section7["2.2.8"], section7["2.2.9"]);
                coldws["MKDCOLDWS_LENTUBE", DBSetExtension.DBRowFieldMode.Value] = lengtube2;
                coldws["MKDCOLDWS_VENT", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.10"];
                coldws["MKDCOLDWS_UZEL", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.11"];
                coldws["MKDCOLDWS_VENTP", DBSetExtension.DBRowFieldMode.Value] = section7["2.2.12"];

                // 2.3 Внутренние системы водоотведения
                var mkd73 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property73 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.3")].Name]);
                var mkdproperty73 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property73
                    );
                mkdproperty73["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd73;
                mkdproperty73["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property73;

                var seveage = @set.NewRow("MKDSEVERAGE", true);
                seveage["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                // Sewerage takes its type from rows 2.3.1 and 2.3.2 in the same last-yes-wins way,
                // with no default.
                i = section7.IndexOf("2.3.1");
                for (var k = 0; k < 2; k++)
                {
                    var row6 = section7.Rows[i + k];
                    if (DBData.IsEquals(row6.Information, "да"))
                        seveage["MKDSEVERAGETYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDSEVERAGETYPE", "MKDSEVERAGETYPE_ID", "MKDSEVERAGETYPE_NAME", row6.Name);
                }
                seveage["MKDSEVERAGE_TRPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.3.3"];
                seveage["MKDSEVERAGE_STPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.3.4"];
                seveage["MKDSEVERAGE_KST", DBSetExtension.DBRowFieldMode.Value] = section7["2.3.5"];
                seveage["MKDSEVERAGE_NST", DBSetExtension.DBRowFieldMode.Value] = section7["2.3.6"];
                // Sewer length sums 2.3.3, 2.3.4 and 2.3.6; row 2.3.5 is stored but not added.
                var lengtube3 = DBData.Addition(section7["2.3.3"], section7["2.3.4"], section7["2.3.6"]);
                seveage["MKDSEVERAGE_LENTUBE", DBSetExtension.DBRowFieldMode.Value] = lengtube3;
                seveage["MKDSEVERAGE_KRISH", DBSetExtension.DBRowFieldMode.Value] = section7["2.3.7"];

                // 2.4 Внутренние системы горячего водоснабжения
                var mkd74 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property74 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.4")].Name]);
                var mkdproperty74 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property74
                    );
                mkdproperty74["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd74;
                mkdproperty74["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property74;

                var hotws = @set.NewRow("MKDHOTWS", true);
                hotws["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.4.1");
                // Hot water checks six type rows starting at 2.4.1, with the last "да" winning and
                // no default.
                for (var k = 0; k < 6; k++)
                {
                    var row7 = section7.Rows[i + k];
                    if (DBData.IsEquals(row7.Information, "да"))
                    {
                        hotws["MKDHOTWSTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDHOTWSTYPE", "MKDHOTWSTYPE_ID", "MKDHOTWSTYPE_NAME", row7.Name);
                    }
                }
                hotws["MKDHOTWS_USEL", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.7"];
                // The count fields are written only when row 2.4.7 equals "да".
                if (DBData.IsEquals(section7["2.4.7"], "да"))
                {
                    hotws["MKDHOTWS_CONTROLNODECOUNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.21"];
                    hotws["MKDHOTWS_ACCOUNTINGDEVICECNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.1.21"];
                }
                hotws["MKDHOTWS_AVSBPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.8"];
                hotws["MKDHOTWS_ROSLIV", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.9"];
                hotws["MKDHOTWS_STPO", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.10"];
                hotws["MKDHOTWS_STKV", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.11"];
                hotws["MKDHOTWS_NST", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.12"];
                hotws["MKDHOTWS_RASV", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.13"];
                hotws["MKDHOTWS_NZADV", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.14"];
                hotws["MKDHOTWS_NVENT", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.15"];
                hotws["MKDHOTWS_NKRAN", DBSetExtension.DBRowFieldMode.Value] = section7["2.4.16"];
                // Hot-water pipe length sums 2.4.9, 2.4.10, 2.4.11 and 2.4.13.
                var lengtube4 = DBData.Addition(section7["2.4.9"], section7["2.4.10"], section7["2.4.11"], section7["2.4.13"]);
                hotws["MKDHOTWS_LENTUBE", DBSetExtension.DBRowFieldMode.Value] = lengtube4;

                // 2.5 Внутридомовые системы электроснабжения
                var mkd75 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property75 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.5")].Name]);
                var mkdproperty75 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property75
                    );
                mkdproperty75["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd75;
                mkdproperty75["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property75;

                var electricity = @set.NewRow("MKDELECTRICITY", true);
                electricity["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.5.1");
                // Electricity checks two type rows from 2.5.1 in the same way, with no default.
                for (var k = 0; k < 2; k++)
                {
                    var row8 = section7.Rows[i + k];
                    if (DBData.IsEquals(row8.Information, "да"))
                    {
                        electricity["MKDELECTRICITYTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDELECTRICITYTYPE", "MKDELECTRICITYTYPE_ID", "MKDELECTRICITYTYPE_NAME", row8.Name);
                    }
                }
                // MKDELECTRICITY_CONTROLDEVICECNT is set here from 2.5.5 only when 2.5.4 is "да".
                // The chained assignment further down writes it again from 2.5.10 in every case,
                // together with MKDELECTRICITY_SHET, so that later value is the one left on the
                // row.
                if (DBData.IsEquals(section7["2.5.4"], "да"))
                    electricity["MKDELECTRICITY_CONTROLDEVICECNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.5"];
                electricity["MKDELECTRICITY_WRU", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.5"];   // количество внутренних вводно-распределительных устройств, шт.
                electricity["MKDELECTRICITY_INPUTPOINTCOUNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.5"];  // количество вводов, шт
                electricity["MKDELECTRICITY_SHITLK", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.6"];
                electricity["MKDELECTRICITY_SHITS", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.7"];
                electricity["MKDELECTRICITY_SETOSW", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.8"];
                electricity["MKDELECTRICITY_SETLIF", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.9"];
                // Cable length sums rows 2.5.8 and 2.5.9.
                var lengtube5 = DBData.Addition(section7["2.5.8"], section7["2.5.9"]);
                electricity["MKDELECTRICITY_LENCABLE", DBSetExtension.DBRowFieldMode.Value] = lengtube5;
                electricity["MKDELECTRICITY_SHET", DBSetExtension.DBRowFieldMode.Value]= electricity["MKDELECTRICITY_CONTROLDEVICECNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.10"];
                electricity["MKDELECTRICITY_SHETD", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.10.1"];
                electricity["MKDELECTRICITY_NUMZN", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.11"];
                electricity["MKDELECTRICITY_SVETDS", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.12"];
                electricity["MKDELECTRICITY_SVETLN", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.13"];
                electricity["MKDELECTRICITY_SVETLD", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.14"];
                electricity["MKDELECTRICITY_VIKL", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.15"];
                electricity["MKDELECTRICITY_STROP", DBSetExtension.DBRowFieldMode.Value] = section7["2.5.16"];

                // 2.6 Внутридомовую систему газоснабжения
                var mkd76 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property76 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.6")].Name]);
                var mkdproperty76 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property76
                    );
                mkdproperty76["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd76;
                mkdproperty76["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property76;

                var gas = @set.NewRow("MKDGAS", true);
                gas["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.6.1");
                // Gas checks three type rows from 2.6.1. A row named "нецентральное" is renamed to
                // "не центральное" before the lookup, and the rename changes the parsed DocRow
                // itself, not a copy.
                for (var k = 0; k < 3; k++)
                {
                    var row9 = section7.Rows[i + k];
                    if (row9.Name == "нецентральное") row9.Name = "не центральное";
                    if (DBData.IsEquals(row9.Information, "да"))
                    {
                        gas["MKDGASTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDGASTYPE", "MKDGASTYPE_ID", "MKDGASTYPE_NAME", row9.Name);
                    }
                }
                // Rows 2.6.4 and 2.6.5 each feed two columns: 2.6.4 goes to MKDGAS_SET and
                // MKDGAS_LENTUBE, and 2.6.5 goes to MKDGAS_SHET and MKDGAS_CONTROLDEVICECNT.
                gas["MKDGAS_SET", DBSetExtension.DBRowFieldMode.Value] = section7["2.6.4"];
                gas["MKDGAS_SHET", DBSetExtension.DBRowFieldMode.Value] = section7["2.6.5"];
                gas["MKDGAS_LENTUBE", DBSetExtension.DBRowFieldMode.Value] = section7["2.6.4"];
                gas["MKDGAS_CONTROLDEVICECNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.6.5"];

                // 2.7 Внутренние системы вентиляции
                var mkd77 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property77 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.7")].Name]);
                var mkdproperty77 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property77
                    );
                mkdproperty77["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd77;
                mkdproperty77["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property77;
                var ventilation = @set.NewRow("MKDVENTILATION", true);
                ventilation["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.7.1");
                // Ventilation records only a type, from four rows starting at 2.7.1; no other
                // ventilation figures are copied.
                for (var k = 0; k < 4; k++)
                {
                    var row10 = section7.Rows[i + k];
                    if (DBData.IsEquals(row10.Information, "да"))
                    {
                        ventilation["MKDVENTILATIONTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDVENTILATIONTYPE", "MKDVENTILATIONTYPE_ID", "MKDVENTILATIONTYPE_NAME", row10.Name);
                    }
                }

                // 2.8 Внутренние системы водостоков
                var mkd78 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property78 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.8")].Name]);
                var mkdproperty78 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property78
                    );
                mkdproperty78["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd78;
                mkdproperty78["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property78;

                var drain = @set.NewRow("MKDDRAIN", true);
                drain["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.8.1");
                // Drains check three type rows from 2.8.1 and record only the type.
                for (var k = 0; k < 3; k++)
                {
                    var row11 = section7.Rows[i + k];
                    if (DBData.IsEquals(row11.Information, "да"))
                    {
                        drain["MKDDRAINTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDDRAINTYPE", "MKDDRAINTYPE_ID", "MKDDRAINTYPE_NAME", row11.Name);
                    }
                }

                // 2.9 Внутренние системы мусороудаления
                var mkd79 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                var property79 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[section7.IndexOf("2.9")].Name]);
                var mkdproperty79 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                    "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                    "PROPERTY_ID", property79
                    );
                mkdproperty79["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd79;
                mkdproperty79["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property79;
                // The chute row takes two separate types, each last-yes-wins: MKDCHUTETYPE_ID from
                // rows 2.9.1 and 2.9.2, and MKDCHUTEPZKTYPE_ID from rows 2.9.3 and 2.9.4.
                var chute = @set.NewRow("MKDCHUTE", true);
                chute["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                i = section7.IndexOf("2.9.1");
                for (var k = 0; k < 2; k++)
                {
                    var row12 = section7.Rows[i + k];
                    if (DBData.IsEquals(row12.Information, "да"))
                    {
                        chute["MKDCHUTETYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDCHUTETYPE", "MKDCHUTETYPE_ID", "MKDCHUTETYPE_NAME", row12.Name);
                    }
                }
                i = section7.IndexOf("2.9.3");
                for (var k = 0; k < 2; k++)
                {
                    var row13 = section7.Rows[i + k];
                    if (DBData.IsEquals(row13.Information, "да"))
                    {
                        chute["MKDCHUTEPZKTYPE_ID", DBSetExtension.DBRowFieldMode.Value] = @set.GetValue("MKDCHUTEPZKTYPE", "MKDCHUTEPZKTYPE_ID", "MKDCHUTEPZKTYPE_NAME", row13.Name);
                    }
                }
                // Rows 2.9.5 to 2.9.8 are copied as read.
                chute["MKDCHUTE_ST", DBSetExtension.DBRowFieldMode.Value] = section7["2.9.5"];
                chute["MKDCHUTE_NPZK", DBSetExtension.DBRowFieldMode.Value] = section7["2.9.6"];
                chute["MKDCHUTE_SKAM", DBSetExtension.DBRowFieldMode.Value] = section7["2.9.7"];
                chute["MKDCHUTE_VKAM", DBSetExtension.DBRowFieldMode.Value] = section7["2.9.8"];

                // 2.10 Лифт
                mkd["MKD_LIFTCOUNT", DBSetExtension.DBRowFieldMode.Value] = section7["2.10"];
                // The lift count in row 2.10 goes to the MKD row, and rows 2.10.1 to 2.10.3 go to
                // one new MKDLIFTDOP row.
                var liftdop = @set.NewRow("MKDLIFTDOP", true);
                liftdop["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                liftdop["MKDLIFTDOP_RD"] = section7["2.10.1"];
                liftdop["MKDLIFTDOP_OD"] = section7["2.10.2"];
                liftdop["MKDLIFTDOP_PZU"] = section7["2.10.3"];
                // обходим лифты в строчках
                i = section7.IndexOf("2.10.3");
                // After 2.10.3 come eleven-row blocks, one per lift, read while the row after i
                // has a Name containing "Лифт". With IndexOf("2.10.3") = 40, the first lift uses
                // rows 42 to 51, skipping 47, and the next check is row 52.
                while (true)
                {
                    if (!DBData.IsContains(section7.Rows[i + 1].Name, "Лифт"))
                        break;
                    var mkdlift = @set.NewRow("MKDLIFT", true);
                    mkdlift["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    // A manufacturer is recorded only when the cell at i+2 is not empty by
                    // DBData.IsEmpty. ZAVOD rows are keyed by that name, so lifts naming the same
                    // maker pass the same key.
                    if (!DBData.IsEmpty(section7[i + 2]))
                    {
                        var zavod = @set.GetRowOrNew("ZAVOD", "ZAVOD_NAME", section7[i + 2]);
                        zavod["ZAVOD_NAME", DBSetExtension.DBRowFieldMode.Value] = section7[i + 2];
                        mkdlift["ZAVOD_ID", DBSetExtension.DBRowFieldMode.Value] = zavod["ZAVOD_ID", DBSetExtension.DBRowFieldMode.Value];
                    }
                    mkdlift["MKDLIFT_NUM"] = section7[i + 3];
                    mkdlift["MKDLIFT_GRUZ"] = section7[i + 4];
                    mkdlift["MKDLIFT_VEL"] = section7[i + 5];
                    mkdlift["MKDLIFT_NOST"] = section7[i + 6];
                    mkdlift["MKDLIFT_YEARIN"] = section7[i + 8];
                    mkdlift["MKDLIFT_YEARREM"] = section7[i + 9];
                    mkdlift["MKDLIFT_SROKPR"] = section7[i + 10];
                    mkdlift["MKDLIFT_SROKNORM"] = section7[i + 11];
                    // The stride of 11 leaves i on the lift's last row, so i+1 is the next lift's
                    // heading.
                    i = i + 11;
                }

                i = section7.IndexOf("2.11");
                while (true)
                {
                    if (!DBData.IsEquals(section7.Rows[i + 1].Name, "наименование оборудования"))
                        break;
                    i = i + 3;
                }
                
                // пункт 3
                i = section7.IndexOf("3");
                // Item 3 of section 7 lists seven-row blocks, one per service. Row i+1 names the
                // service and row i+2 is labelled "количество вводов"; the loop stops at the first
                // block without that label. The values update the MKDPUBLICSERVICE row keyed by
                // MKD and service, the same key used by items 9 and 10 of section 1.
                while (true)
                {
                    if (!DBData.IsEquals(section7.Rows[i + 2].Name, "количество вводов"))
                        break;
                    var service8 = @set.GetValue("SERVICE", "SERVICE_ID", "SERVICE_NAME", g.rel["SERVICE", section7.Rows[i + 1].Name]);
                    var mkd8 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    var firmmkd8 = @set.GetRowOrNew("MKDPUBLICSERVICE", "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value], "SERVICE_ID", service8);
                    firmmkd8["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd8;
                    firmmkd8["SERVICE_ID", DBSetExtension.DBRowFieldMode.Value] = service8;
                    // Offsets i+2 to i+7 feed the input count, input places, the device field and
                    // three device dates. i then moves by 7 to the block's last row.
                    firmmkd8["MKDPUBLICSERVICE_NUMINPUTS", DBSetExtension.DBRowFieldMode.Value] = section7[i + 2];
                    firmmkd8["MKDPUBLICSERVICE_PLACINPUTS", DBSetExtension.DBRowFieldMode.Value] = section7[i + 3];
                    firmmkd8["MKDPUBLICSERVICE_NUMDEVICES", DBSetExtension.DBRowFieldMode.Value] = section7[i + 4].ToString() == "да" ? 0 : 1;
                    firmmkd8["MKDPUBLICSERVICE_DATINDEVIC", DBSetExtension.DBRowFieldMode.Value] = section7[i + 5];
                    firmmkd8["MKDPUBLICSERVICE_DATWODEVIC", DBSetExtension.DBRowFieldMode.Value] = section7[i + 6];
                    firmmkd8["MKDPUBLICSERVICE_DATREDEVIC", DBSetExtension.DBRowFieldMode.Value] = section7[i + 7];
                    i = i + 7;
                }

                // пункт 5
                i = section7.IndexOf("5");
                // Item 5 reads the same five-row inspection blocks as item 1 and targets the same
                // MKD and property key. Because item 5 runs later, its values are the later
                // writes.
                for (; i < section7.Rows.Count - 2; i += 5)
                {
                    // Besides the label check, the for condition stops once i reaches two rows
                    // before the end of the section.
                    if (!DBData.IsEquals(section7.Rows[i + 2].Name, "дата акта проведенного осмотра"))
                        break;
                    var mkd7 = mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value];
                    var property7 = @set.GetValue("PROPERTY", "PROPERTY_ID", "PROPERTY_NAME", g.rel["PROPERTY", section7.Rows[i + 1].Name]);
                    var mkdproperty7 = @set.GetRowOrNew("MKDCOMMONPROPERTY",
                        "MKD_ID", mkd["MKD_ID", DBSetExtension.DBRowFieldMode.Value],
                        "PROPERTY_ID", property7
                        );
                    mkdproperty7["MKD_ID", DBSetExtension.DBRowFieldMode.Value] = mkd7;
                    mkdproperty7["PROPERTY_ID", DBSetExtension.DBRowFieldMode.Value] = property7;
                    mkdproperty7["MKDCOMMONPROPERTY_INSPDATE", DBSetExtension.DBRowFieldMode.Value] = section7[i + 2];
                    mkdproperty7["MKDCOMMONPROPERTY_IZNOS", DBSetExtension.DBRowFieldMode.Value] = section7[i + 3];
                    mkdproperty7["MKDCOMMONPROPERTY_KRPLANWORK", DBSetExtension.DBRowFieldMode.Value] = section7[i + 4];
                    mkdproperty7["MKDCOMMONPROPERTY_FIO", DBSetExtension.DBRowFieldMode.Value] = section7[i + 5];
                }
            }

            // CheckCancel runs once, after every passport has been mapped and before Save; there
            // is no call inside the passport loop.
            CheckCancel();

            // Save is called once for all passports together, so if any earlier step throws, Save
            // is not reached for this run.
            Save();
        }

        /// <summary>
        /// Структура формы электронного паспорта
        /// </summary>
        private class ImportFormStructure : IImportStructure, IDisposable
        {
            /// <summary>
            /// The passport list starts empty. FillStructure adds to it, and Dispose sets it to
            /// null, so after Dispose FillStructure would meet a null list.
            /// </summary>
            internal ImportFormStructure()
            {
                Passports = new List<DocPassport>();
            }

            /// <summary>
            /// Процедура заполнения структуры формы
            /// </summary>
            /// <param name="filePath"></param>
            public void FillStructure(string filePath)
            {
                // Cells are addressed as a column letter plus a row number, such as "A" + i; the
                // reader is disposed at the end of this method.
                var xlsReader = new XLSReader(filePath);

                // newPassport and newPartition hold the items being filled. The state starts at
                // NewPassport, so lines before the first section heading are searched for the
                // reporting period.
                DocPassport newPassport = null;
                DocPartition newPartition = null;
                DocumentPosition position = DocumentPosition.NewPassport;

                // Rows are visited from 1 up to RowsCount minus one, and column A of each row
                // decides what kind of line it is.
                for (int i = 1; i < xlsReader.RowsCount; i++)
                {   // хлам в конце файла
                    // An empty column-A cell starts a look-ahead of up to ten rows. If all ten are
                    // empty the parse ends; otherwise i is left on the first non-empty row, which
                    // is handled in this same pass. With row 50 empty and row 53 filled, rows 51
                    // and 52 are passed over and row 53 is processed.
                    if (xlsReader["A" + i] == DBNull.Value)
                    {
                        bool empty = true;
                        for (int j = 0; j < 10; j++)
                        {
                            i++;
                            if (xlsReader["A" + i] != DBNull.Value)
                            {
                                empty = false;
                                break;
                            }
                        }
                        if (empty)
                            break;
                    }

                    // Column A is cast to string, so a row whose column-A cell comes back as
                    // another type throws InvalidCastException here.
                    string rowStrVal = (string)xlsReader["A" + i];

                    // The passport marker text starts a new DocPassport and switches back to
                    // NewPassport, so a second marker in the same sheet begins a second passport
                    // with its own partitions.
                    if (rowStrVal.Contains("Форма электронного паспорта многоквартирного дома"))
                    {
                        position = DocumentPosition.NewPassport;

                        newPassport = new DocPassport();
                        Passports.Add(newPassport);
                    }
                    else if (rowStrVal.ToUpper().Contains("РАЗДЕЛ"))
                    {
                        // Any column-A text containing "РАЗДЕЛ" after ToUpper opens a new
                        // partition on the current passport. This needs a passport marker earlier
                        // in the sheet, since newPassport is null until then.
                        position = DocumentPosition.NewPartition;

                        newPartition = new DocPartition();
                        newPassport.Partitions.Add(newPartition);
                        newPartition.Caption = rowStrVal;
                    }
                    else if (rowStrVal.Contains("№ п/п"))
                    {
                        // The "№ п/п" header row switches to FillPartition; from then on, every
                        // unrecognised row is read as a data row until the next heading or marker.
                        position = DocumentPosition.FillPartition;
                    }
                    else
                    {
                        if (position == DocumentPosition.NewPassport)
                        {
                            // While in NewPassport, a line containing "отчетный" is parsed as the
                            // reporting period. Period is one value for the whole structure, so
                            // when several passports carry such a line, the last one parsed sets
                            // the period used for all of them.
                            if (DBData.IsContains(xlsReader["A" + i], "отчетный"))
                            {
                                var realPeriodDate = xlsReader["A" + i].ToString();
                                realPeriodDate = realPeriodDate.ToLower();
                                // The text is lower-cased and the "отчетный период:" prefix
                                // removed, and the rest is split on single spaces. Only the first
                                // two words are kept, so any trailing words are dropped before
                                // parsing.
                                realPeriodDate = realPeriodDate.Replace("отчетный период:", "").Trim();
                                var month_year = realPeriodDate.Split(' ');
                                realPeriodDate = month_year[0] + " " + month_year[1];           // привод к формату
                                // ParseExact with "MMMM yyyy" and a null provider uses the current
                                // culture, so the first word must be a full month name in that
                                // culture's form, or FormatException is thrown. Text with fewer
                                // than two words makes month_year[1] throw
                                // IndexOutOfRangeException.
                                Period = DateTime.ParseExact(realPeriodDate, "MMMM yyyy", null);
                            }
                        }

                        if (position == DocumentPosition.NewPartition)
                        {
                            // In NewPartition state, lines between a section heading and its "№
                            // п/п" header are appended to the caption, each after a space.
                            newPartition.Caption += " " + rowStrVal;
                        }

                        if (position == DocumentPosition.FillPartition)
                        {
                            // Columns A to D become Number, Name, Unit and Information. A and B
                            // are cast to string, while C and D stay as raw cell objects, which is
                            // what the partition indexers hand back to FillDataBase.
                            DocRow row = new DocRow();
                            row.Number = (string)xlsReader["A" + i];
                            row.Name = (string)xlsReader["B" + i];
                            row.Unit = xlsReader["C" + i];
                            row.Information = xlsReader["D" + i];
                            newPartition.Rows.Add(row);
                        }
                    }
                }

                xlsReader.Dispose();
            }

            /// <summary>
            /// Возвращает период (за который подается)
            /// </summary>
            internal DateTime Period { get; private set; }

            /// <summary>
            /// Паспорта дома
            /// </summary>
            internal List<DocPassport> Passports { get; private set; }

            /// <summary>
            /// Disposes every passport, which in turn disposes its partitions and rows, then clears
            /// the list and sets it to null.
            /// </summary>
            public void Dispose()
            {
                for (int i = 0; i < Passports.Count; i++)
                    Passports[i].Dispose();
                Passports.Clear();
                Passports = null;
            }

            #region helper structures
            /// <summary>
            /// One passport: its partitions in the order their headings appear in the sheet, which
            /// FillDataBase reads by position 0 to 6.
            /// </summary>
            internal class DocPassport : IDisposable
            {
                internal DocPassport()
                {
                    Partitions = new List<DocPartition>();
                }

                /// <summary>
                /// Секции/разделы/страницы в паспорте
                /// </summary>
                public List<DocPartition> Partitions { get; private set; }

                /// <summary>
                /// Disposes each partition before clearing the list and setting it to null.
                /// </summary>
                public void Dispose()
                {
                    for (int i = 0; i < Partitions.Count; i++)
                        Partitions[i].Dispose();
                    Partitions.Clear();
                    Partitions = null;
                }
            }

            /// <summary>
            /// One section of a passport: its caption, plus the rows read after its "№ п/п" header.
            /// </summary>
            internal class DocPartition : IDisposable
            {
                internal DocPartition()
                {
                    Rows = new List<DocRow>();
                }

                /// <summary>
                /// Заголовок
                /// </summary>
                public string Caption { get; set; }

                /// <summary>
                /// Строчки раздела
                /// </summary>
                public List<DocRow> Rows { get; set; }

                /// <summary>
                /// Вернуть заполненные данные
                /// </summary>
                /// <param name="number">Номер строки</param>
                /// <returns>данные из колонки</returns>
                public object this[string number]
                {
                    get
                    {
                        // Looks the row up by its exact Number and returns its column-D value;
                        // when a number appears twice, the first row wins.
                        int index = IndexOf(number);
                        return Rows[index].Information;
                    }
                }

                /// <summary>
                /// Вернуть заполненные данные
                /// </summary>
                /// <param name="index">Индекс строки</param>
                /// <returns>данные из колонки</returns>
                public object this[int index]
                {
                    get
                    {
                        // Positional access used by the block loops in FillDataBase; an index
                        // outside Rows throws ArgumentOutOfRangeException from the list.
                        return Rows[index].Information;
                    }
                }

                /// <summary>
                /// Вернуть по номеру индекс заполненной строки
                /// </summary>
                /// <param name="number">Номер строки</param>
                /// <returns>Номер строки</returns>
                public int IndexOf(string number)
                {
                    // A linear scan with ordinal string equality, so "3.1" and "3.1 " are
                    // different numbers. Each call costs one pass over the rows, and FillDataBase
                    // makes one call per string key.
                    for (int i = 0; i < Rows.Count; i++)
                        if (Rows[i].Number == number)
                            return i;
                    // A missing number is never reported as -1. The exception names the number,
                    // and none of the callers in FillDataBase catch it.
                    throw new Exception(number + ": нет такого столбца");
                }

                /// <summary>
                /// Caption is the heading text plus any lines appended while the parser was in
                /// NewPartition.
                /// </summary>
                public override string ToString()
                {
                    return Caption;
                }

                /// <summary>
                /// Clears the caption first, then disposes each row and releases the list.
                /// </summary>
                public void Dispose()
                {
                    Caption = null;
                    for (int i = 0; i < Rows.Count; i++)
                        Rows[i].Dispose();
                    Rows.Clear();
                    Rows = null;
                }
            }

            /// <summary>
            /// One numbered line of a section, holding columns A to D of one sheet row.
            /// </summary>
            internal class DocRow : IDisposable
            {
                internal DocRow()
                {

                }

                /// <summary>
                /// Номер строки
                /// </summary>
                public string Number { get; set; }

                /// <summary>
                /// Название строки
                /// </summary>
                public string Name { get; set; }

                /// <summary>
                /// ед. измерения
                /// </summary>
                public object Unit { get; set; }

                /// <summary>
                /// Заполненные данные по строке
                /// </summary>
                public object Information { get; set; }

                /// <summary>
                /// Shows the row as its number, a dot and a space, then its name, so row "3.1"
                /// prints as "3.1. " followed by the name.
                /// </summary>
                public override string ToString()
                {
                    return Number + ". " + Name;
                }

                /// <summary>
                /// Only drops the four references; the row holds nothing else to release.
                /// </summary>
                public void Dispose()
                {
                    Number = null;
                    Name = null;
                    Unit = null;
                    Information = null;
                }
            }
            #endregion
            /// <summary>
            /// Parser states: NewPassport looks for header lines and the period, NewPartition
            /// collects caption lines, and FillPartition turns rows into DocRow items.
            /// </summary>
            enum DocumentPosition
            {
                NewPassport,
                NewPartition,
                FillPartition
            }
        }
    }
}
