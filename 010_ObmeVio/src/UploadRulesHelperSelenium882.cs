/*
 * Builds static lookup tables that map Russian section and file captions to index numbers. It
 * loads reference rows from the database repository into in-memory dictionaries keyed by each
 * row's ID. It also assembles ordered lists of ItemStep records for browser automation: logging
 * in, saving a house form, logging out and opening the organisations page. Each step-list method
 * returns a fresh list, so callers can append to it or merge several lists before running them in
 * order.
 */
using ExampleAppWebPars;
using static ExampleAppWebPars.WebIns;
using Microsoft.Office.Interop.Word;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Security.Policy;
using b = ObmeVio.DBModel.Repository.DBRepository;
using ObmeVio.DBModel.Repository;
using ObmeVio.DBModel;
namespace ObmeVio
{
    partial class UploadRulesHelperSelenium882
    {
        /// <summary>
        /// Format strings for two-decimal and three-decimal numbers and for day.month.year dates.
        /// </summary>
        const string FloatFormat = "0.00";
        const string FloatFormatL = "0.000";
        const string DateFormat = "dd.MM.yyyy";

        /// <summary>
        /// Each call returns a new dictionary from file-section caption to its position, 0 through
        /// 4, so callers may change the result without affecting later calls.
        /// </summary>
        public static Dictionary<string, int> GetMKFFilesInfo()
        {
            return new Dictionary<string, int>()
            {
                { "Выполняемые работы", 0 },
                { "Выполнение обязательств", 1 },
                { "Стоимость услуг", 2 },
                { "Средства ТСЖ или ЖСК", 3 },
                { "Условия оказания услуг ТСЖ или ЖСК", 4 }
            };
        }

        public static Dictionary<string, int> Get882AnketaFilesInfo()
        {
            return new Dictionary<string, int>()
            {
                { "Основные финансовые показатели", 0 }
                
            };
        }

        /// <summary>
        /// The outer key is a section caption and the inner dictionary maps file captions to an
        /// index. All six captions under "Финансовые показатели" share index 0, so within that
        /// section the index does not tell them apart.
        /// </summary>
        public static Dictionary<string, Dictionary<string, int>> GetAnketaFilesInfo()
        {
            return new Dictionary<string, Dictionary<string, int>>()
            {
                { "Общие сведения об организации", new Dictionary<string, int>()
                    {
                        { "Копии документов о применении мер административного воздействия", 0 },
                        { "Дополнительные файлы", 1 },
                    }
                },
                { "Финансовые показатели", new Dictionary<string, int>()
                    {
                        { "Годовая бухгалтерская отчетность", 0 },
                        { "Сметы доходов и расходов ТСЖ или ЖСК", 0 },
                        { "Отчет о выполнении сметы доходов и расходов", 0 },
                        { "Протоколы общих собраний членов товарищества или кооператива, заседаний правления и ревизионной комиссии", 0 },
                        { "Заключения ревизионной комиссии", 0 },
                        { "Аудиторские заключения", 0 },
                    }
                },
                { "Деятельность по управлению МКД", new Dictionary<string, int>()
                    {
                        { "Проект договора управления", 0 },
                        { "Стоимость услуг", 1 },
                        { "Тарифы", 2 },
                    }
                }
            };
        }

        /// <summary>
        /// Fills every lookup dictionary from one repository built from dbInfo. Dictionary.Add
        /// throws on a key that is already present, so calling this twice on the same instance
        /// fails at the first Add.
        /// </summary>
        public void LoadDictionaries(DBInfo dbInfo)
        {
            DBModel.Repository.DBRepository dbRepository = RepositoryFactory.CreateRepository(dbInfo);

            // The key and the stored VALUE differ: key 0 holds VALUE 2 ("нет"), and key 1 holds
            // VALUE 1 ("да").
            dictBoolValues.Add(0, new { VALUE = 2, VALUENAME = "нет" });
            dictBoolValues.Add(1, new { VALUE = 1, VALUENAME = "да" });

            FillDict(dictCoatingType, dbRepository.GetAllCoatingType(), "COATINGTYPE");
            FillDict(dictHomeType, dbRepository.GetAllHomeType(), "HOMETYPE");
            FillDict(dictWallType, dbRepository.GetAllTypeWalls(), "TYPEWALLS");

            FillDict(dictFirms, dbRepository.GetAllFirm(), "FIRM");

            FillDict(dictORGN, dbRepository.GetAllOGRN(), "OGRN");
            FillDict(dictState, dbRepository.GetAllMKDState(), "MKDSTATE");
            FillDict(dictTypeOverlap, dbRepository.GetAllTypeOverlap(), "TYPEOVERLAP");
            FillDict(dictTypeBaseMent, dbRepository.GetAllTypeBasement(), "TYPEBASEMENT");
            FillDict(dictHeatingType, dbRepository.GetAllMKDHeatingType(), "MKDHEATINGTYPE");
            FillDict(dictTypeAccountingDevice, dbRepository.GetAllTypeAccountingDevice(), "TYPEACCOUNTINGDEVICE");
            FillDict(dictHotWSType, dbRepository.GetAllMKDHotWSType(), "MKDHOTWSTYPE");
            FillDict(dictColdWSType, dbRepository.GetAllMKDColdWSType(), "MKDCOLDWSTYPE");
            FillDict(dictSeverageType, dbRepository.GetAllMKDSeverageType(), "MKDSEVERAGETYPE");
            FillDict(dictElectricityType, dbRepository.GetAllMKDElectricityType(), "MKDELECTRICITYTYPE");
            FillDict(dictGasType, dbRepository.GetAllMKDGasType(), "MKDGASTYPE");
            FillDict(dictContrAgentDoc, dbRepository.GetAllContragentDoc(), "CONTRAGENTDOC");
            FillDict(dictZavod, dbRepository.GetAllZavod(), "ZAVOD"); 
            FillDict(dictPersonType, dbRepository.GetAllPersonType(), "PERSONTYPE"); 
        }

        /// <summary>
        /// Keys each row by the long value of its "&lt;tableName&gt;_ID" column; for example,
        /// "FIRM" reads "FIRM_ID". If two rows share an ID, Add throws partway through, and the
        /// rows added before it stay in the dictionary.
        /// </summary>
        void FillDict(Dictionary<long, object> dictionary, IBindingList bList, string tableName)
        {                
            foreach (object item in bList)
            {
                dictionary.Add(b.GetValue<long>(item, tableName + "_ID"), item);
            }
        }
        
   
        #region SafariWeb Steps
       
        /// <summary>
        /// Puts the login and password into the value parameter of the "identity" and "credential"
        /// items, then clicks the first "x-btn-button". The field values must be set before the
        /// click step.
        /// </summary>
        public List<ItemStep> GetAuthorizeSteps(string login, string password)
        {
            return new List<ItemStep>() 
            { 
                new ItemStep() { ItemName = "identity", ItemParemetr = "value", ItemValue = login},
                new ItemStep() { ItemName = "credential", ItemParemetr = "value", ItemValue = password},
                new ItemStep() { ItemClass = "x-btn-button", ItemAction = ItemActions.Click},
            };
        }

        /// <summary>
        /// With the defaults from the chain below, this clicks the first "Сохранить", confirms with
        /// "OK" and allows no early break.
        /// </summary>
        public List<ItemStep> GetSaveHouseFormSteps()
        {
            // Сохранение формы первой кнопкой "Сохранить"
            return GetSaveHouseFormSteps(0);
        }

        public List<ItemStep> GetSaveHouseFormSteps(int num)
        {
            return GetSaveHouseFormSteps(num, true);
        }

        public List<ItemStep> GetSaveHouseFormSteps(int num, bool clickOK)
        {
            return GetSaveHouseFormSteps(num, clickOK, false);
        }

        /// <summary>
        /// Clicks the "Сохранить" button at position num, waits, and then, if clickOK is set,
        /// clicks "OK" and waits again.
        /// </summary>
        public List<ItemStep> GetSaveHouseFormSteps(int num, bool clickOK, bool allowOneStapBreak)
        {
            List<ItemStep> items = new List<ItemStep>();
            // When allowOneStapBreak is true, each click gets one try instead of ten, so a missing
            // button ends that step quickly rather than being retried.
            items.Add(new ItemStep() { ItemText = "Сохранить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, ItemNum = num, AllowOneStapBreak = allowOneStapBreak, TryCount = allowOneStapBreak ? 1 : 10});
            // The timer step separates the save click from the confirmation, giving the "OK"
            // button time to appear before the next click.
            items.Add(new ItemStep() { ItemTimer = 3000 });
            if (clickOK)
            {
                items.Add(new ItemStep() { ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = allowOneStapBreak, TryCount = allowOneStapBreak ?  1 : 10});
                items.Add(new ItemStep() { ItemTimer = 2000 });
            }
            
            return items;
        }

        public List<ItemStep> GetLogoutSteps()
        {
            return new List<ItemStep>() 
            { 
                new ItemStep() { ItemText = "Выйти", ItemAction = ItemActions.Click},
            };
        }

        /// <summary>
        /// The first step names "Стартовая страница" but sets no action; only the second step
        /// clicks "Мои организации".
        /// </summary>
        public List<ItemStep> GetOpenAnketaSteps()
        {
            return new List<ItemStep>()
            {
                new ItemStep() { ItemText = "Стартовая страница"},
                new ItemStep() { ItemText = "Мои организации", ItemAction = ItemActions.Click},
            };
        }
        #endregion
    }
}
