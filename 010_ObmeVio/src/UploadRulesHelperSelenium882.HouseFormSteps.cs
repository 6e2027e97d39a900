/*
 * Builds, for one house row, the ordered list of browser automation steps (ItemStep objects) that
 * find the house on a web form, open it and fill its profile tabs from database rows.
 * GetFillHouseFormSteps reads the house and its related records through a DBRepository. It then
 * appends steps one section at a time; each section is gated by a flag in ReformaExportSettings882
 * and usually ends with optional save steps and a close step for the sub-tab. Dropdowns are filled
 * by clicking a named field and then clicking the list item whose text equals a looked-up
 * reference name, usually with "Не заполнено" as the fallback label. Grids are cleared with a
 * fixed number of delete-and-confirm rounds, and new rows are then added and addressed by computed
 * cell indexes. The thread culture is swapped for the duration of the build and restored before
 * the list is returned.
 */
using ExampleAppWebPars;
using static ExampleAppWebPars.WebIns;
using ObmeVio.DBModel;
using FenveVik.Export;
using FenveVik.Helpers;
using System;
using System.Linq;
using System.Collections.Generic;
using ObmeVio.DBModel.Repository;

namespace ObmeVio
{
    internal partial class UploadRulesHelperSelenium882
    {       

        #region
        /// <summary>
        /// Returns the steps in run order: a fixed search-and-open prefix, then every enabled
        /// section. The method uses several members of the partial class: the dictionaries
        /// dictHomeType, dictTypeOverlap and dictWallType, the DateFormat pattern, and the helpers
        /// GetSaveHouseFormSteps, GetCloseSubTabStep and AddFileSteps. It throws when no MKD row
        /// exists for HOME_ID or when the firm INN fails the licence check. It returns an empty
        /// list when the house has no HOME_ADDRESSREFORMAIN. The method only builds the list; it
        /// performs no browser actions itself, and the caller runs the returned steps.
        /// </summary>
        public List<ItemStep> GetFillHouseFormSteps(object homeRow, ReformaExportSettings882 settings, DBInfo dbInfo)
        {
            // Holds only the search-and-open prefix. Section steps are collected in prepareItems
            // and appended after this prefix just before returning, so the prefix always runs
            // first.
            var steps = new List<ItemStep>();
            // Keeps the thread's original culture so it can be put back on the thread after every
            // section has been built.
            var CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A clone is modified instead of the current culture object. The current culture may
            // be read-only or shared with other code, and Clone returns a writable copy that is
            // owned only by this method.
            var CultureC = System.Threading.Thread.CurrentThread.CurrentCulture.Clone() as System.Globalization.CultureInfo;
            // With "." as the decimal separator, numbers formatted through the thread culture come
            // out as, for example, "1234.5" rather than "1234,5". With the F3 format used later
            // for the planned work cost, 250 becomes "250.000".
            CultureC.NumberFormat.NumberDecimalSeparator = ".";
            // From here until the restore near the end, all culture-dependent number formatting on
            // this thread uses the modified clone.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureC;

            // HOME_ID links the incoming home row to the MKD record, which supplies most of the
            // building values typed below.
            var HOME_ID = DBRepository.GetValue<long>(homeRow, "HOME_ID");
            DBRepository repository = RepositoryFactory.CreateRepository(dbInfo);
            // An empty result stops processing of this house with an exception that names its
            // HOME_ADDRESS. The culture swap above has already happened at this point.
            var mkdList = repository.GetMKD(HOME_ID);
            if (mkdList.Count == 0)
            {
                throw new Exception(string.Format("Не найден дом для адреса {0}", DBRepository.GetStringValue(homeRow, "HOME_ADDRESS")));
            }
            // Only the first MKD row is used. It provides the years, floors, areas, type ids and
            // existence flags, and its MKD_ID keys every later repository query.
            var mkd = mkdList[0];
            var MKD_ID = DBRepository.GetValue<long>(mkd, "MKD_ID");
            // HOME_REFORMAID is the text typed into the search field. HOME_ADDRESSREFORMAIN only
            // decides whether this house is processed at all.
            var HOME_ADDRESSREFORMAIN = DBRepository.GetStringValue(homeRow, "HOME_ADDRESSREFORMAIN");
            var HOME_REFORMAID = DBRepository.GetStringValue(homeRow, "HOME_REFORMAID");
            var HOME_ADDRESS = DBRepository.GetStringValue(homeRow, "HOME_ADDRESS");

            // A house without this value yields no steps, not even the search prefix. The check
            // runs after the MKD lookup, so a missing MKD row still throws before this point is
            // reached.
            if (string.IsNullOrEmpty(HOME_ADDRESSREFORMAIN))
            {
                return new List<ItemStep>();
            }

            // Common-property and public-service rows are picked by fixed ids through
            // FirstOrDefault. Each variable is null when no row carries that id.
            var homeFilePaty = repository.GetMKDCommonProperty(MKD_ID);
            var property1 = homeFilePaty.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "PROPERTY_ID") == 1);
            var property2 = homeFilePaty.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "PROPERTY_ID") == 3);
            var property3 = homeFilePaty.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "PROPERTY_ID") == 4);

            var listFPO = repository.GetMKDPublicService(MKD_ID);
            var service11 = listFPO.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 1);
            var service12 = listFPO.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 2);
            var service13 = listFPO.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 3);
            var service2 = listFPO.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 6);
            var service3 = listFPO.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 7);
            var service4 = listFPO.Cast<object>().FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 8);

            // Each related table contributes only its first row, and FirstOrDefault yields null
            // when the query is empty. The engineering section checks heating, hotWater,
            // coldWater, gasState, ventilationType, drain, electricity and waterRemoval for null
            // before reading their type ids.
            var conspect = repository.GetMKDFront(MKD_ID).Cast<object>().FirstOrDefault();
            var drain = repository.GetMKDDrain(MKD_ID).Cast<object>().FirstOrDefault();
            var service1 = repository.GetMKDBasement(MKD_ID).Cast<object>().FirstOrDefault();
            var service11111 = repository.GetMKDCommonAreas(MKD_ID).Cast<object>().FirstOrDefault();
            var rubbishChute = repository.GetMKDChute(MKD_ID).Cast<object>().FirstOrDefault();
            var heating = repository.GetMKDHeating(MKD_ID).Cast<object>().FirstOrDefault();
            var hotWater = repository.GetMKDHotWS(MKD_ID).Cast<object>().FirstOrDefault();
            var coldWater = repository.GetMKDColdWS(MKD_ID).Cast<object>().FirstOrDefault();
            var waterRemoval = repository.GetMKDSeverage(MKD_ID).Cast<object>().FirstOrDefault();
            var electricity = repository.GetMKDElectricity(MKD_ID).Cast<object>().FirstOrDefault();
            var gasState = repository.GetMKDGas(MKD_ID).Cast<object>().FirstOrDefault();
            var ventilationType = repository.GetMKDVentilation(MKD_ID).Cast<object>().FirstOrDefault();
            var profitAndMoney = repository.GetMKDMonthFin(MKD_ID).Cast<object>().FirstOrDefault();
            // Cast is lazy, so each FirstOrDefault below enumerates the underlying result again to
            // find the row for its SERVICE_ID.
            var InfoService = repository.GetMKDPSMonthInfo(MKD_ID).Cast<object>();
            var fps1 = InfoService.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 1);
            var fps2 = InfoService.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 2);
            var fps3 = InfoService.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 3);
            var fps4 = InfoService.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 6);
            var fps5 = InfoService.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 7);
            var fps6 = InfoService.FirstOrDefault(o => DBRepository.GetValue<long>(o, "SERVICE_ID") == 8);
            var manageContract = repository.GetMKDManageFirm(MKD_ID).Cast<object>().FirstOrDefault();
            var manageData = repository.GetMKDManageFirmDoc(MKD_ID).Cast<object>();
            // The lift list is kept whole. Its Count can force the hasLifts answer to "Нет", and
            // each of its rows becomes one grid row in the lifts section.
            var lift = repository.GetMKDLift(MKD_ID);

            // Search prefix. The first step carries only ItemTimer = 10000. HOME_REFORMAID is then
            // typed by KeyPress into the first x-form-field (ItemNum 0), Enter is sent to the same
            // field, and the first element with the text "Открыть" is clicked. The timer-only
            // steps of 7000, 7000 and 2000 separate these actions.
            steps.Add(new ItemStep() { ItemTimer = 10000 });
            steps.Add(new ItemStep() { ItemClass = "x-form-field", ItemParemetr = "value", ItemValue = HOME_REFORMAID, ItemNum = 0, ItemAction = "KeyPress" });
            steps.Add(new ItemStep() { ItemTimer = 7000 });
            steps.Add(new ItemStep() { ItemClass = "x-form-field", ItemNum = 0, ItemAction = ItemActions.Enter });
            steps.Add(new ItemStep() { ItemTimer = 7000 });
            // ItemNum 0 picks the first element with this text. If the search returns several
            // houses, the first one listed is opened.
            steps.Add(new ItemStep() { ItemText = "Открыть", ItemAction = ItemActions.Click, ItemNum = 0 });
            steps.Add(new ItemStep() { ItemTimer = 2000 });

            // The INN of the exporting firm is read before any section step is built. A failed
            // licence check therefore throws, and no list is returned. The same INN also seeds the
            // file-path helper that the management and meeting sections use for uploads.
            string currentINN = DBRepositoryHelper.GetExtenFirmINN(repository);
            // Проверяем лицензию на ИНН
            if (!LicenseHelper.CorrectINN(currentINN))            
                throw new LicenseNotSupportedException("Для выгружаемой организации не установлена лицензия");
            // Генератор пути файлов
            var filePathHelper =new ReformaFilePathHelper882(currentINN);

            ///////////////////////////////////////////Основная информация///////
            List<ItemStep> prepareItems = new List<ItemStep>()
            {
                new ItemStep(){ItemTimer=3000},
            };
            // Main information. Unlike the later sections, no tab-title click is emitted here; the
            // list starts with the timer-only step from its initializer. All values come from the
            // MKD row except areaCommonProperty, which comes from the common-areas row.
            if (settings.ExportMainInfo)
            {
                // A text input is filled by a step that sets the "value" parameter of the element
                // with the given ItemName. Only a few of these steps set ItemTimer = 0 explicitly.
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[builtYear]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_YEARBUILD"), ItemTimer=0});
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[exploitationStartYear]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_YEARCOMMIS") });

                // dictHomeType maps HOMETYPE_ID to a reference row. An unknown id yields an empty
                // name, which is still written into projectType as its value.
                var HOMETYPE_ID = DBRepository.GetValue<long>(mkd, "HOMETYPE_ID");
                string houseTypeRefName = dictHomeType.ContainsKey(HOMETYPE_ID) ? DBRepository.GetStringValue(dictHomeType[HOMETYPE_ID], "HOMETYPE_NAME") : "";
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[projectType]", ItemParemetr = "value", ItemValue = houseTypeRefName, ItemTimer=0 });
                // Dropdown pattern used throughout: click the named field, then click the
                // x-boundlist-item whose text equals the stored value. An empty stored value emits
                // neither step, so the site keeps whatever it already shows.
                var MKD_FONDFORMMETHOD = DBRepository.GetStringValue(mkd, "MKD_FONDFORMMETHOD");
                if (!string.IsNullOrEmpty(MKD_FONDFORMMETHOD))
                {
                    prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[methodOfFormingOverhaulFund]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = $"x-boundlist-item", ItemText = MKD_FONDFORMMETHOD, ItemAction = ItemActions.Click });
                }
                // Floor, entrance and lift counts are copied as strings straight from the MKD row.
                // An empty column produces an empty value step rather than a skipped step.
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[floorCountMin]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_NUMFLOORMN") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[floorCountMax]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_NUMFLOORMX") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[entranceCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_NUMENTRAN") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[elevatorsCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_LIFTCOUNT") });
                // The energy class can be stored with the Cyrillic Е or А. These two letters are
                // swapped for the Latin E and A so the text matched against the list item uses
                // Latin letters. Any other class passes through unchanged, and an empty class
                // skips the dropdown.
                var MKD_CLASSENEF = DBRepository.GetStringValue(mkd, "MKD_CLASSENEF");
                if (MKD_CLASSENEF == "Е") MKD_CLASSENEF = "E";
                if (MKD_CLASSENEF == "А") MKD_CLASSENEF = "A";
                if (!string.IsNullOrEmpty(MKD_CLASSENEF))
                {
                    prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[energyEfficiency]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = $"x-boundlist-item", ItemText = MKD_CLASSENEF, ItemAction = ItemActions.Click });
                }
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[flatsCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_NUMFLATALL") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[livingQuartersCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_NUMFLAT") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[unlivingQuartersCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_NLIFENO") });
                // Area values go through GetStringValue. Any decimal part follows the thread
                // culture set at the start of the method.
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[areaTotal]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_SHOME") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[areaResidential]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_SLIFETOTAL") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[areaNonResidential]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_SUNLIFETOTAL") });
                // areaCommonProperty comes from the first common-areas row (service11111), not
                // from the MKD row.
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[areaCommonProperty]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(service11111, "MKDCOMMONAREAS_STOTAL") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[areaLand]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_AREAMEZEV") });
                // Парковка /////////////////////////
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[parkingSquare]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_AREAPARKING") });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[parkingSquare]", ItemAction = ItemActions.Click });
                // parkCount fixes the delete rounds at 2 whatever the site actually shows. Each
                // round is a delete click, a timer of 800 and a "Да" confirmation, and both clicks
                // carry AllowOneStapBreak and TryCount = 1.
                var parkCount = 2;
                for (int i = 0; i < parkCount; i++)
                {
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = 3 },
                        ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                    });
                    prepareItems.Add(new ItemStep() { ItemTimer = 800 });
                    prepareItems.Add(new ItemStep()
                    { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                }
                // Only one parking row is added. Its cell is addressed as ItemNum 0 inside the
                // x-grid-table with ItemNum 3, the same table the deletions target.
                prepareItems.Add(new ItemStep()
                { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                prepareItems.Add(new ItemStep()
                {
                    ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = 3 },
                    ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                });
                prepareItems.Add(new ItemStep() { ItemName = "cadastralNumber", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_AREANUMKAD"), AllowOneStapBreak = true });
                // Three-way mapping to the option labels. An empty value becomes "Не заполнено",
                // "0" becomes "Не имеется", and any other value, such as "1", becomes "Имеется".
                var HOME_HAVEPLATCH = DBRepository.GetStringValue(mkd, "MKD_HAVEPLATCH");
                if (string.IsNullOrEmpty(HOME_HAVEPLATCH)) HOME_HAVEPLATCH = "Не заполнено";
                else if (HOME_HAVEPLATCH == "0") HOME_HAVEPLATCH = "Не имеется";
                else HOME_HAVEPLATCH = "Имеется";

                // The option is clicked by its text alone, without the x-boundlist-item class that
                // most other dropdowns here add to the target.
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[playground]", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemText = HOME_HAVEPLATCH, ItemAction = ItemActions.Click });
                var MKD_SPORTPLATCH = DBRepository.GetStringValue(mkd, "MKD_HAVEPLATCH");
                if (string.IsNullOrEmpty(MKD_SPORTPLATCH)) MKD_SPORTPLATCH = "Не заполнено";
                else if (MKD_SPORTPLATCH == "0") MKD_SPORTPLATCH = "Не имеется";
                else MKD_SPORTPLATCH = "Имеется";
                // Same click-then-option pattern as the playground, using the label computed just
                // above.
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[sportsground]", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemText = MKD_SPORTPLATCH, ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemName = $"houseProfile[additionalInfo]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_ADDITINFO") });

                // Save steps come from GetSaveHouseFormSteps(0) and are emitted only when
                // settings.Save is set. Otherwise no save steps are emitted for this tab.
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
            }            
            // This close step sits outside the ExportMainInfo block, so it is emitted even when
            // main information is not exported.
            prepareItems.AddRange(GetCloseSubTabStep());
            /////////////////////////////////////оснащенность///////
            if (settings.ExportConstract)
            {
                // Constructive elements. The tab is opened by its title text, followed by a 5000
                // timer. The section fills foundation, basement area, floor type, walls, chute
                // type and count, then rebuilds the facade, roof and other-equipment grids. Save
                // and close for this tab sit inside the flag check, so nothing at all is emitted
                // when ExportConstract is off.
                prepareItems.Add(new ItemStep() { ItemText = "Конструктивные элементы", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 5000 });
                // 0 Тип фундамента            
                {
                    // The foundation id is matched against the full foundation-type list. With no
                    // matching row, the label "Не заполнено" is selected. The dropdown is skipped
                    // only when a matching row has an empty name.
                    var MKDFOUNDATIONTYPE_ID = DBRepository.GetValue<long>(mkd, "MKDFOUNDATIONTYPE_ID");
                    var MKDFOUNDATIONTYPE_REFORMA = repository.GetAllFoundationType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDFOUNDATIONTYPE_ID") == MKDFOUNDATIONTYPE_ID);
                    string MKDFOUNDATIONTYPE_REFORMAName = "Не заполнено";
                    if (MKDFOUNDATIONTYPE_REFORMA != null)
                        MKDFOUNDATIONTYPE_REFORMAName = DBRepository.GetStringValue(MKDFOUNDATIONTYPE_REFORMA, "MKDFOUNDATIONTYPE_NAME");

                    if (!string.IsNullOrEmpty(MKDFOUNDATIONTYPE_REFORMAName))
                    {
                        prepareItems.Add(new ItemStep() { ItemName = "HouseProfileRevision[houseProfile][foundationType]", ItemAction = ItemActions.Click });
                        prepareItems.Add(new ItemStep() { ItemText = MKDFOUNDATIONTYPE_REFORMAName, ItemAction = ItemActions.Click });
                    }
                }
                // 1
                prepareItems.Add(new ItemStep() { ItemName = "HouseProfileRevision[houseProfile][basementArea]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_STEHNPODV") });
                // 2 Тип перекрытия 
                {
                    // Unlike the foundation, an unknown floor-overlap id falls back to the label
                    // "Нет данных" from dictTypeOverlap handling, not to "Не заполнено".
                    var TYPEOVERLAP_ID = DBRepository.GetValue<long>(mkd, "TYPEOVERLAP_ID");
                    string typeOverlapRefName = dictTypeOverlap.ContainsKey(TYPEOVERLAP_ID) ? DBRepository.GetStringValue(dictTypeOverlap[TYPEOVERLAP_ID], "TYPEOVERLAP_NAME") : "Нет данных";

                    if (!string.IsNullOrEmpty(typeOverlapRefName))
                    {
                        prepareItems.Add(new ItemStep() { ItemName = "HouseProfileRevision[houseProfile][floorType]", ItemAction = ItemActions.Click });
                        prepareItems.Add(new ItemStep() { ItemText = typeOverlapRefName, ItemAction = ItemActions.Click });
                    }
                }
                // 3 Стены
                {
                    // Wall material uses the TYPEWALLS_NAMEREFORMA column of the dictWallType row,
                    // so the text clicked is that column's value. An id missing from the
                    // dictionary falls back to "Не заполнено".
                    var TYPEWALLS_ID = DBRepository.GetValue<long>(mkd, "TYPEWALLS_ID");
                    string wallTypeRefNameReforma = dictWallType.ContainsKey(TYPEWALLS_ID) ? DBRepository.GetStringValue(dictWallType[TYPEWALLS_ID], "TYPEWALLS_NAMEREFORMA") : "Не заполнено";

                    if (!string.IsNullOrEmpty(wallTypeRefNameReforma))
                    {
                        prepareItems.Add(new ItemStep() { ItemName = "HouseProfileRevision[houseProfile][wallMaterial]", ItemAction = ItemActions.Click });
                        prepareItems.Add(new ItemStep() { ItemText = wallTypeRefNameReforma, ItemAction = ItemActions.Click });
                    }
                }
                // 4 Тип мусоропровода
                {
                    // Chute type reads MKDCHUTEPZKTYPE_REFORMANAME from the matching row of the
                    // full chute-type list. With no match, "Не заполнено" is clicked.
                    var MKDCHUTEPZK_ID = DBRepository.GetValue<long>(mkd, "MKDCHUTEPZKTYPE_ID");
                    var ResultCPZKRow = repository.GetAllMKDChutePZKType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDCHUTEPZKTYPE_ID") == MKDCHUTEPZK_ID);
                    string MKDCHUTEPZK_REFORMAName = "Не заполнено";
                    if (ResultCPZKRow != null)
                        MKDCHUTEPZK_REFORMAName = DBRepository.GetStringValue(ResultCPZKRow, "MKDCHUTEPZKTYPE_REFORMANAME");

                    if (!string.IsNullOrEmpty(MKDCHUTEPZK_REFORMAName))
                    {
                        prepareItems.Add(new ItemStep() { ItemName = "HouseProfileRevision[houseProfile][chuteType]", ItemAction = ItemActions.Click });
                        prepareItems.Add(new ItemStep() { ItemText = MKDCHUTEPZK_REFORMAName, ItemAction = ItemActions.Click });
                    }
                }
                // 5 Количество мусоропроводов
                prepareItems.Add(new ItemStep() { ItemName = "HouseProfileRevision[houseProfile][chuteCount]", ItemParemetr = "value", ItemValue = DBRepository.GetStringValue(mkd, "MKD_CHUTECOUNT") });
                //6 Фасад
                {
                    // Facade grid (table ItemNum 3): three delete rounds with a timer of 100 clear
                    // old rows, then one row is added per facade record. This parkCount is local
                    // to the block and separate from the parking loop above.
                    int parkCount = 3, index = 0;
                    for (int i = 0; i < parkCount; i++)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = 3 },
                            ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                        prepareItems.Add(new ItemStep() { ItemTimer = 100 });
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    }

                    // For each facade record: click "Добавить", click the new row's first cell at
                    // ItemNum index * 2, open the "type" editor and click the option text. With
                    // two cells per row, rows 0, 1 and 2 use cells 0, 2 and 4. The facade-type
                    // list is fetched again for every record.
                    var facadeRes = repository.GetMKDFacade(MKD_ID);
                    foreach (var row in facadeRes)
                    {
                        var MKD_FACADETYPEID = DBRepository.GetValue<long>(row, "MKDFACADETYPE_ID");
                        var FacadeResult = repository.GetAllMKDFacadeType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDFACADETYPE_ID") == MKD_FACADETYPEID);
                        // An unknown facade type id leaves the option text as "Не заполнено";
                        // unlike the single dropdowns above, an empty name from a matched row is
                        // still clicked.
                        string Facade_reforma = "Не заполнено";
                        if (FacadeResult != null)
                            Facade_reforma = DBRepository.GetStringValue(FacadeResult, "MKDFACADETYPE_NAME");

                        prepareItems.Add(new ItemStep()
                        { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = 3 },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = index * 2
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "type", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep()
                        { ItemText = Facade_reforma, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        index++;
                    }
                }
                //7 Кровля
                {
                    // The roof grid is the table with ItemNum 4 and has roofColCount = 3 cells per
                    // row. Three delete rounds run before any roof row is added.
                    int roofTableIndex = 4, roofColCount = 3;
                    for (int i = 0; i < 3; i++)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = roofTableIndex },
                            ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                        prepareItems.Add(new ItemStep() { ItemTimer = 100 });
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    }

                    // Each roof record adds a row through the second "Добавить" match (ItemNum 1)
                    // and fills two cells: roof type at roofIndex * 3 and roofing type at
                    // roofIndex * 3 + 1. For the third record (roofIndex 2), these are cells 6 and
                    // 7. The third cell of each row is not touched.
                    var roofRes = repository.GetMKDRoof(MKD_ID);
                    int roofIndex = 0;
                    foreach (var roof in roofRes)
                    {
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 1 });
                        prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                        {
                            // Roof type and roofing type are resolved independently, each against
                            // its own type list. Each falls back to "Не заполнено" on its own when
                            // its id has no match.
                            var MKDROOFTYPE_ID = DBRepository.GetValue<long>(roof, "MKDROOFTYPE_ID");
                            var ResultRoof = repository.GetAllMKDRoofType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDROOFTYPE_ID") == MKDROOFTYPE_ID);
                            string roofType = "Не заполнено";
                            if (ResultRoof != null)
                                roofType = DBRepository.GetStringValue(ResultRoof, "MKDROOFTYPE_NAME");
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = roofTableIndex },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = roofIndex * roofColCount
                            });
                            prepareItems.Add(new ItemStep() { ItemName = "roofType", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                            prepareItems.Add(new ItemStep() { ItemText = roofType, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        }
                        {
                            var MKDROOFINGTYPE_ID = DBRepository.GetValue<long>(roof, "MKDROOFINGTYPE_ID");
                            var ResultRoof = repository.GetAllMKDRoofingType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDROOFINGTYPE_ID") == MKDROOFINGTYPE_ID);
                            string roofingType = "Не заполнено";
                            if (ResultRoof != null)
                                roofingType = DBRepository.GetStringValue(ResultRoof, "MKDROOFINGTYPE_NAME");
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = roofTableIndex },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = (roofIndex * roofColCount) + 1
                            });
                            prepareItems.Add(new ItemStep() { ItemName = "roofingType", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                            prepareItems.Add(new ItemStep() { ItemText = roofingType, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        }
                        roofIndex++;
                    }
                }
                //8 Прочее оборудование
                {
                    // The other-equipment grid is the table with ItemNum 5 and has three cells per
                    // row. New rows are added with the third "Добавить" match (ItemNum 2) and
                    // TryCount = 1.
                    int reformaTableIndex = 5, reformaCount = 3;
                    for (int i = 0; i < 3; i++)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = reformaTableIndex },
                            ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                        prepareItems.Add(new ItemStep() { ItemTimer = 100 });
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    }

                    // Per record, the name goes into the equipmentType editor of cell reformaIndex
                    // * 3, and the destination text goes into the description editor of cell
                    // reformaIndex * 3 + 1. For reformaIndex 1, these are cells 3 and 4. A null
                    // record gives empty strings.
                    var reformaRes = repository.GetMKDUtilitesOther(MKD_ID);
                    int reformaIndex = 0;
                    foreach (var reforma in reformaRes)
                    {                        
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 2, TryCount = 1 });
                        prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                        string MKD_UTILITESOTHER_NAME = "";
                        if (reforma != null)
                            MKD_UTILITESOTHER_NAME = DBRepository.GetStringValue(reforma, "UTILITESOTHER_NAME");
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = reformaTableIndex },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = reformaIndex * reformaCount
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "equipmentType", ItemValue = MKD_UTILITESOTHER_NAME, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                        string MKD_UTILITESOTHER_DESTINATION = "";
                        if (reforma != null)
                            MKD_UTILITESOTHER_DESTINATION = DBRepository.GetStringValue(reforma, "UTILITESOTHER_DESTINATION");
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = reformaTableIndex },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = reformaIndex * reformaCount + 1
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "description", ItemValue = MKD_UTILITESOTHER_DESTINATION, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                        reformaIndex++;
                    }
                    // Save and close here end the constructive-elements tab, after all three grids
                    // have been rebuilt.
                    if (settings.Save)
                        prepareItems.AddRange(GetSaveHouseFormSteps(0));
                    prepareItems.AddRange(GetCloseSubTabStep());
                }
            }            

            #region Инженерные системы
            // Engineering systems. Each dropdown starts from "Не заполнено". If the related first
            // row exists and its type id matches a reference row, the dropdown takes that row's
            // *_NAMEREFORMA882 or *_NAMEREF882 label instead. A missing related row therefore
            // still selects "Не заполнено"; only a reference row with an empty label skips the
            // dropdown.
            if (settings.ExportIngener)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Инженерные системы", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 4000 });
                //1
                var HeatingType_ID = "Не заполнено";
                // Heating type is resolved in two steps: the heating row gives MKDHEATINGTYPE_ID,
                // and that id gives the reference label. The label is clicked as an
                // x-boundlist-item after engineeringSystems[heatingType] is opened.
                if (heating != null)
                {
                    var MKDHEATINGTYPE_ID = DBRepository.GetValue<long>(heating, "MKDHEATINGTYPE_ID");
                    var ResultHRow = repository.GetAllMKDHeatingType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDHEATINGTYPE_ID") == MKDHEATINGTYPE_ID);
                    if (ResultHRow != null)
                        HeatingType_ID = DBRepository.GetStringValue(ResultHRow, "MKDHEATINGTYPE_NAMEREFORMA882");
                }
                if (!string.IsNullOrEmpty(HeatingType_ID))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[heatingType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = HeatingType_ID, ItemAction = ItemActions.Click });
                }

                //2
                var HotWork_Type = "Не заполнено";
                // Hot water uses MKDHOTWSTYPE_ID from the first hot-water row and the
                // MKDHOTWSTYPE_NAMEREFORMA882 column.
                if (hotWater != null)
                {
                    var MKDHOTWSTYPE_ID = DBRepository.GetValue<long>(hotWater, "MKDHOTWSTYPE_ID");
                    var ResultHWRow = repository.GetAllMKDHotWSType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDHOTWSTYPE_ID") == MKDHOTWSTYPE_ID);
                    if (ResultHWRow != null)
                        HotWork_Type = DBRepository.GetStringValue(ResultHWRow, "MKDHOTWSTYPE_NAMEREFORMA882");
                }
                if (!string.IsNullOrEmpty(HotWork_Type))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[hotWaterType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = HotWork_Type, ItemAction = ItemActions.Click });
                }
                //3
                var coldWork_Type = "Не заполнено";
                if (coldWater != null)
                {
                    var MKDCOLDWSTYPE_ID = DBRepository.GetValue<long>(coldWater, "MKDCOLDWSTYPE_ID");
                    var ResultCDRow = repository.GetAllMKDColdWSType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDCOLDWSTYPE_ID") == MKDCOLDWSTYPE_ID);
                    if (ResultCDRow != null)
                        coldWork_Type = DBRepository.GetStringValue(ResultCDRow, "MKDCOLDWSTYPE_NAMEREFORMA882");
                }
                if (!string.IsNullOrEmpty(coldWork_Type))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[coldWaterType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = coldWork_Type, ItemAction = ItemActions.Click });
                }

                //4
                var gasWork_Type = "Не заполнено";
                // Gas type follows the same path, from the first gas row through MKDGASTYPE_ID.
                if (gasState != null)
                {
                    var MKDGASTYPE_ID = DBRepository.GetValue<long>(gasState, "MKDGASTYPE_ID");
                    var ResultGRRow = repository.GetAllMKDGasType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDGASTYPE_ID") == MKDGASTYPE_ID);
                    if (ResultGRRow != null)
                        gasWork_Type = DBRepository.GetStringValue(ResultGRRow, "MKDGASTYPE_NAMEREFORMA882");
                }
                if (!string.IsNullOrEmpty(gasWork_Type))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[gasType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = gasWork_Type, ItemAction = ItemActions.Click });
                }
                //5
                var ventilType = "Не заполнено";
                // Ventilation reads the shorter column name MKDVENTILATIONTYPE_NAMEREF882, as do
                // the fire-system and electricity lookups below.
                if (ventilationType != null)
                {
                    var MKDVENTILATIONTYPE_ID = DBRepository.GetValue<long>(ventilationType, "MKDVENTILATIONTYPE_ID");
                    var ResultVTRow = repository.GetAllMKDVentilationType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDVENTILATIONTYPE_ID") == MKDVENTILATIONTYPE_ID);
                    if (ResultVTRow != null)
                        ventilType = DBRepository.GetStringValue(ResultVTRow, "MKDVENTILATIONTYPE_NAMEREF882");
                }
                if (!string.IsNullOrEmpty(ventilType))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[ventilationType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = ventilType, ItemAction = ItemActions.Click });
                }
                //6
                var mkdFCSysType_Type = "Не заполнено";
                // The fire-fighting system type is stored on the MKD row itself rather than in a
                // separate related table.
                if (mkd != null)
                {
                    var MKDFCSYSTEMTYPE_ID = DBRepository.GetValue<long>(mkd, "MKDFIRESYSTEMTYPE_ID");
                    var ResultFRow = repository.GetAllMKDFireSystemType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDFIRESYSTEMTYPE_ID") == MKDFCSYSTEMTYPE_ID);
                    if (ResultFRow != null)
                        mkdFCSysType_Type = DBRepository.GetStringValue(ResultFRow, "MKDFIRESYSTEMTYPE_NAMEREF882");
                }
                if (!string.IsNullOrEmpty(mkdFCSysType_Type))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[firefightingType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = mkdFCSysType_Type, ItemAction = ItemActions.Click });
                }
                //7
                var drainage_Type = "Не заполнено";
                if (drain != null)
                {
                    var MKDDRAINTYPE_ID = DBRepository.GetValue<long>(drain, "MKDDRAINTYPE_ID");
                    var ResultDRow = repository.GetAllMKDDrainType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDDRAINTYPE_ID") == MKDDRAINTYPE_ID);
                    if (ResultDRow != null)
                        drainage_Type = DBRepository.GetStringValue(ResultDRow, "MKDDRAINTYPE_NAMEREFORMA882");
                }
                if (!string.IsNullOrEmpty(drainage_Type))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[drainageType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = drainage_Type, ItemAction = ItemActions.Click });
                }
                //8
                var electricity_type = "Не заполнено";
                if (electricity != null)
                {
                    var MKDELECTRICITYTYPE_ID = DBRepository.GetValue<long>(electricity, "MKDELECTRICITYTYPE_ID");
                    var ResultERow = repository.GetAllMKDElectricityType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDELECTRICITYTYPE_ID") == MKDELECTRICITYTYPE_ID);
                    if (ResultERow != null)
                        electricity_type = DBRepository.GetStringValue(ResultERow, "MKDELECTRICITYTYPE_NAMEREF882");
                }
                if (!string.IsNullOrEmpty(electricity_type))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[electricalType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = electricity_type, ItemAction = ItemActions.Click });
                }
                
                // The electrical entries count comes from the service-input row with PROPERTY_ID
                // 24. Without such a row, an empty string is written into the field.
                var serviseItem = repository.GetMKDServiceInputs(MKD_ID).Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "PROPERTY_ID") == 24);
                string MKD_SERVICEINPUTS_COUNT = string.Empty;
                if (serviseItem != null)
                    MKD_SERVICEINPUTS_COUNT = DBRepository.GetStringValue(serviseItem, "MKDSERVICEINPUTS_COUNT");
                prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[electricalEntriesCount]", ItemParemetr = "value", ItemValue = MKD_SERVICEINPUTS_COUNT });

                //10
                var sewerageType = "Не заполнено";
                // waterRemoval feeds both the sewerage type dropdown and the cesspool volume. When
                // it is null, they keep their defaults of "Не заполнено" and an empty string.
                if (waterRemoval != null)
                {
                    var MKDSEVERAGETYPE_ID = DBRepository.GetValue<long>(waterRemoval, "MKDSEVERAGETYPE_ID");
                    var ResultWRow = repository.GetAllMKDSeverageType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDSEVERAGETYPE_ID") == MKDSEVERAGETYPE_ID);
                    if (ResultWRow != null)
                        sewerageType = DBRepository.GetStringValue(ResultWRow, "MKDSEVERAGETYPE_NAMEREFORMA882");
                }
                if (!string.IsNullOrEmpty(sewerageType))
                {
                    prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[sewerageType]", ItemAction = ItemActions.Click });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = sewerageType, ItemAction = ItemActions.Click });
                }
                var sewerageCesspoolsVolume = string.Empty;
                if (waterRemoval != null)
                {
                    sewerageCesspoolsVolume = DBRepository.GetStringValue(waterRemoval, "MKDSEVERAGE_SINKHOLEVOLUME");
                }
                prepareItems.Add(new ItemStep() { ItemName = "engineeringSystems[sewerageCesspoolsVolume]", ItemParemetr = "value", ItemValue = sewerageCesspoolsVolume });
                // One optional save and one close step end the whole engineering tab.
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion

            #region Лифты
            // Lifts. The section clears the lift grid and answers hasLifts. Only when the answer
            // is "Да" and lift rows exist does it add one grid row per lift.
            if(settings.ExportLifts)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Лифты", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 5000 });

                // liftsRemoveCount is the grid table index (ItemNum 3), used both for deletions
                // and for addressing cells. liftColCount = 5 is the number of cells per grid row.
                var liftsRemoveCount = 3;
                var liftColCount = 5;
                //1
                for (int i = 0; i < 10; i++)
                {
                    // Ten delete rounds run whatever the site shows, each with a timer of 800
                    // between the delete click and "Да".
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = liftsRemoveCount },
                        ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                    });
                    prepareItems.Add(new ItemStep() { ItemTimer = 800 });
                    prepareItems.Add(new ItemStep()
                    { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                }

                // fillingLifts becomes true only when EXISTENCETYPE_ID_LIFT is positive, its
                // reference row exists, and that row's name is exactly "Да".
                bool fillingLifts = false;
                //2
                {
                    prepareItems.Add(new ItemStep() { ItemName = "houseProfile[houseProfile][hasLifts]", ItemAction = ItemActions.Click, ItemNum=0 });
                    string hasLiftName = "Не заполнено";
                    // A zero or negative id skips the lookup and keeps "Не заполнено" as the
                    // answer.
                    var EXISTENCETYPE_ID_LIFT = DBRepository.GetValue<long>(mkd, "EXISTENCETYPE_ID_LIFT");
                    if (EXISTENCETYPE_ID_LIFT > 0)
                    {
                        var ResultELRow = repository.GetAllExistenceType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "EXISTENCETYPE_ID") == EXISTENCETYPE_ID_LIFT);
                        if (ResultELRow != null)
                        {
                            hasLiftName = DBRepository.GetStringValue(ResultELRow, "EXISTENCETYPE_NAME");
                            fillingLifts = hasLiftName == "Да";
                        }
                    }                    
                    // An empty lift list overrides the answer to "Нет" and disables filling, even
                    // when the existence type says "Да". For example, existence "Да" with zero
                    // lift rows clicks "Нет" and adds no rows.
                    if (lift.Count == 0)
                    {
                        hasLiftName = "Нет"; fillingLifts = false;
                    }
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = hasLiftName, ItemAction = ItemActions.Click, ItemNum=0 });
                }

                if (fillingLifts) 
                {
                    // Cells per lift: index * 5 + 1 holds the entrance number, + 2 the lift type
                    // and + 3 the commissioning year. Cells + 0 and + 4 are not touched. For the
                    // second lift (index 1), that means cells 6, 7 and 8.
                    int index = 0;
                    foreach (var row in lift)
                    {
                        //5.6 Лифтовое хозяйство
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemTimer = 200 });

                        string ENTRANCENUM = "";
                        if (row != null)
                            ENTRANCENUM = DBRepository.GetStringValue(row, "MKDLIFT_ENTRANCENUM");
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = liftsRemoveCount },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = index * liftColCount + 1
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "porchNumber", ItemValue = ENTRANCENUM, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                        {
                            // The option clicked is MKDLIFTTYPE_NAME of the matching lift-type
                            // row, or "Не заполнено" when the id has no match.
                            var MKDLIFTTYPE_ID = DBRepository.GetValue<long>(row, "MKDLIFTTYPE_ID");
                            var ResultTRow = repository.GetAllMKDLiftType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDLIFTTYPE_ID") == MKDLIFTTYPE_ID);
                            string TYPEWALLS_REFORMA = "Не заполнено";
                            if (ResultTRow != null)
                                TYPEWALLS_REFORMA = DBRepository.GetStringValue(ResultTRow, "MKDLIFTTYPE_NAME");
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = liftsRemoveCount },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = index * liftColCount + 2
                            });
                            prepareItems.Add(new ItemStep() { ItemName = "type", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                            prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = TYPEWALLS_REFORMA, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        }

                        string MKD_LIFT_YEARIN = "";
                        if (row != null)
                            MKD_LIFT_YEARIN = DBRepository.GetStringValue(row, "MKDLIFT_YEARIN");
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = liftsRemoveCount },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = index * liftColCount + 3
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "commissioningYear", ItemValue = MKD_LIFT_YEARIN, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        index++;
                    }
                }
                // The lifts tab is saved once, after all lift rows have been added.
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion

            #region Приборы учета
            // Metering devices. A "Внимание" x-component is removed first. The grid is not
            // cleared; instead, each service-input row is located through the x-grid-data-row
            // whose text matches its property's PROPERTY_REFORMANAME, so rows are found by name
            // rather than by position.
            if (settings.ExportMetering)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Приборы учета", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 4000 });
                prepareItems.Add(new ItemStep() { ItemClass = "x-component", ItemText = "Внимание", ItemAction = ItemActions.Remove });

                foreach (var metering in repository.GetMKDServiceInputs(MKD_ID))
                {
                    // The property id of each service input is matched against the full property
                    // list. Service inputs with no matching property row get no steps at all.
                    var propertyID = DBRepository.GetValue<long>(metering, "PROPERTY_ID");
                    var row = repository.GetAllProperty().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "PROPERTY_ID") == propertyID);
                    if (row != null)
                    {
                        string ServicesName = DBRepository.GetStringValue(row, "PROPERTY_REFORMANAME");

                        // Cells 1 to 5 of the matched row are install type, account type, unit,
                        // commissioning date and calibration date. When the install type resolves
                        // to "Не заполнено", only cell 1 is filled and the other four are skipped.
                        bool filledFields = true;
                        //1
                        {
                            var MKD_ACCOUNTINSTALLTYPE_ID = DBRepository.GetValue<long>(metering, "MKDACCOUNTINSTALLTYPE_ID");
                            var ResultIRow = repository.GetAllMKDAccountInstallType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDACCOUNTINSTALLTYPE_ID") == MKD_ACCOUNTINSTALLTYPE_ID);
                            string AccountInstall = "Не заполнено";
                            if (ResultIRow != null)
                                AccountInstall = DBRepository.GetStringValue(ResultIRow, "MKDACCOUNTINSTALLTYPE_NAME");
                            if (AccountInstall == "Не заполнено") filledFields = false;
                            // Dropdown cells take three steps: click the cell (ItemNum is the
                            // column), click the focused editor (x-field-form-focus), then click
                            // the option text.
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 1
                            });
                            prepareItems.Add(new ItemStep() { ItemClass = "x-field-form-focus", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                            prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = AccountInstall, ItemAction = ItemActions.Click });
                        }
                        if (filledFields)
                        {
                            //2
                            var accountTypeID = DBRepository.GetValue<long>(metering, "MKDACCOUNTTYPE_ID");
                            var ResultITRow = repository.GetAllMKDAccountType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDACCOUNTTYPE_ID") == accountTypeID);
                            // Account type and unit start empty and switch to "Не заполнено" when
                            // the lookup fails or returns an empty name, so an option is always
                            // clicked for them.
                            string account_type = string.Empty;
                            if (ResultITRow != null)
                                account_type = DBRepository.GetStringValue(ResultITRow, "MKDACCOUNTTYPE_NAME");
                            if (string.IsNullOrEmpty(account_type)) account_type = "Не заполнено";
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 2
                            });
                            prepareItems.Add(new ItemStep() { ItemClass = "x-field-form-focus", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                            prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = account_type, ItemAction = ItemActions.Click });
                            //4
                            {
                                var unitID = DBRepository.GetValue<long>(metering, "UNIT_ID");
                                var ResultIURow = repository.GetAllUnit().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "UNIT_ID") == unitID);
                                string unit_name = string.Empty;
                                if (ResultIURow != null)
                                    unit_name = DBRepository.GetStringValue(ResultIURow, "UNIT_NAME");
                                if (string.IsNullOrEmpty(unit_name)) unit_name = "Не заполнено";
                                prepareItems.Add(new ItemStep()
                                {
                                    ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                                    ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 3
                                });
                                prepareItems.Add(new ItemStep() { ItemClass = "x-field-form-focus", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                                // Only this option step sets EqualsTextByContains to false. The
                                // other option steps leave it at its default.
                                prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = unit_name, EqualsTextByContains = false, ItemAction = ItemActions.Click });
                            }

                            string MKD_SERVICEINPUTS_DATEON = "";
                            // Meter dates use the fixed pattern "dd.MM.yy" (two-digit day, month
                            // and year separated by dots), not the DateFormat pattern that other
                            // sections use.
                            if (metering != null)
                                MKD_SERVICEINPUTS_DATEON = DBRepository.GetStringValue(metering, "MKDSERVICEINPUTS_DATEON", "dd.MM.yy");
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 4
                            });
                            prepareItems.Add(new ItemStep() { ItemName = "commissioningDate", ItemValue = MKD_SERVICEINPUTS_DATEON, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });


                            string MKD_SERVICEINPUTS_DATECHECK = "";
                            if (metering != null)
                                MKD_SERVICEINPUTS_DATECHECK = DBRepository.GetStringValue(metering, "MKDSERVICEINPUTS_DATECHECK", "dd.MM.yy");
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                                ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 5
                            });
                            prepareItems.Add(new ItemStep() { ItemName = "calibrationDate", ItemValue = MKD_SERVICEINPUTS_DATECHECK, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                            // A short timer closes each meter row's steps before the next service
                            // input is processed.
                            prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                        }
                    }
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Управление
            // Management. Contract fields are filled unless ExportOnlyFiles is set, then files are
            // optionally deleted and uploaded, and finally the tab is saved and closed.
            if (settings.ExportManage)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Управление", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                // Пропускаем основную информацию при выгрузке только файлов
                if (settings.ExportOnlyFiles == false)
                {
                    // All contract dates use DateFormat. When manageContract is null, every field
                    // is written as an empty string rather than skipped.
                    string dateStart = string.Empty;
                    if (manageContract != null)
                        dateStart = DBRepository.GetStringValue(manageContract, "MKDMANAGEFIRM_DATEMANAGESTART", DateFormat);
                    prepareItems.Add(new ItemStep() { ItemName = "contract[dateStart]", ItemParemetr = "value", ItemValue = dateStart });

                    // основание управления
                    string managReason = string.Empty;
                    if (manageContract != null)
                        managReason = DBRepository.GetStringValue(manageContract, "MKDMANAGEFIRM_MANAGEBASETYPE");
                    prepareItems.Add(new ItemStep() { ItemName = "contract[managementReason]", ItemParemetr = "value", ItemValue = managReason });

                    string name = string.Empty;
                    if (manageContract != null)
                        name = DBRepository.GetStringValue(manageContract, "MKDMANAGEFIRM_NAMEDOC");
                    prepareItems.Add(new ItemStep() { ItemName = "contract[confirmMethodDocumentName]", ItemParemetr = "value", ItemValue = name });

                    string data = string.Empty;
                    if (manageContract != null)
                        data = DBRepository.GetStringValue(manageContract, "MKDMANAGEFIRM_DATEDOC", DateFormat);
                    prepareItems.Add(new ItemStep() { ItemName = "contract[confirmMethodDocumentDate]", ItemParemetr = "value", ItemValue = data });

                    string num = string.Empty;
                    if (manageContract != null)
                        num = DBRepository.GetStringValue(manageContract, "MKDMANAGEFIRM_NUMDOC");
                    prepareItems.Add(new ItemStep() { ItemName = "contract[confirmMethodDocumentNumber]", ItemParemetr = "value", ItemValue = num });
                    string ds = string.Empty;
                    if (manageContract != null)
                        ds = DBRepository.GetStringValue(manageContract, "MKDMANAGEFIRM_DATEZAKLDOC", DateFormat);
                    prepareItems.Add(new ItemStep() { ItemName = "contract[managementContractDate]", ItemParemetr = "value", ItemValue = ds });
                }
                // File deletion runs three rounds on the table with ItemNum 3 and targets the
                // fileuploader-file-delete class. Unlike the grid deletions, no timer separates
                // the delete click from "Да".
                if(settings.DeleteFilesFromSait == true)
                {
                    int removeFileIndex = 3;
                    for (int i = 0; i < 3; i++)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = removeFileIndex },
                            ItemText = "Удалить", ItemClass = "fileuploader-file-delete", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                        prepareItems.Add(new ItemStep()
                        {
                            ItemText = "Да", ItemClass = "x-btn-button"
                            , ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                    }
                }
                // Files are added twice, from two folders built by filePathHelper: the house-level
                // folder (null row) and the folder built from homeRow. Both use the button label
                // "Добавить файл" and index 0 with AddFileSteps.
                if (settings.ExportFiles)
                {
                    
                    //полный путь к папке с файлами дом
                    var mkdManageDoc = filePathHelper.GetMKDManageDocCopyPath(null);
                    AddFileSteps(settings, mkdManageDoc, prepareItems, "Добавить файл", 0);
                    //полный путь к папке с файлами квартиры
                    var mkdQuartManageDoc = filePathHelper.GetMKDManageDocCopyPath(homeRow);
                    AddFileSteps(settings, mkdQuartManageDoc, prepareItems, "Добавить файл", 0);
                }
                
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));

                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Выполняемые работы
            // Completed works. Up to 15 existing services are deleted, then one service is added
            // for each completed-work row that has a planned cost.
            if (settings.ExportCompleteWork)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Выполняемые работы (услуги)", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 5000 });

                var workRemoveCount = 3;
                int index = 0, WorkCount = 15;
                // Each deletion round clicks "Удалить" in table 3, chooses the reason text, clicks
                // "Сохранить", waits and clicks "OK". The wait is 100 except after the last round
                // (i = 14), where it is 1500.
                for (int i = 0, count = WorkCount; i < count; i++)
                {
                    // Удаление
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount },
                        ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                    });
                    prepareItems.Add(new ItemStep() { ItemTimer = 100 });
                    prepareItems.Add(new ItemStep()
                    {
                        ItemText = "Услуга была включена в список предоставляемых услуг по ошибке", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                    });
                    prepareItems.Add(new ItemStep()
                    { ItemText = "Сохранить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    prepareItems.Add(new ItemStep() { ItemTimer = i == count - 1 ? 1500 : 100 });
                    prepareItems.Add(new ItemStep()
                    { ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });

                }
                foreach (var workRow in repository.GetMKDCompleteWork(MKD_ID))
                {
                    // Заполнение
                    string planWithCost = "";
                    // The planned cost is formatted with "F3". Under the dot separator set at the
                    // start, 250 gives "250.000". A null result becomes "" through ??, and after
                    // Trim an empty value skips the row without adding any steps.
                    planWithCost = DBRepository.GetStringValue(workRow, "MKDCOMPLETEWORK_PLANWORKCOST", "F3") ?? "";
                    planWithCost = planWithCost.Trim();
                    // Услуги без заполненой граф принадлежащей странице 9.1 не выгружаем
                    if (string.IsNullOrEmpty(planWithCost)) continue;

                    // For each kept row: "Добавить", a timer of 1500, then open houseService[name]
                    // and pick the work-type label. The label is "Не заполнено" when the type is
                    // unknown or its name is empty.
                    prepareItems.Add(new ItemStep()
                    { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                    prepareItems.Add(new ItemStep() { ItemTimer = 1500 });

                    //0.0
                    var mkdCompleteWorkTypeID = DBRepository.GetValue<long>(workRow, "MKDCOMPLETEWORKTYPE_ID");
                    var ResultWTRow = repository.GetAllMKDCompleteWorkType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDCOMPLETEWORKTYPE_ID") == mkdCompleteWorkTypeID);
                    string workType = string.Empty;
                    if (ResultWTRow != null)
                        workType = DBRepository.GetStringValue(ResultWTRow, "MKDCOMPLETEWORKTYPE_NAME");
                    if (string.IsNullOrEmpty(workType)) workType = "Не заполнено";
                    prepareItems.Add(new ItemStep() { ItemTimer = 1000 });

                    prepareItems.Add(new ItemStep()
                    { ItemName = "houseService[name]", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                    prepareItems.Add(new ItemStep()
                    { ItemClass = "x-boundlist-item", ItemText = workType, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });

                    // Work type 14 also fills the free-text field houseService[nameOther] from
                    // MKDCOMPLETEWORK_WORKNAME.
                    if (mkdCompleteWorkTypeID == 14)
                    {
                        string MKD_WORKNAME = "";
                        if (workRow != null)
                            MKD_WORKNAME = DBRepository.GetStringValue(workRow, "MKDCOMPLETEWORK_WORKNAME");
                        prepareItems.Add(new ItemStep()
                        {
                            ItemName = "houseService[nameOther]",
                            ItemValue = MKD_WORKNAME,
                            ItemParemetr = "value",
                            AllowOneStapBreak = true,
                            ItemNum = 0,
                        });
                    }
                    // The planned cost goes into cell 1 of the table after the deletion table
                    // (workRemoveCount + 1, which is ItemNum 4). Enter is then sent to commit the
                    // cell editor.
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount + 1 },
                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 1
                    });
                    prepareItems.Add(new ItemStep() { ItemName = "planCostPerUnit", ItemValue = planWithCost?.ToString()??"", ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                    prepareItems.Add(new ItemStep() { ItemName = "planCostPerUnit", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });

                    // Each new service form is saved with GetSaveHouseFormSteps(0, false), or
                    // closed with x-tool-close when saving is off, before the next work row is
                    // processed.
                    if (settings.Save)
                        prepareItems.AddRange(GetSaveHouseFormSteps(0, false));
                    else
                        prepareItems.Add(new ItemStep() { ItemClass = "x-tool-close", ItemAction = ItemActions.Click });
                    index++;
                }
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Коммунальные услуги
            // Utilities. Each public service except SERVICE_ID 9 and 10 gets its own edit form,
            // which is filled, optionally extended with tariffs and legal acts, and then saved or
            // closed.
            if (settings.ExportUtilities)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Коммунальные услуги", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 1000 });
                foreach (var service in repository.GetMKDPubService(MKD_ID))
                {
                    var serviceID = DBRepository.GetValue<long>(service, "SERVICE_ID");

                    // Услуги ВДГО и ВДПО пропускаем
                    if (serviceID != 9 && serviceID != 10)
                    {
                        // MKDPUBSERVICE_ID, not SERVICE_ID, keys the tariff and legal-act queries
                        // below.
                        var MKDPUBSERVICE_ID = DBRepository.GetValue<long>(service, "MKDPUBSERVICE_ID");
                        // The service's SERVICE_REFORMANAME locates its grid row, whose
                        // "Редактировать" action opens the form. A service with no reference row
                        // produces no steps at all.
                        var serviceSubRow = repository.GetAllService().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "SERVICE_ID") == serviceID);
                        if (serviceSubRow != null)
                        {
                            string ServicesName = DBRepository.GetStringValue(serviceSubRow, "SERVICE_REFORMANAME");

                            bool fillingTarifs = true;

                            //1
                            prepareItems.Add(new ItemStep()
                            {
                                ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                                ItemClass = "x-action-text", ItemText = "Редактировать", ItemAction = ItemActions.Click, ItemNum = 0
                            });
                            prepareItems.Add(new ItemStep() { ItemTimer = 4000 });
                            // Submission status mapping: empty becomes "Не заполнено", "0" or "Не
                            // предоставляется" becomes "Не предоставляется", and "1" becomes
                            // "Предоставляется". Any other text is clicked as it stands. Tariffs
                            // are filled only in the last two cases; for example, "0" turns
                            // fillingTarifs off, while "1" keeps it on.
                            string ResultI1 = string.Empty;
                            if (service != null)
                                ResultI1 = DBRepository.GetStringValue(service, "MKDPUBSERVICE_SUBMITTING");
                            if (string.IsNullOrEmpty(ResultI1))
                            {
                                ResultI1 = "Не заполнено";
                                fillingTarifs = false;
                            }
                            if (ResultI1 == "Не предоставляется" || ResultI1 == "0")
                            {
                                ResultI1 = "Не предоставляется";
                                fillingTarifs = false;
                            }
                            if (ResultI1 == "1")
                                ResultI1 = "Предоставляется";

                            //Коммунальные услуги

                            prepareItems.Add(new ItemStep() { ItemTimer = 1000 });
                            prepareItems.Add(new ItemStep()
                            { ItemName = "communalService[fillingFact]", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                            prepareItems.Add(new ItemStep() { ItemTimer = 100 });
                            prepareItems.Add(new ItemStep()
                            { ItemText = ResultI1, ItemClass = "x-boundlist-item", ItemAction = ItemActions.Click, AllowOneStapBreak = true });

                            // Every step from here through the legal-act grid is emitted only when
                            // the service is treated as provided.
                            if (fillingTarifs)
                            {
                                prepareItems.Add(new ItemStep() { ItemTimer = 300 });
                                //2
                                var MANIGT_ID = DBRepository.GetValue<long>(service, "MANAGEBASETYPE_ID");
                                var ManigTRow = repository.GetAllManageBaseType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MANAGEBASETYPE_ID") == MANIGT_ID);
                                string ResultI2 = string.Empty;
                                if (ManigTRow != null)
                                    ResultI2 = DBRepository.GetStringValue(ManigTRow, "MANAGEBASETYPE_NAME");

                                if (string.IsNullOrEmpty(ResultI2)) ResultI2 = "Не заполнено";
                                prepareItems.Add(new ItemStep()
                                { ItemName = "communalService[serviceMethod]", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                                prepareItems.Add(new ItemStep()
                                { ItemText = ResultI2, ItemClass = "x-boundlist-item", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });


                                string tariffDescriptions = "";
                                if (service != null)
                                    tariffDescriptions = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DIFFERENCETARIFS");
                                prepareItems.Add(new ItemStep()
                                {
                                    ItemName = "communalService[tariffDescription]"
                                    , ItemValue = tariffDescriptions, ItemParemetr = "value"
                                    , AllowOneStapBreak = true, ItemNum = 0
                                });

                                // MKDPUBSERVICE_OVERUO is passed to the checkbox step as Chacked;
                                // the value -1 remains only when service is null. Provider INN,
                                // title, extra info and contract details are typed only when the
                                // value is not 1.
                                var ResultI3_tmp = -1;
                                if (service != null)
                                    ResultI3_tmp = DBRepository.GetValue<int>(service, "MKDPUBSERVICE_OVERUO");
                                prepareItems.Add(new ItemStep()
                                { ParentItem = new ItemStep { ItemClass = "x-fieldset-with-title", ItemText = "Лицо, осуществляющее поставку коммунального ресурса" }, ItemClass = "x-form-checkbox", ItemAction = ItemActions.Click, AllowOneStapBreak = true, Chacked = ResultI3_tmp });

                                if (ResultI3_tmp != 1)
                                {
                                    string ResultI3 = "";
                                    if (service != null)
                                        ResultI3 = DBRepository.GetStringValue(service, "MKDPUBSERVICE_UOINN");
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ItemName = "communalService[inn]"
                                        , ItemValue = ResultI3, ItemParemetr = "value"
                                        , AllowOneStapBreak = true, ItemNum = 0
                                    });
                                    prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                                    string ResultI4 = "";
                                    if (service != null)
                                        ResultI4 = DBRepository.GetStringValue(service, "MKDPUBSERVICE_UONAME");
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ItemName = "communalService[title]"
                                        , ItemValue = ResultI4, ItemParemetr = "value"
                                        , AllowOneStapBreak = true, ItemNum = 0
                                    });
                                    string ResultI5 = "";
                                    if (service != null)
                                        ResultI5 = DBRepository.GetStringValue(service, "MKDPUBSERVICE_UOADDITINFO");
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ItemName = "communalService[providerAddInfo]"
                                        , ItemValue = ResultI5, ItemParemetr = "value"
                                        , AllowOneStapBreak = true, ItemNum = 0
                                    });
                                    string ResultI6 = "";
                                    if (service != null)
                                        ResultI6 = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DOCUMENTDATE", DateFormat);
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ItemName = "communalService[supplyContractDate]"
                                        , ItemValue = ResultI6, ItemParemetr = "value"
                                        , AllowOneStapBreak = true, ItemNum = 0
                                    });
                                    string ResultI7 = "";
                                    if (service != null)
                                        ResultI7 = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DOCUMENTNUMBER");
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ItemName = "communalService[supplyContractNumber]"
                                        , ItemValue = ResultI7, ItemParemetr = "value"
                                        , AllowOneStapBreak = true, ItemNum = 0
                                    });
                                }

                                // The tariff grid is the table with ItemNum 4 and has four cells
                                // per row. The two fieldset bodies are removed only after the
                                // provider fields above have been typed.
                                int tarifTableCount = 4, tarifCountTableCount = 4;
                                //УДАЛЕНИЕ
                                prepareItems.Add(new ItemStep()
                                {
                                    ParentItem = new ItemStep() { ItemClass = "x-fieldset", ItemText = "Лицо, осуществляющее поставку коммунального ресурса" }
                                    , ItemClass = "x-fieldset-body", ItemAction = ItemActions.Remove
                                });
                                prepareItems.Add(new ItemStep()
                                {
                                    ParentItem = new ItemStep() { ItemClass = "x-fieldset", ItemText = "Реквизиты договора на поставку коммунального ресурса" }
                                    , ItemClass = "x-fieldset-body", ItemAction = ItemActions.Remove
                                });
                                // Three delete rounds with a timer of 400 clear the old tariff
                                // rows before any new row is added.
                                for (int i = 0; i < 3; i++)
                                {
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = tarifTableCount },
                                        ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                                    });
                                    prepareItems.Add(new ItemStep() { ItemTimer = 400 });
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ItemText = "Да", ItemClass = "x-btn-button"
                                        , ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                                    });
                                }
                                // Per tariff row: the start date goes into cell rows * 4, the unit
                                // into rows * 4 + 1 and the cost into rows * 4 + 2, each followed
                                // by Enter. For the third tariff (tarifTableRows 2), the cells are
                                // 8, 9 and 10.
                                int tarifTableRows = 0;
                                var services_tarif = repository.GetMKDServiceTarif(MKDPUBSERVICE_ID);
                                foreach (var item in services_tarif)
                                {
                                    // "Добавить" is scoped to the x-panel titled "История
                                    // стоимости услуги", so other add buttons on the same form are
                                    // not matched.
                                    prepareItems.Add(new ItemStep() { ParentItem= new ItemStep() { ItemClass = "x-panel", ItemText = "История стоимости услуги" }, ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                                    prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                                    var dateStart = "";
                                    dateStart = DBRepository.GetStringValue(item, "MKDSERVICETARIF_BEGINDATE", DateFormat);
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = tarifTableCount },
                                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = tarifTableRows * tarifCountTableCount
                                    });
                                    prepareItems.Add(new ItemStep() { ItemName = "tariffStartedDate", ItemValue = dateStart, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                    prepareItems.Add(new ItemStep() { ItemName = "tariffStartedDate", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                                    prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                                    {
                                        // The tariff unit comes from the tariff row's UNIT_ID. An
                                        // unknown id or an empty name gives "Не заполнено".
                                        var UnitID = DBRepository.GetValue<long>(item, "UNIT_ID");
                                        var ResultIURow = repository.GetAllUnit().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "UNIT_ID") == UnitID);
                                        string ResultITU = "";
                                        if (ResultIURow != null)
                                            ResultITU = DBRepository.GetStringValue(ResultIURow, "UNIT_NAME");
                                        if (string.IsNullOrEmpty(ResultITU)) ResultITU = "Не заполнено";
                                        prepareItems.Add(new ItemStep()
                                        {
                                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = tarifTableCount },
                                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = tarifTableRows * tarifCountTableCount + 1
                                        });
                                        prepareItems.Add(new ItemStep() { ItemName = "unitOfMeasurement", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                                        prepareItems.Add(new ItemStep()
                                        {
                                            ItemText = ResultITU, ItemClass = "x-boundlist-item"
                                            , ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                                        });
                                        prepareItems.Add(new ItemStep() { ItemName = "unitOfMeasurement", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                                        prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                                    }

                                    string tarif = "";
                                    tarif = DBRepository.GetStringValue(item, "MKDSERVICETARIF_TARIFCOST");
                                    prepareItems.Add(new ItemStep()
                                    {
                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = tarifTableCount },
                                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = tarifTableRows * tarifCountTableCount + 2
                                    });
                                    prepareItems.Add(new ItemStep() { ItemName = "tariff", ItemValue = tarif, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                    prepareItems.Add(new ItemStep() { ItemName = "tariff", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                                    tarifTableRows++;
                                }
                                // Нормативно-правовые акты
                                {
                                    // The legal-act tab opens inside the same service form. The
                                    // nested blocks below only scope their variables and run
                                    // strictly in order.
                                    prepareItems.Add(new ItemStep() { ItemClass = "x-tab-inner", ItemText = "НПА и нормативы", ItemAction = ItemActions.Click });
                                    //Нормативный правововй акт, устанавливающий тариф
                                    {
                                        string legalActOfTariffNumber = "";
                                        if (service != null)
                                            legalActOfTariffNumber = DBRepository.GetStringValue(service, "MKDPUBSERVICE_NPANUMBER");
                                        prepareItems.Add(new ItemStep() { ItemName = "communalService[legalActOfTariffNumber]", ItemValue = legalActOfTariffNumber, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                        {
                                            string legalActOfTariffDate = "";
                                            if (service != null)
                                                legalActOfTariffDate = DBRepository.GetStringValue(service, "MKDPUBSERVICE_NPADATE", DateFormat);
                                            prepareItems.Add(new ItemStep() { ItemName = "communalService[legalActOfTariffDate]", ItemValue = legalActOfTariffDate, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                            {
                                                string legalActOfTariffOrgName = "";
                                                if (service != null)
                                                    legalActOfTariffOrgName = DBRepository.GetStringValue(service, "MKDPUBSERVICE_NPAORGANNAME");
                                                prepareItems.Add(new ItemStep() { ItemName = "communalService[legalActOfTariffOrgName]", ItemValue = legalActOfTariffOrgName, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                                //Норматив потребления коммунальной услуги
                                                {
                                                    string consumptionNorm = "";
                                                    if (service != null)
                                                        consumptionNorm = DBRepository.GetStringValue(service, "MKDPUBSERVICE_LIFENORM");
                                                    prepareItems.Add(new ItemStep() { ItemName = "communalService[consumptionNorm]", ItemValue = consumptionNorm, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                                    {
                                                        // Norm units come from UNIT_ID_LIFENORM here and
                                                        // from UNIT_ID_GENERALNORM further down. Both are
                                                        // matched against UNIT_ID in the unit list, and an
                                                        // unknown id gives "Не заполнено".
                                                        var UnitID = DBRepository.GetValue<long>(service, "UNIT_ID_LIFENORM");
                                                        var ResultIURow = repository.GetAllUnit().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "UNIT_ID") == UnitID);
                                                        string ResultITU = "";
                                                        if (ResultIURow != null)
                                                            ResultITU = DBRepository.GetStringValue(ResultIURow, "UNIT_NAME");
                                                        if (string.IsNullOrEmpty(ResultITU)) ResultITU = "Не заполнено";
                                                        prepareItems.Add(new ItemStep()
                                                        {
                                                            ItemName = "communalService[consumptionNormUnitOfMeasurement]"
                                                            , ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                                                        });
                                                        prepareItems.Add(new ItemStep()
                                                        {
                                                            ItemText = ResultITU, ItemClass = "x-boundlist-item"
                                                            , ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                                                        });
                                                    }
                                                    {
                                                        string consumptionNormAddInfo = "";
                                                        if (service != null)
                                                            consumptionNormAddInfo = DBRepository.GetStringValue(service, "MKDPUBSERVICE_LIFEADDIT");
                                                        prepareItems.Add(new ItemStep()
                                                        {
                                                            ItemName = "communalService[consumptionNormAddInfo]"
                                                            , ItemValue = consumptionNormAddInfo, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0
                                                        });
                                                        //Норматив потребления коммунальной услуги на общедомовые нужды
                                                        {
                                                            string consumptionNormOnCommonNeeds = "";
                                                            if (service != null)
                                                                consumptionNormOnCommonNeeds = DBRepository.GetStringValue(service, "MKDPUBSERVICE_GENERALNORM");
                                                            prepareItems.Add(new ItemStep()
                                                            {
                                                                ItemName = "communalService[consumptionNormOnCommonNeeds]"
                                                                , ItemValue = consumptionNormOnCommonNeeds, ItemParemetr = "value"
                                                                , AllowOneStapBreak = true, ItemNum = 0
                                                            });
                                                            {
                                                                var UnitID = DBRepository.GetValue<long>(service, "UNIT_ID_GENERALNORM");
                                                                var ResultIURow = repository.GetAllUnit().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "UNIT_ID") == UnitID);
                                                                string ResultITU = "";
                                                                if (ResultIURow != null)
                                                                    ResultITU = DBRepository.GetStringValue(ResultIURow, "UNIT_NAME");
                                                                if (string.IsNullOrEmpty(ResultITU)) ResultITU = "Не заполнено";
                                                                prepareItems.Add(new ItemStep()
                                                                {
                                                                    ItemName = "communalService[consumptionNormOnCommonNeedsUnitOfMeasurement]"
                                                                    , ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                                                                });
                                                                prepareItems.Add(new ItemStep()
                                                                {
                                                                    ItemText = ResultITU, ItemClass = "x-boundlist-item"
                                                                    , ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                                                                });
                                                            }
                                                            {
                                                                string consumptionNormOnCommonNeedsAddInfo = "";
                                                                if (service != null)
                                                                    consumptionNormOnCommonNeedsAddInfo = DBRepository.GetStringValue(service, "MKDPUBSERVICE_GENERALADDIT");
                                                                prepareItems.Add(new ItemStep()
                                                                {
                                                                    ItemName = "communalService[consumptionNormOnCommonNeedsAddInfo]"
                                                                    , ItemValue = consumptionNormOnCommonNeedsAddInfo, ItemParemetr = "value"
                                                                    , AllowOneStapBreak = true, ItemNum = 0
                                                                });

                                                                // After all norm fields are typed, the three
                                                                // fieldset bodies are removed. The legal-act grid
                                                                // (table ItemNum 5, four cells per row) is then
                                                                // cleared with three delete rounds.
                                                                prepareItems.Add(new ItemStep()
                                                                { ParentItem = new ItemStep { ItemClass = "x-fieldset", ItemText = "Нормативный правовой акт, устанавливающий тариф" }, ItemClass = "x-fieldset-body", ItemAction = ItemActions.Remove });
                                                                prepareItems.Add(new ItemStep()
                                                                { ParentItem = new ItemStep { ItemClass = "x-fieldset", ItemText = "Норматив потребления коммунальной услуги в жилых помещениях" }, ItemClass = "x-fieldset-body", ItemAction = ItemActions.Remove });
                                                                prepareItems.Add(new ItemStep()
                                                                { ParentItem = new ItemStep { ItemClass = "x-fieldset", ItemText = "Норматив потребления коммунальной услуги на общедомовые нужды" }, ItemClass = "x-fieldset-body", ItemAction = ItemActions.Remove });

                                                                int npaTableCount = 5, npaTableUpdateCount = 4;

                                                                for (int i = 0; i < 3; i++)
                                                                {
                                                                    prepareItems.Add(new ItemStep()
                                                                    {
                                                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = npaTableCount },
                                                                        ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                                                                    });
                                                                    prepareItems.Add(new ItemStep() { ItemTimer = 400 });
                                                                    prepareItems.Add(new ItemStep()
                                                                    { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                                                                }

                                                                // Per legal act: date, number and organisation name
                                                                // go into cells rows * 4, + 1 and + 2, each
                                                                // confirmed with Enter. The second act
                                                                // (tarifRowCount 1) uses cells 4, 5 and 6.
                                                                int tarifRowCount = 0;
                                                                var serviceNPLList = repository.GetMKDServiceNPA(MKDPUBSERVICE_ID);
                                                                foreach (var TarifNPLRow in serviceNPLList)
                                                                {
                                                                    // "Добавить" here is scoped to the x-panel titled
                                                                    // "Нормативно-правовой акт", which separates it from
                                                                    // the tariff panel's button.
                                                                    prepareItems.Add(new ItemStep() { ParentItem = new ItemStep { ItemClass = "x-panel", ItemText = "Нормативно-правовой акт" }, ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                                                                    prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                                                                    string doc_date = "";
                                                                    doc_date = DBRepository.GetStringValue(TarifNPLRow, "MKDSERVICENPA_NORMDATE", DateFormat);
                                                                    prepareItems.Add(new ItemStep()
                                                                    {
                                                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = npaTableCount },
                                                                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = tarifRowCount * npaTableUpdateCount
                                                                    });
                                                                    prepareItems.Add(new ItemStep() { ItemName = "documentDate", ItemValue = doc_date, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                                                    prepareItems.Add(new ItemStep() { ItemName = "documentDate", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                                                                    string doc_num = "";
                                                                    doc_num = DBRepository.GetStringValue(TarifNPLRow, "MKDSERVICENPA_NORMNUMBER");
                                                                    prepareItems.Add(new ItemStep()
                                                                    {
                                                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = npaTableCount },
                                                                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = tarifRowCount * npaTableUpdateCount + 1
                                                                    });
                                                                    prepareItems.Add(new ItemStep() { ItemName = "documentNumber", ItemValue = doc_num, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                                                    prepareItems.Add(new ItemStep() { ItemName = "documentNumber", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                                                                    string doc_org = "";
                                                                    doc_org = DBRepository.GetStringValue(TarifNPLRow, "MKDSERVICENPA_NORMNAME");
                                                                    prepareItems.Add(new ItemStep()
                                                                    {
                                                                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = npaTableCount },
                                                                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = tarifRowCount * npaTableUpdateCount + 2
                                                                    });
                                                                    prepareItems.Add(new ItemStep() { ItemName = "documentOrgName", ItemValue = doc_org, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                                                                    prepareItems.Add(new ItemStep() { ItemName = "documentOrgName", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                                                                    tarifRowCount++;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Save or close runs for every processed service, including services
                            // whose tariffs were skipped.
                            if (settings.Save)
                                prepareItems.AddRange(GetSaveHouseFormSteps(0));
                            else
                                prepareItems.Add(new ItemStep() { ItemClass = "x-tool-close", ItemAction = ItemActions.Click });
                        }
                    }
                }
                // A single close step ends the utilities tab after all service forms are done.
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion

            #region Общее имущество
            // Common property. The grid is cleared, the tab is reopened, hasCommonProperties is
            // answered, and when the answer is "Да" one record is filled per room.
            if (settings.ExportCommonProperty)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Общее имущество", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });

                var commonPropCount = 3;
                var commonPropCount2 = 0;
                bool fillingCommonProperty = false;
                // Ten rounds of delete, "Да" and "OK" run on the table with ItemNum 3, with no
                // timer steps between them.
                for (int i = 0; i < 10; i++)
                {
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = commonPropCount },
                        ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                    });
                    prepareItems.Add(new ItemStep() { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    prepareItems.Add(new ItemStep() { ItemClass = "x-btn-button", ItemText = "OK", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                }

                // The tab is closed and opened again after the deletions, so the filling below
                // starts from a freshly opened tab.
                prepareItems.AddRange(GetCloseSubTabStep());
                prepareItems.Add(new ItemStep() { ItemText = "Общее имущество", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });

                // hasCommonProperties - "Имеются объекты общего имущества"
                {
                    // Same existence-type pattern as the lifts section: only a positive id whose
                    // reference name is exactly "Да" enables filling.
                    prepareItems.Add(new ItemStep() { ItemName = "hasCommonProperties", ItemAction = ItemActions.Click, ItemNum = 0 });
                    string EXISTENCETYPE_ID_COMMONPROPERTY_NAME = "Не заполнено";

                    var EXISTENCETYPE_ID_COMMONPROPERTY = DBRepository.GetValue<long>(mkd, "EXISTENCETYPE_ID_COMMONPROPERTY");
                    if (EXISTENCETYPE_ID_COMMONPROPERTY > 0)
                    {
                        var EXISTENCETYPE_ID_COMMONPROPERTY_Row = repository.GetAllExistenceType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "EXISTENCETYPE_ID") == EXISTENCETYPE_ID_COMMONPROPERTY);
                        if (EXISTENCETYPE_ID_COMMONPROPERTY_Row != null)
                        {
                            EXISTENCETYPE_ID_COMMONPROPERTY_NAME = DBRepository.GetStringValue(EXISTENCETYPE_ID_COMMONPROPERTY_Row, "EXISTENCETYPE_NAME");
                            fillingCommonProperty = EXISTENCETYPE_ID_COMMONPROPERTY_NAME == "Да";
                        }
                    }
                    
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = EXISTENCETYPE_ID_COMMONPROPERTY_NAME, ItemAction = ItemActions.Click, ItemNum = 0 });
                }
                prepareItems.Add(new ItemStep() { ItemTimer = 1000 });
                if (fillingCommonProperty)
                {
                    // For each room row: "Добавить", then name, function and area are typed into
                    // named fields, followed by the rent checkbox.
                    foreach (var row in repository.GetMKDRoom(MKD_ID))
                    {
                        //9.4 Общее имущество 
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemTimer = 1500 }); 
                        //0 Наименование общего имущества
                        {
                            string MKDROOM_GENERALPROPNAME = "";
                            MKDROOM_GENERALPROPNAME = DBRepository.GetStringValue(row, "MKDROOM_GENERALPROPNAME");
                            prepareItems.Add(new ItemStep() { ItemName = "name", ItemValue = MKDROOM_GENERALPROPNAME, ItemParemetr = "value", ItemNum = 0 });
                        }
                        //1 Функциональное назначение общего имущества
                        {
                            string MKDROOM_PROPPURPOSE = "";
                            MKDROOM_PROPPURPOSE = DBRepository.GetStringValue(row, "MKDROOM_PROPPURPOSE");
                            prepareItems.Add(new ItemStep() { ItemName = "propertyFunction", ItemValue = MKDROOM_PROPPURPOSE, ItemParemetr = "value", ItemNum = 0 });
                        }
                        //2 Площадь
                        {
                            string MKDROOM_PROPS = "";
                            MKDROOM_PROPS = DBRepository.GetStringValue(row, "MKDROOM_PROPS");
                            prepareItems.Add(new ItemStep() { ItemName = "area", ItemValue = MKDROOM_PROPS, ItemParemetr = "value", ItemNum = 0 });
                        }
                        //3 Чекбокс = Передается в аренду (наем)
                        {
                            int ResT = -1;
                            ResT = DBRepository.GetValue<int>(row, "MKDROOM_ARENDA");
                            // MKDROOM_ARENDA is passed as Chacked. Only the value 1 triggers the
                            // rent and protocol fields below.
                            prepareItems.Add(new ItemStep() { ItemClass = "x-form-checkbox", ItemAction = ItemActions.Click, AllowOneStapBreak = true, Chacked = ResT });
                            if (ResT == 1)
                            {
                                // The field container labelled "Наименование общего имущества:" is
                                // removed before the rent fields are typed.
                                prepareItems.Add(new ItemStep() { ItemClass = "x-form-fieldcontainer", ItemText = "Наименование общего имущества:", ItemAction = ItemActions.Remove });
                                //4 Договор аренды общего имущества собственников помещений многоквартирного дома
                                // 4.1 ИНН арендатора
                                string OWNER_ID = "";
                                OWNER_ID = DBRepository.GetStringValue(row, "MKDROOM_OWNERINN");
                                prepareItems.Add(new ItemStep() { ItemName = "inn", ItemValue = OWNER_ID, ItemParemetr = "value", ItemNum = 0 });
                                // 4.2 Наименование организации аренадатора
                                prepareItems.Add(new ItemStep() { ItemTimer = 2000 });
                                string OWNER_ID_INDN = "";
                                OWNER_ID_INDN = DBRepository.GetStringValue(row, "MKDROOM_OWNERNAME");
                                prepareItems.Add(new ItemStep() { ItemName = "title", ItemValue = OWNER_ID_INDN, ItemParemetr = "value", ItemNum = 0 });
                                // Дата договора
                                string DOCDATE = "";
                                // Rent, start and protocol dates use DateFormat. The monthly rent
                                // is typed as the raw string from MKDROOM_MONTHSUM.
                                DOCDATE = DBRepository.GetStringValue(row, "MKDROOM_DOCDATE", DateFormat);
                                prepareItems.Add(new ItemStep() { ItemName = "rentContractDate", ItemValue = DOCDATE, ItemParemetr = "value", ItemNum = 0 });
                                // Номер договора
                                string DOCNUMBER = "";
                                DOCNUMBER = DBRepository.GetStringValue(row, "MKDROOM_DOCNUMBER");
                                prepareItems.Add(new ItemStep() { ItemName = "rentContractNumber", ItemValue = DOCNUMBER, ItemParemetr = "value", ItemNum = 0 });
                                // Начало срока аренды
                                string DOCBEGINDATE = "";
                                DOCBEGINDATE = DBRepository.GetStringValue(row, "MKDROOM_DOCBEGINDATE", DateFormat);
                                prepareItems.Add(new ItemStep() { ItemName = "rentContractStartedDate", ItemValue = DOCBEGINDATE, ItemParemetr = "value", ItemNum = 0 });
                                // Плата за аренду за месяц 
                                string MONTHSUM = "";
                                MONTHSUM = DBRepository.GetStringValue(row, "MKDROOM_MONTHSUM");
                                prepareItems.Add(new ItemStep() { ItemName = "rentCostPerMonth", ItemValue = MONTHSUM, ItemParemetr = "value", ItemNum = 0 });

                                //ТОЛЬКО ДЛЯ ОБЩЕГО ИМУЩЕСТВА
                                // 5 Данные протокола общего собрания собственников помещений многоквартирного дома о принятии решения об использовании общего имущества 
                                // Дата протокола
                                string PROTOCOLDATE = "";
                                PROTOCOLDATE = DBRepository.GetStringValue(row, "MKDROOM_PROTOCOLDATE", DateFormat);
                                prepareItems.Add(new ItemStep() { ItemName = "commonMeetingProtocolDate", ItemValue = PROTOCOLDATE, ItemParemetr = "value", ItemNum = 0 });
                                // Номер протокола
                                string PROTOCOLNUMBER = "";
                                PROTOCOLNUMBER = DBRepository.GetStringValue(row, "MKDROOM_PROTOCOLNUMBER");
                                prepareItems.Add(new ItemStep() { ItemName = "commonMeetingProtocolNumber", ItemValue = PROTOCOLNUMBER, ItemParemetr = "value", ItemNum = 0 });
                            }
                            // Each room record is saved with GetSaveHouseFormSteps(1), a different
                            // argument from the tab-level save with 0 below. Without saving, the
                            // record is closed with x-tool-close.
                            if (settings.Save)
                                prepareItems.AddRange(GetSaveHouseFormSteps(1));
                            else
                                prepareItems.Add(new ItemStep() { ItemClass = "x-tool-close", ItemAction = ItemActions.Click });
                        }
                        commonPropCount2++;
                    }
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Капитальный ремонт
            // Capital repair. The section answers hasOverhaulId and, only for "Да", fills provider
            // and protocol fields from the first overhaul row.
            if (settings.ExportCapitalRepair)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Сведения о капитальном ремонте", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });

                var fillingOverHaul = false;
                //1
                {
                    prepareItems.Add(new ItemStep() { ItemName="hasOverhaulId", ItemAction = ItemActions.Click, ItemNum = 0 });
                    string GENERALREPAIR_ID = "Не заполнено";

                    // A zero or negative EXISTENCETYPE_ID_GENERALREPAIR skips the lookup, selects
                    // "Не заполнено" and leaves filling off.
                    var EXISTENCETYPE_ID_GENERALREPAIR = DBRepository.GetValue<long>(mkd, "EXISTENCETYPE_ID_GENERALREPAIR");
                    if (EXISTENCETYPE_ID_GENERALREPAIR > 0)
                    {
                        var resultCOut = repository.GetAllExistenceType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "EXISTENCETYPE_ID") == EXISTENCETYPE_ID_GENERALREPAIR);
                        if (resultCOut != null)
                        {
                            GENERALREPAIR_ID = DBRepository.GetStringValue(resultCOut, "EXISTENCETYPE_NAME");
                            fillingOverHaul = GENERALREPAIR_ID == "Да";
                        }

                    }
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = GENERALREPAIR_ID, ItemAction = ItemActions.Click, ItemNum = 0 });
                }
                prepareItems.Add(new ItemStep() { ItemTimer = 1000 });
                if (fillingOverHaul)
                {
                    // Only the first overhaul row is used. When there is none, no field steps
                    // follow the dropdown.
                    var rowD = repository.GetMKDOverHaul(MKD_ID).Cast<object>().FirstOrDefault();
                    if (rowD != null)
                    {
                        //2 
                        string providerInfoRefID = "";
                        //Встречались дома-многоквартирники с заполеннными сведениями о капитальном ремонте, но OWNERINN был NULL 
                        providerInfoRefID = DBRepository.GetStringValue(rowD, "MKDOVERHAUL_OWNERINN");
                        prepareItems.Add(new ItemStep() { ItemName = "provider[inn]", ItemValue = providerInfoRefID, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                        // 2.1 Наименование организации
                        string FirmName = "";
                        FirmName = DBRepository.GetStringValue(rowD, "MKDOVERHAUL_OWNERNAME");
                        prepareItems.Add(new ItemStep() { ItemName = "provider[title]", ItemValue = FirmName, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        // Дата
                        string DocDate = "";
                        // This date uses DateFormat, like the other dates.
                        DocDate = DBRepository.GetStringValue(rowD, "MKDOVERHAUL_DOCDATE", DateFormat);
                        prepareItems.Add(new ItemStep() { ItemName = "commonMeetingProtocolDate", ItemValue = DocDate, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        // Номер
                        string DocNum = "";
                        DocNum = DBRepository.GetStringValue(rowD, "MKDOVERHAUL_DOCNUM");
                        prepareItems.Add(new ItemStep() { ItemName = "commonMeetingProtocolNumber", ItemValue = DocNum, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                        // Ставка взноса
                        string vznos = "";
                        vznos = DBRepository.GetStringValue(rowD, "MKDOVERHAUL_VZNOS");
                        // The contribution rate is typed as the raw string from MKDOVERHAUL_VZNOS.
                        // Any decimal part follows the thread culture set at the start.
                        prepareItems.Add(new ItemStep() { ItemName = "paymentAmountFor1sm", ItemValue = vznos, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        
                        // Информация
                        string MKDOVERHAUL_ADDITINFO = "";
                        MKDOVERHAUL_ADDITINFO = DBRepository.GetStringValue(rowD, "MKDOVERHAUL_ADDITINFO");
                        prepareItems.Add(new ItemStep() { ItemName = "additionalInfo", ItemValue = MKDOVERHAUL_ADDITINFO, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                    }
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion

            #region Общие собрания собственников
            // General meetings. The section answers hasCommonMeeting, optionally clears the grid,
            // adds one record per meeting when the answer is "Да", and then saves with extra
            // confirmations.
            if (settings.ExportCommonMeeting)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Общие собрания собственников", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                // fillingMeeting1 is the table index (ItemNum 3) that the deletions below target.
                int fillingMeeting1 = 3;

                var fillingCommon = false;
                //1
                {
                    prepareItems.Add(new ItemStep() { ItemName = "hasCommonMeeting", ItemAction = ItemActions.Click, ItemNum = 0 });
                    string Meeting = "Не заполнено";
                    var EXISTENCETYPE_ID_MEETING = DBRepository.GetValue<long>(mkd, "EXISTENCETYPE_ID_MEETING");
                    if (EXISTENCETYPE_ID_MEETING > 0)
                    {
                        var resultCOut = repository.GetAllExistenceType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "EXISTENCETYPE_ID") == EXISTENCETYPE_ID_MEETING);
                        if (resultCOut != null)
                        {
                            //Встречались дома - многоквартиники c пустыми полями НАЗВАНИЕ, ДАТА
                            Meeting = DBRepository.GetStringValue(resultCOut, "EXISTENCETYPE_NAME");
                            fillingCommon = Meeting == "Да";
                        }
                    }
                    prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = Meeting, ItemAction = ItemActions.Click, ItemNum = 0 });
                }
                prepareItems.Add(new ItemStep() { ItemTimer = 1000 });
                int licTableCount2 = 0;

                // Удаление
                if (settings.DeleteFilesFromSait == true)
                {
                    // Grid deletions run only when DeleteFilesFromSait is set, as ten rounds with
                    // no timers.
                    for (int i = 0; i < 10; i++)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = fillingMeeting1 },
                            ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    }
                }
                if (fillingCommon)
                {
                    // Each meeting adds a record with the protocol date and number and, when
                    // ExportFiles is set, files from two protocol folders.
                    var resultMeeting = repository.GetMKDMeeting(MKD_ID).Cast<object>();
                    if(resultMeeting.Any())
                    {
                        foreach (var row in resultMeeting)
                        {
                            //6.1  Общее собрание собственников помещений в многоквартирном доме
                            prepareItems.Add(new ItemStep()
                            { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                            prepareItems.Add(new ItemStep() { ItemTimer = 1500 });
                            // Дата протокола
                            string InDocDate = "";
                            InDocDate = DBRepository.GetStringValue(row, "MKDMEETING_DATE", DateFormat);
                            prepareItems.Add(new ItemStep() { ItemName = "commonMeetingProtocolDate", ItemValue = InDocDate, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                            // Номер протокола
                            string InDocNum = "";
                            InDocNum = DBRepository.GetStringValue(row, "MKDMEETING_NUMBER");
                            prepareItems.Add(new ItemStep() { ItemName = "commonMeetingProtocolNumber", ItemValue = InDocNum, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                            // 6.2
                            // Протокол решений
                            if (settings.ExportFiles)
                            {
                                // MKDMEETING_ROWNUM selects this meeting's protocol folder in both
                                // the house-level path and the homeRow path. Files are added with
                                // the button label "Выбрать файл".
                                var rowNum = DBRepository.GetValue<int>(row, "MKDMEETING_ROWNUM");

                                //полный путь к папке с файлами дом
                                var mkdProtocolpath = filePathHelper.GetMKDProtocolPath(null, rowNum);
                                AddFileSteps(settings, mkdProtocolpath, prepareItems, "Выбрать файл", 0);
                                //полный путь к папке с файлами квартиры
                                var mkdQuartProtocolPath = filePathHelper.GetMKDProtocolPath(homeRow, rowNum);
                                AddFileSteps(settings, mkdQuartProtocolPath, prepareItems, "Выбрать файл", 0);
                            }
                            if (settings.Save)
                                prepareItems.AddRange(GetSaveHouseFormSteps(1));
                            else
                                prepareItems.Add(new ItemStep() { ItemClass = "x-tool-close", ItemAction = ItemActions.Click });
                            licTableCount2++;
                        }
                    }
                }
                if (settings.Save)
                {
                    // The tab-level save uses GetSaveHouseFormSteps(0, false, true). When the
                    // answer was not "Да", an extra "Да" confirmation and a 3000 timer come before
                    // the final "OK". When meetings were filled, only "OK" follows.
                    prepareItems.AddRange(GetSaveHouseFormSteps(0, false, true));
                    if (!fillingCommon)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1, ItemNum = 0
                        });
                        prepareItems.Add(new ItemStep()
                        {
                            ItemTimer = 3000
                        });
                    }
                    prepareItems.Add(new ItemStep()
                    {
                        ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1, ItemNum = 0
                    });
                }

                
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Сведения о выполняемых работах
            // Report main information: seventeen finance fields are typed from the first finance
            // row. Without a row, only the tab click, the timer, and the save and close steps are
            // emitted.
            if (settings.ExportReportMainInfo)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Общая информация", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                // The finance row is queried here and again in each later report section, each
                // time keeping only the first row.
                var monthProfitAndMoney = repository.GetMKDFinance(MKD_ID).Cast<object>().FirstOrDefault();
                if (monthProfitAndMoney != null)
                {
                    //1
                    string startavans = "";
                    startavans = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_STARTAVANS");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashBalanceBeginningPeriodConsumersOverpayment]",
                        ItemValue = startavans, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //2
                    string startostatok = "";
                    startostatok = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_STARTOSTATOK");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashBalanceBeginningPeriod]",
                        ItemValue = startostatok, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //3
                    string startdebt = "";
                    startdebt = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_STARTDEBTPOTR");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashBalanceBeginningPeriodConsumersArrears]",
                        ItemValue = startdebt, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //4
                    string nachl = "";
                    nachl = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_NACHALL");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[chargedForServices]",
                        ItemValue = nachl, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //5
                    string  nachhome = "";
                    nachhome = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_NACHHOME");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[chargedForMaintenanceOfHouse]",
                        ItemValue = nachhome, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //6
                    string nachtr = "";
                    nachtr = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_NACHTR");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[chargedForMaintenanceWork]",
                        ItemValue = nachtr, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //7
                    string nachmanage = "";
                    nachmanage = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_NACHMANAGE");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[chargedForManagementService]",
                        ItemValue = nachmanage, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //8
                    string polall = "";
                    polall = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_POLALL");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[receiveCash]",
                        ItemValue = polall, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //9
                    string polmoney = "";
                    polmoney = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_POLMONEY");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[receiveCashFromOwners]",
                        ItemValue = polmoney, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //10
                    string polvznos = "";
                    polvznos = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_POLVZNOS");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[receiveTargetPaymentFromOwners]",
                        ItemValue = polvznos, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //11
                    string polSubsid = "";
                    polSubsid = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_POLSUBSID");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[receiveSubsidies]",
                        ItemValue = polSubsid, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //12
                    string polProperty = "";
                    polProperty = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_POLPROPERTY");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[receiveFromUseOfCommonProperty]",
                        ItemValue = polProperty, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //13
                    string polother = "";
                    polother = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_POLOTHER");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[receiveFromOther]",
                        ItemValue = polother, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //14
                    string row14 = "";
                    row14 = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_ALLWITHOSTAT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashTotal]",
                        ItemValue = row14, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //15
                    string endavans = "";
                    endavans = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_ENDAVANS");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashBalanceEndingPeriodConsumersOverpayment]",
                        ItemValue = endavans, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //16
                    string endostatok = "";
                    // The ending balance comes from the MKDFINANCE_ENDPEREHOD column, while the
                    // starting balance above comes from MKDFINANCE_STARTOSTATOK.
                    endostatok = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_ENDPEREHOD");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashBalanceEndingPeriod]",
                        ItemValue = endostatok, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    //17
                    string enddebt = "";
                    enddebt = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_ENDDEBT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[cashBalanceEndingPeriodConsumersArrears]",
                        ItemValue = enddebt, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Выполняемые работы (удалено из формы)
            // Report completed works. The section clicks the "Выполняемые работы (услуги)" title
            // with ItemNum 1, then edits each completed-work row, found by its work-type label.
            if (settings.ExportReportCompleteWork)
            {
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                prepareItems.Add(new ItemStep() { ItemText = "Выполняемые работы (услуги)", ItemAction = ItemActions.Click, ItemNum = 1 });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                foreach (var rowWork in repository.GetMKDCompleteWork(MKD_ID).Cast<object>())
                {
                    // The work-type label found here does two jobs: it selects the grid row to
                    // edit and it is typed into the new report row.
                    var mkdCompleteWorkTypeID = DBRepository.GetValue<long>(rowWork, "MKDCOMPLETEWORKTYPE_ID");
                    var ResultWTRow = repository.GetAllMKDCompleteWorkType().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "MKDCOMPLETEWORKTYPE_ID") == mkdCompleteWorkTypeID);
                    string workType = string.Empty;
                    if (ResultWTRow != null)
                        workType = DBRepository.GetStringValue(ResultWTRow, "MKDCOMPLETEWORKTYPE_NAME");
                    if (string.IsNullOrEmpty(workType))
                        workType = "Не заполнено";

                    //Кнопка "Операции", метод "Редактировать"
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem= new ItemStep() { ItemClass= "x-grid-data-row", ItemText=workType},
                        ItemClass = "x-action-text", ItemText = "Редактировать", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                    });                  

                    // The fact cost is typed into the form that "Редактировать" opened on the row
                    // whose text matches the work-type label.
                    string FactWork_Price = "";
                    FactWork_Price = DBRepository.GetStringValue(rowWork, "MKDCOMPLETEWORK_FACTWORKCOST");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "D988HouseReportService[factCostPerUnit]", ItemValue = FactWork_Price, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    // Inside each edit form, the grid with ItemNum 4 is cleared by ten delete
                    // rounds, then one row is added. workReportTable = 5 gives the number of cells
                    // per row.
                    int workRemoveCount1 = 4, workReportTable = 5, workRemoveCount2 = 0;
                    for (int i = 0; i < 10; i++)
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount1 },
                            ItemText = "Удалить", ItemClass = "x-action-text", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1
                        });
                        prepareItems.Add(new ItemStep()
                        { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    }
                    var inspectionsReportWorkRow = rowWork;
                    prepareItems.Add(new ItemStep()
                    { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                    prepareItems.Add(new ItemStep() { ItemTimer = 200 });
                    // Cell offsets 0 to 3 from workRemoveCount2 * workReportTable hold name,
                    // periodicity, unit and cost. Each editor is committed with Enter.
                    prepareItems.Add(new ItemStep()
                    {
                        ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount1 },
                        ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = workRemoveCount2 * workReportTable
                    });
                    prepareItems.Add(new ItemStep() { ItemName = "name", ItemValue = workType, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                    prepareItems.Add(new ItemStep() { ItemName = "name", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });

                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount1 },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = workRemoveCount2 * workReportTable + 1
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "periodicity", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        // The periodicity option clicked is the work-type label, the same text
                        // typed into the name cell.
                        prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = workType, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemName = "periodicity", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                    }
                    {
                        var unitID = DBRepository.GetValue<long>(inspectionsReportWorkRow, "UNIT_ID");
                        var ResultIURow = repository.GetAllUnit().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "UNIT_ID") == unitID);
                        string unit_name = string.Empty;
                        if (ResultIURow != null)
                            unit_name = DBRepository.GetStringValue(ResultIURow, "UNIT_NAME");
                        if (string.IsNullOrEmpty(unit_name)) unit_name = "Не заполнено";
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount1 },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = workRemoveCount2 * workReportTable + 2
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "unitOfMeasurement", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemClass = "x-boundlist-item", ItemText = unit_name, ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemName = "unitOfMeasurement", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                    }
                    // The unit cost is typed as the raw string from MKDCOMPLETEWORK_UNITCOST into
                    // the costPerUnit editor.
                    string MKDCOMPLETEWORK_UNITCOST = DBRepository.GetStringValue(inspectionsReportWorkRow, "MKDCOMPLETEWORK_UNITCOST");
                    {
                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-table", ItemNum = workRemoveCount1 },
                            ItemClass = "x-grid-cell-inner", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = workRemoveCount2 * workReportTable + 3
                        });
                        prepareItems.Add(new ItemStep() { ItemName = "costPerUnit", ItemValue = MKDCOMPLETEWORK_UNITCOST, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        prepareItems.Add(new ItemStep() { ItemName = "costPerUnit", ItemAction = ItemActions.Enter, AllowOneStapBreak = true, ItemNum = 0 });
                    }
                    workRemoveCount2++;
                    // Each edit form is saved or closed before the next work row is processed.
                    if (settings.Save)
                        prepareItems.AddRange(GetSaveHouseFormSteps(0));
                    else
                        prepareItems.Add(new ItemStep() { ItemClass = "x-tool-close", ItemAction = ItemActions.Click });
                }
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Претензии по качеству работ
            // Quality claims: received, satisfied and denied counts and the recalculated sum come
            // from the first finance row.
            if (settings.ExportReportWorkQualityClaims)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Претензии по качеству работ", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                var qualityClaimRow = repository.GetMKDFinance(MKD_ID).Cast<object>().FirstOrDefault();
                if (qualityClaimRow != null)
                {
                    //1
                    string claimcount = "";
                    claimcount = DBRepository.GetStringValue(qualityClaimRow, "MKDFINANCE_CLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[qualityClaimsOfWorks][claimsReceivedCount]",
                        ItemValue = claimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //2
                    string compclaimcount = "";
                    compclaimcount = DBRepository.GetStringValue(qualityClaimRow, "MKDFINANCE_COMPCLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[qualityClaimsOfWorks][claimsSatisfiedCount]",
                        ItemValue = compclaimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //3
                    string compdisclaimcount = "";
                    compdisclaimcount = DBRepository.GetStringValue(qualityClaimRow, "MKDFINANCE_COMPDISCLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[qualityClaimsOfWorks][claimsDeniedCount]",
                        ItemValue = compdisclaimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //4
                    string recalcsum = "";
                    recalcsum = DBRepository.GetStringValue(qualityClaimRow, "MKDFINANCE_RECALCSUM");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[qualityClaimsOfWorks][producedAllocationAmount]",
                        ItemValue = recalcsum, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Операции
            // Utility volumes. For every public service, including SERVICE_ID 9 and 10, the
            // section opens its edit form by SERVICE_NAME rather than by SERVICE_REFORMANAME as in
            // the utilities tab, chooses the unit, and types eight amounts.
            if (settings.ExportReportUtilitesVolume)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Объемы по коммунальным услугам", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 500 });
                foreach (var service in repository.GetMKDPubService(MKD_ID))
                {
                    var serviceID = DBRepository.GetValue<long>(service, "SERVICE_ID");
                    var serviceSubRow = repository.GetAllService().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "SERVICE_ID") == serviceID);
                    if (serviceSubRow != null)
                    {
                        string ServicesName = DBRepository.GetStringValue(serviceSubRow, "SERVICE_NAME");

                        prepareItems.Add(new ItemStep()
                        {
                            ParentItem = new ItemStep() { ItemClass = "x-grid-data-row", ItemText = ServicesName },
                            ItemClass = "x-action-text", ItemText = "Редактировать", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0
                        });
                        {
                            // The unit comes from the service row's UNIT_ID. An unknown id or an
                            // empty name gives "Не заполнено".
                            var unitID = DBRepository.GetValue<long>(service, "UNIT_ID");
                            var ResultIURow = repository.GetAllUnit().Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "UNIT_ID") == unitID);
                            string unit_name = string.Empty;
                            if (ResultIURow != null)
                                unit_name = DBRepository.GetStringValue(ResultIURow, "UNIT_NAME");
                            if (string.IsNullOrEmpty(unit_name)) unit_name = "Не заполнено";
                            prepareItems.Add(new ItemStep() { ItemName = "unitOfMeasurement", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                            prepareItems.Add(new ItemStep() { ItemText = unit_name, ItemClass = "x-boundlist-item", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                        }
                        string totalVolume = "";
                        if (service != null)
                            totalVolume = DBRepository.GetStringValue(service, "MKDPUBSERVICE_GENERPOTR");
                        prepareItems.Add(new ItemStep() { ItemName = "totalVolume", ItemValue = totalVolume, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string accruedConsumer = "";
                        if (service != null)
                            accruedConsumer = DBRepository.GetStringValue(service, "MKDPUBSERVICE_CREDITPOTR");
                        prepareItems.Add(new ItemStep() { ItemName = "accruedConsumer", ItemValue = accruedConsumer, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string paidByConsumersAmount = "";
                        if (service != null)
                            paidByConsumersAmount = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DEBITPOTR");
                        prepareItems.Add(new ItemStep() { ItemName = "paidByConsumersAmount", ItemValue = paidByConsumersAmount, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string consumerArrears = "";
                        if (service != null)
                            consumerArrears = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DEBTPOTR");
                        prepareItems.Add(new ItemStep() { ItemName = "consumerArrears", ItemValue = consumerArrears, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string cashToProviderPayment = "";
                        if (service != null)
                            cashToProviderPayment = DBRepository.GetStringValue(service, "MKDPUBSERVICE_CREDITPROVID");
                        prepareItems.Add(new ItemStep() { ItemName = "cashToProviderPayment", ItemValue = cashToProviderPayment, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string paidToSuppliersAmount = "";
                        if (service != null)
                            paidToSuppliersAmount = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DEBITPROV");
                        prepareItems.Add(new ItemStep() { ItemName = "paidToSupplierAmount", ItemValue = paidToSuppliersAmount, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string arrearsToProviders = "";
                        if (service != null)
                            arrearsToProviders = DBRepository.GetStringValue(service, "MKDPUBSERVICE_DEBTPROV");
                        prepareItems.Add(new ItemStep() { ItemName = "arrearToSupplierAmount", ItemValue = arrearsToProviders, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });
                        string totalPenalties = "";
                        if (service != null)
                            totalPenalties = DBRepository.GetStringValue(service, "MKDPUBSERVICE_PENALTY");
                        prepareItems.Add(new ItemStep() { ItemName = "totalPenalties", ItemValue = totalPenalties, ItemParemetr = "value", AllowOneStapBreak = true, ItemNum = 0 });

                        // Each service form is saved or closed on its own, so one form is complete
                        // before the next is opened.
                        if (settings.Save)
                            prepareItems.AddRange(GetSaveHouseFormSteps(0));
                        else
                            prepareItems.Add(new ItemStep() { ItemClass = "x-tool-close", ItemAction = ItemActions.Click });
                    }
                }
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Операции по КУ
            // Report utilities. The title "Коммунальные услуги" is clicked with ItemNum 1, while
            // the earlier utilities section clicks the same text without setting ItemNum.
            if (settings.ExportReportUtilites)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Коммунальные услуги", ItemAction = ItemActions.Click, ItemNum = 1 });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                // Nine fields are filled from the K-prefixed finance columns: opening and closing
                // balances, claim counts and the recalculated sum.
                var monthProfitAndMoney = repository.GetMKDFinance(MKD_ID).Cast<object>().FirstOrDefault();
                if (monthProfitAndMoney != null)
                {
                    //1
                    string startavans = "";
                    startavans = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KSTARTAVANS");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][csBalanceBeginningPeriodConsumersOverpayment]",
                        ItemValue = startavans, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //2
                    string startostatok = "";
                    startostatok = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KSTARTOSTATOK");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][csBalanceBeginningPeriod]",
                        ItemValue = startostatok, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //3
                    string startdebt = "";
                    startdebt = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KSTARTDEBTPOTR");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][csBalanceBeginningPeriodConsumersArrears]",
                        ItemValue = startdebt, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    string endavans = "";
                    endavans = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KENDAVANS");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][csBalanceEndingPeriodConsumersOverpayment]",
                        ItemValue = endavans, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    string endostatok = "";
                    endostatok = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KENDPEREHOD");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][csBalanceEndingPeriod]",
                        ItemValue = endostatok, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                    string enddebt = "";
                    enddebt = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KENDDEBT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][csBalanceEndingPeriodConsumersArrears]",
                        ItemValue = enddebt, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    string claimcount = "";
                    claimcount = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KCLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][claimsReceivedCount]",
                        ItemValue = claimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    string compclaimcount = "";
                    compclaimcount = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KCOMPCLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][claimsSatisfiedCount]",
                        ItemValue = compclaimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    string compdisclaimcount = "";
                    compdisclaimcount = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KCOMPDISCLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][claimsDeniedCount]",
                        ItemValue = compdisclaimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    string recalcsum = "";
                    recalcsum = DBRepository.GetStringValue(monthProfitAndMoney, "MKDFINANCE_KRECALCSUM");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[communalService][producedAllocationAmount]",
                        ItemValue = recalcsum, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            #endregion
            #region Претензионно-исковая работа
            // Claim work: sent claims, sent lawsuits and the received amount come from the first
            // finance row.
            if (settings.ExportReportClaimWork)
            {
                prepareItems.Add(new ItemStep() { ItemText = "Претензионно-исковая работа", ItemAction = ItemActions.Click });
                prepareItems.Add(new ItemStep() { ItemTimer = 3000 });
                var directClaimRow = repository.GetMKDFinance(MKD_ID).Cast<object>().FirstOrDefault();
                if (directClaimRow != null)
                {

                    //1
                    string claimcount = "";
                    claimcount = DBRepository.GetStringValue(directClaimRow, "MKDFINANCE_DIRECTCLAIMCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[punishmentWork][sentClaimsCount]",
                        ItemValue = claimcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //2
                    string iskcount = "";
                    iskcount = DBRepository.GetStringValue(directClaimRow, "MKDFINANCE_DIRECTISKCOUNT");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[punishmentWork][sentIsksCount]",
                        ItemValue = iskcount, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });

                    //3
                    string finclaimsum = "";
                    finclaimsum = DBRepository.GetStringValue(directClaimRow, "MKDFINANCE_FINCLAIMSUM");
                    prepareItems.Add(new ItemStep()
                    {
                        ItemName = "houseReport[punishmentWork][receivedAmount]",
                        ItemValue = finclaimsum, ItemParemetr = "value"
                        , AllowOneStapBreak = true, ItemNum = 0
                    });
                }
                if (settings.Save)
                    prepareItems.AddRange(GetSaveHouseFormSteps(0));
                prepareItems.AddRange(GetCloseSubTabStep());
            }
            // A final timer step is appended after all sections and before the list is returned.
            prepareItems.Add(new ItemStep() { ItemTimer = 1000 });
            #endregion 
            // Puts back the culture saved at the start, so later code on this thread formats
            // numbers as it did before the call.
            System.Threading.Thread.CurrentThread.CurrentCulture = CurrentCulture;

            // Result order: the search-and-open prefix comes first, then every section step in the
            // order built above.
            steps.AddRange(prepareItems);
            return steps;
        }
        #endregion
    }
}
