/*
 * Writes payment documents into a five-sheet Excel template. The sheets hold one summary row per
 * document, one row per service, debt rows and penalty rows, and a fifth sheet is a service
 * directory that maps service names to numeric categories. Prepare rebinds the sheets, loads the
 * directory while it is nearly empty, finds each sheet's columns by matching regex patterns
 * against the template headers, and inserts a header row of field names. AddData then writes
 * values under those names and moves each sheet's row cursor forward. Add runs Prepare and then
 * AddData for each batch, and FillTemplate removes the helper header rows and saves, or drops the
 * output file when no document reached the premises sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FenveVik.Excel;
using FenveVik.Helpers;
using System.IO;
using GisGkhHttp.Model.Document;
using GisGkhHttp.Model.Enums;
using GisGkhHttp;
using GisGkhHttpTests.ExcelTemplate;

using DBSet = DBSetExtension.DBSet;

namespace GisGkhHttp.ExcelTemplate
{
    /// <summary>
    /// Row cursors (RowIndex), header indices and the column lists are mutable state shared by
    /// Prepare, AddData, GetFilledData and FillTemplate. Calls therefore need the order Prepare,
    /// then AddData (through Add), then FillTemplate. GetFilledData also moves the premises cursor.
    /// </summary>
    public class PaymentExcelTemplate : ExcelTemplate<DBSet>
    {
        /// <summary>
        /// Column layout of the "Разделы 3-6" sheet. It starts as the factory defaults, and Prepare
        /// replaces it with what FindHeaderColumns returns for template row 4. FillRowRasd36 walks
        /// it and treats Section 6 entries apart from the rest.
        /// </summary>
        public List<ColumnDescription> ColumnsServiceDescriptionList { get; private set; } = ColumnsServiceDescriptions();

        /// <summary>
        /// Column layout of the premises sheet. Prepare replaces it with the columns located on
        /// template row 3, and GetFilledData reads back one value for each entry in this list.
        /// </summary>
        public List<ColumnDescription> ColumnsPremiseDescriptionList { get; private set; } = ColumnsPremiseDescriptions();

        /// <summary>
        /// First of two debt-sheet layouts. Prepare locates both on template row 2, and this one
        /// gets its own inserted header row at _paymentsDebtHeaderIdx1.
        /// </summary>
        public List<ColumnDescription> ColumnsDPDDescriptionList1 { get; private set; } = ColumnsDPDDescriptions1();

        /// <summary>
        /// Header row used by SetPaymentsDebtIdx1. CleanUp's RemoveHeader(PaymentsDebt, 2, 3) uses
        /// the same pair of rows as this field and the next one.
        /// </summary>
        private int _paymentsDebtHeaderIdx1 { get; } = 2;

        /// <summary>
        /// Second debt header row. Prepare sets it after the first one, so while AddData writes,
        /// the debt sheet's header index is this row.
        /// </summary>
        private int _paymentsDebtHeaderIdx2 { get; } = 3;

        /// <summary>
        /// Second debt layout. The debt-sheet names AddData writes (PAYMENTDOCDEBT_SERVICE,
        /// PAYMENTDOCDEBT_TOTALPAY, the period and the number) all come from this list, and Prepare
        /// writes its header row last.
        /// </summary>
        public List<ColumnDescription> ColumnsDPDDescriptionList2 { get; private set; } = ColumnsDPDDescriptions2();

        /// <summary>
        /// Penalty layout. Unlike the other lists, Prepare does not pass it through
        /// FindHeaderColumns, so its ColumnIndex values are used exactly as written in the factory.
        /// </summary>
        public List<ColumnDescription> ColumnsPenaltyDescriptionList { get; private set; } = ColumnsPenaltyDescriptions();

        /// <summary>
        /// Workbook index of the premises sheet, looked up by name in Initialize. GetLimit,
        /// SetLimit and NextRowWithLimit are all called with this index rather than with the sheet
        /// object.
        /// </summary>
        private int _paymentsPremisesIdx;

        /// <summary>
        /// Sheet names looked up in Initialize. Positions 0 to 4 map to PaymentsPremises,
        /// PaymentsService, PaymentsDebt, PaymentsPenalties and ServicesDic, so a renamed template
        /// sheet needs the matching entry changed here.
        /// </summary>
        private readonly string[] _listNames =
    {
            "Разделы 1-2",
            "Разделы 3-6",
            "ДПД",
            "Неустойки и судебные расходы",
            "Услуги исполнителя"
        };

        /// <summary>
        /// Opens the template sheets right away so the sheet properties are usable before Prepare.
        /// The category dictionary starts empty and is filled by ReadUslugi on the first Prepare.
        /// </summary>
        public PaymentExcelTemplate(string templateFileName, string outFileName)
                    : base(templateFileName, outFileName)
        {
            // Initialize touches only the worker, the sheet properties and the premises index, so
            // it does not need the dictionary that is assigned on the next line.
            Initialize();
            ServiceName2Category = new Dictionary<string, int>();
        }

        /// <summary>
        /// Builds a new worker over TemplateFileName and rebinds every sheet property and
        /// _paymentsPremisesIdx from it. Prepare calls this again, so each Prepare works on sheets
        /// taken freshly from the worker.
        /// </summary>
        private void Initialize()
        {
            worker = new ExcelInteropWorkerX(TemplateFileName);

            PaymentsPremises = Worker[_listNames[0]];
            // The index is kept separately because the limit calls in Prepare and AddData take a
            // sheet index, not a sheet object.
            _paymentsPremisesIdx = Worker.GetSheetIndex(_listNames[0]);
            PaymentsService = Worker[_listNames[1]];
            PaymentsDebt = Worker[_listNames[2]];
            PaymentsPenalties = Worker[_listNames[3]];
            ServicesDic = Worker[_listNames[4]];
            // The directory's header is its first row, which is why ReadUslugi starts reading at
            // row 1.
            ServicesDic.SetRowHeaderIdx(0);
        }

        /// <summary>
        /// Same as the two-argument constructor, with the output file name supplied by
        /// GetExcelTmpFile.
        /// </summary>
        public PaymentExcelTemplate(string templateFileName)
               : this(templateFileName, GetExcelTmpFile())
        {
        }

        public ExcelInteropWorkerSheet PaymentsPremises { get; private set; }
        public ExcelInteropWorkerSheet PaymentsService { get; private set; }
        public ExcelInteropWorkerSheet PaymentsDebt { get; private set; }
        public ExcelInteropWorkerSheet PaymentsPenalties { get; private set; }
        public ExcelInteropWorkerSheet ServicesDic { get; private set; }

        /// <summary>
        /// Maps a service name to the code from GetCategory: 1 for housing, 2 for additional
        /// services, 3 for electricity, 4 for communal services, 0 for anything else. Category 4
        /// turns on the installment columns, and category 2 names make up the list built in Add.
        /// The property is getter-only, so the same dictionary instance lives as long as the object
        /// and only its contents change.
        /// </summary>
        public IDictionary<string, int> ServiceName2Category { get; }

        /// <summary>
        /// Finds the ACCOUNTDATA row whose number and type both equal the values stored on the
        /// payment-document row. What comes back when nothing matches is decided by DBSet.GetRow.
        /// </summary>
        private static DBSetExtension.DBRow GetAccountDataRow(DBSet set, DBSetExtension.DBRow paymentDocRow)
        {
            var accountNumber = paymentDocRow.Get<String>("ACCOUNTDATA_NUMBER");
            var accountNumberType = paymentDocRow.Get<String>("ACCOUNTDATA_TYPE");

            // The lookup needs both keys. A matching number with a different type is a different
            // row.
            var accountDataRow = set.GetRow(
                    "ACCOUNTDATA",
                    "ACCOUNTDATA_NUMBER", accountNumber,
                    "ACCOUNTDATA_TYPE", accountNumberType);

            return accountDataRow;
        }

        /// <summary>
        /// Main writer. It rewinds the premises, services and debt cursors to their first data row
        /// and removes duplicate documents. Then, for each document, it writes one premises row
        /// plus one row per service, debt entry or penalty the document carries. The penalties
        /// cursor keeps the position Prepare gave it.
        /// </summary>
        protected void AddData(List<DocumentImportDTO> documentImportDTOList, ICollection<String> additionalServices, TextWriter writer = null)
        {
            // Rewinding makes each call start writing directly under the inserted header rows,
            // overwriting from the first data row onward.
            PaymentsPremises.RowIndex = PaymentsPremises.HeaderRowIdx + 1;
            PaymentsService.RowIndex = PaymentsService.HeaderRowIdx + 1;
            PaymentsDebt.RowIndex = PaymentsDebt.HeaderRowIdx + 1;

            // Deduplication builds a new list, so the caller's list is left as it was.
            var paymentDocs = documentImportDTOList;
            documentImportDTOList = new List<DocumentImportDTO>();
            foreach (var paymentImportDTO in paymentDocs)
            {
                // Keeps the first document for each (DocumentNumber, PaymentDocumentId) pair, in
                // input order. For example, inputs (N1, id1), (N1, id1), (N1, id2) leave the first
                // and third.
                if (documentImportDTOList.Where(p => p.DocumentNumber == paymentImportDTO.DocumentNumber && p.PaymentDocumentId == paymentImportDTO.PaymentDocumentId).Count() == 0)
                {
                    documentImportDTOList.Add(paymentImportDTO);
                }
            }

            foreach (var paymentDoc in documentImportDTOList)
            {
                // The try covers every write for one document, so a failure on any sheet abandons
                // only that document.
                try
                {
                    // Пропускаем пустые лицевые счета
                    if (string.IsNullOrEmpty(paymentDoc.AccountServiceId))
                        continue;

                    LogDebug($"Номер платежки={paymentDoc.DocumentNumber}: ЖКУ={paymentDoc.AccountServiceId}: тип={paymentDoc.PayType}; {paymentDoc.AccountNumber}");

                    // All premises writes go through TrySetValueByName with the FieldNames that
                    // Prepare wrote into the premises header row.
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_PAYTYPE", paymentDoc.PayType?.GetText());
                    PaymentsPremises.TrySetValueByName("ACCOUNTDATA_SERVICESID", paymentDoc.AccountServiceId);

                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_NUMBER", paymentDoc.DocumentNumber);
                    // The period is "MM.YYYY" with a zero-padded month: month 3 gives "03."
                    // followed by the year.
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_MONTH.PAYMENTDOC_YEAR", $"{paymentDoc.Month:D2}.{paymentDoc.Year}");

                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_TOTALSQUARE", paymentDoc.TotalSquare);
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_RESIDENTALSQUARE", paymentDoc.ResidentialSquare);
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_HEATEDSQUARE", paymentDoc.HeatedSqaure);
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_LIVINGCOUNT", paymentDoc.LivingCount);

                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_DEBTPREVIOUSPERIOD", paymentDoc.PreviousPeriodDebts);
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_ADVANCE", paymentDoc.BeginningPeriodAdvance);

                    PaymentsPremises.TrySetValueByName("PAYMENTRECEIVER_BIK", paymentDoc.ReciverBik);
                    PaymentsPremises.TrySetValueByName("PAYMENTRECEIVER_ACCOUNT", paymentDoc.RevicerAccount);
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_DOCUMENTID", paymentDoc.PaymentDocumentId);
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_TOTAL", paymentDoc.AccountServicesTotal);
                    // The total including debt and advance is computed by the DTO's
                    // CalculateDocument rather than read from a stored field.
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_TOTALWITHDEBTANDADVANCE", paymentDoc.CalculateDocument());
                    PaymentsPremises.TrySetValueByName("PAYMENTDOC_TOTAL", paymentDoc.AccountServicesTotal);

                    // The PAYMENTCAP_* cells come from HousingServices when it is present.
                    // Otherwise each of them is written as an empty string, so these five columns
                    // are set explicitly in both cases.
                    if (paymentDoc.HousingServices != null)
                    {
                        LogDebug($"PAYMENTCAP found");

                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_CONTRIBUTION", paymentDoc.HousingServices.Tariff);
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_PERIODTOTAL", paymentDoc.HousingServices.Charged);
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_RECALCULATIONS", paymentDoc.HousingServices.RecalculationSum);
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_DISCOUNT", paymentDoc.HousingServices.Grant);
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_TOTALPAY", paymentDoc.HousingServices.Total);
                    }
                    else
                    {
                        LogDebug($"PAYMENTCAP not found");

                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_CONTRIBUTION", "");
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_PERIODTOTAL", "");
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_RECALCULATIONS", "");
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_DISCOUNT", "");
                        PaymentsPremises.TrySetValueByName("PAYMENTCAP_TOTALPAY", "");
                    }

                    // Debt-type documents write rows only to the debt sheet. The services sheet
                    // gets nothing for them.
                    if (paymentDoc.PayType == TypePaymentDoc.DebtPayment)
                    {
                        //долговой
                        LogDebug("Заполняем ДПД");

                        // Municipal services on a debt-type document are reported through Log but
                        // still written, one debt row per service, each moving the debt cursor
                        // forward.
                        if (paymentDoc.MunicipalServices != null && paymentDoc.MunicipalServices.Length > 0)
                        {
                            Log($"В платежном документе \"{paymentDoc.DocumentNumber}\" типа \"долговой\" не должно быть данных по услугам! Нужно разделить на 2 документа");

                            // The period for each row comes from MonthAndYear. A service with no
                            // PeriodMonth takes the document's month shifted back by one.
                            foreach (var munService in paymentDoc.MunicipalServices)
                            {
                                LogDebug($"  => Услуга: тип={paymentDoc.PayType}: услуга={munService.ServiceName};");

                                //Вывод в сводный документ
                                PaymentsDebt.TrySetValueByName("_PAYMENTDOC_MONTH.PAYMENTDOC_YEAR", MonthAndYear(munService.PeriodMonth, munService.PeriodYear, paymentDoc));
                                PaymentsDebt.TrySetValueByName("PAYMENTDOC_NUMBER", paymentDoc.DocumentNumber);
                                PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", munService.ServiceName);
                                PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_TOTALPAY", munService.Total);

                                PaymentsDebt.RowIndex++;
                            }
                        }
                        // Only the non-empty branch writes rows. A debt document with null or
                        // empty Debts gets just the log message below.
                        if (paymentDoc.Debts != null && paymentDoc.Debts.Length > 0)
                        {
                            foreach (var debt in paymentDoc.Debts)
                            {
                                string debserv = debt.ServiceName;
                                string debtype = debt.ServiceType;
                                // When ServiceName is empty, a ServiceType that contains both
                                // "Капитальный" and "ремонт" (a case-sensitive match) is replaced
                                // by a fixed label, and any other type, null included, is written
                                // as it is. When ServiceName is present, it is written further
                                // down instead. Either way, exactly one value reaches
                                // PAYMENTDOCDEBT_SERVICE for each row.
                                if (String.IsNullOrEmpty(debserv))
                                {
                                    if (debtype != null && debtype.Contains("Капитальный") && debtype.Contains("ремонт"))
                                    {
                                        PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", "Взнос на капитальный ремонт");
                                    }
                                    else
                                    {
                                        PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", debt.ServiceType);
                                    }
                                }

                                // Example: a debt with no PeriodMonth or PeriodYear on a document
                                // for month 5 of year Y gets "04.Y".
                                PaymentsDebt.TrySetValueByName("_PAYMENTDOC_MONTH.PAYMENTDOC_YEAR", MonthAndYear(debt.PeriodMonth, debt.PeriodYear, paymentDoc));
                                PaymentsDebt.TrySetValueByName("PAYMENTDOC_NUMBER", paymentDoc.DocumentNumber);
                                if (!String.IsNullOrEmpty(debserv))
                                    PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", debserv);
                                PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_TOTALPAY", debt.Total);

                                // Each debt entry moves the debt cursor forward. The premises
                                // cursor moves only once per document, after all sheets are
                                // written.
                                PaymentsDebt.RowIndex++;
                            }
                        }
                        else
                        {
                            // A debt document without debt entries is only logged. Its premises
                            // row is still written and counted.
                            Log($"В платежном документе \"{paymentDoc.DocumentNumber}\" типа \"долговой\" должны присутствовать данные по задолженности!");
                        }
                    }
                    else
                    {
                        // There is no null check on MunicipalServices in this branch. A null array
                        // throws, and the document goes to the catch block, leaving its premises
                        // row where it is.
                        LogDebug("Заполняем Раздел 3-6");
                        //текущий

                        foreach (var munService in paymentDoc.MunicipalServices)
                        {
                            // Null entries are tolerated through ?., and entries with an empty
                            // name produce no row at all.
                            string serviceName = munService?.ServiceName;
                            if (!String.IsNullOrEmpty(serviceName))
                            {
                                // A service missing from the directory is logged but still
                                // written. Without a category it can never be 4, so its
                                // installment columns are skipped.
                                if (!ServiceName2Category.Keys.Contains(serviceName))
                                {
                                    Log($"В платежном документе \"{paymentDoc.DocumentNumber}\" найдена услуга \"{serviceName}\" которой нет в справочнике");
                                }
                                PaymentsService.TrySetValueByName("PAYMENTDOC_NUMBER", paymentDoc.DocumentNumber);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_SERVICENAME", munService.ServiceName);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_INDCONSTYPE", munService.IndividualConsumptionType?.GetText());
                                PaymentsService.TrySetValueByName("PAYMENTDOC_INDSUMMVOL", munService.IndividualConsumption);

                                PaymentsService.TrySetValueByName("PAYMENTDOC_MUNCONSTYPE", munService.HouseOverallNeedsType?.GetText());
                                PaymentsService.TrySetValueByName("PAYMENTDOC_MUNSUMMVOL", munService.HouseOverallNeeds);

                                PaymentsService.TrySetValueByName("PAYMENTDOC_RATE", munService.Tariff);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_ACCOUNTTOTAL", munService.Charged);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_RECALCULATION", munService.Adjustment);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_DISCOUNT", munService.Grant);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_CALCEXPLANATION", munService.CalculationProcedure);

                                PaymentsService.TrySetValueByName("PAYMENTDOC_INDNORM", munService.IndividualConsumptionNorm);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_MUNNORM", munService.HouseOverallNeedsNorm);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_INDCURVALUE", munService.IndividualConsumptionCurrentValue);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_MUNCURVALUE", munService.HouseOverallNeedsCurrentValue);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_TOTALSERVIND", munService.HouseTotalIndividualConsumption);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_TOTALSERVGEN", munService.HouseTotalHouseOverallNeeds);

                                PaymentsService.TrySetValueByName("PAYMENTDOC_RECALBASE", munService.RecalculationReason);

                                // Installment columns are written only for category 4, meaning
                                // directory category text that contains "коммунал" and "услуг".
                                // For other services these cells are not touched in this row.
                                if (ServiceName2Category.Keys.Contains(serviceName) && ServiceName2Category[serviceName] == 4) //услуги по теплу
                                {
                                    //23-27
                                    PaymentsService.TrySetValueByName("PAYMENTDOC_PICPAYSUM", munService.PaymentPeriodPiecemealPaymentSum);
                                    PaymentsService.TrySetValueByName("PAYMENTDOC_PASTPICPAY", munService.PastPaymentPeriodPiecemealPaymentSum);
                                    PaymentsService.TrySetValueByName("PAYMENTDOC_PERPICRUB", munService.PiecemealPaymentPercentRub);
                                    PaymentsService.TrySetValueByName("PAYMENTDOC_PERPIC", munService.PiecemealPaymentPercent);
                                    PaymentsService.TrySetValueByName("PAYMENTDOC_SUMMINST", munService.PiecemealPaymentSum);
                                }

                                PaymentsService.TrySetValueByName("PAYMENTDOC_TOTALPAY", munService.Total);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_INDPAYSUM", munService.IndividualConsumptionTotal);
                                PaymentsService.TrySetValueByName("PAYMENTDOC_COMPAYSUM", munService.HouseOverallNeedsTotal);
                                // One services-sheet row per named service. Empty-named entries
                                // leave the cursor where it is.
                                PaymentsService.RowIndex++;
                            }
                        }

                        // Debt entries on a current document are logged as misplaced but still
                        // written to the debt sheet, using the same service-name and period rules
                        // as the debt branch.
                        if (paymentDoc.Debts != null && paymentDoc.Debts.Length > 0)
                        {
                            Log($"В платежном документе \"{paymentDoc.DocumentNumber}\" типа \"текущий\" не должно быть данных по задолженности! Нужно разделить на 2 документа");

                            foreach (var debt in paymentDoc.Debts)
                            {
                                string debserv = debt.ServiceName;
                                string debtype = debt.ServiceType;
                                if (String.IsNullOrEmpty(debserv))
                                {
                                    if (debtype != null && debtype.Contains("Капитальный") && debtype.Contains("ремонт"))
                                    {
                                        PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", "Взнос на капитальный ремонт");
                                    }
                                    else
                                    {
                                        PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", debt.ServiceType);
                                    }
                                }
                                PaymentsDebt.TrySetValueByName("_PAYMENTDOC_MONTH.PAYMENTDOC_YEAR", MonthAndYear(debt.PeriodMonth, debt.PeriodYear, paymentDoc));
                                PaymentsDebt.TrySetValueByName("PAYMENTDOC_NUMBER", paymentDoc.DocumentNumber);
                                if (!String.IsNullOrEmpty(debserv))
                                    PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_SERVICE", debserv);
                                PaymentsDebt.TrySetValueByName("PAYMENTDOCDEBT_TOTALPAY", debt.Total);
                                PaymentsDebt.RowIndex++;
                            }
                        }
                    }

                    // Penalties are written for both document types, one row per entry on the
                    // penalties sheet.
                    if (paymentDoc.PenaltiesServices != null && paymentDoc.PenaltiesServices.Length > 0)
                    {
                        foreach (var penaltyService in paymentDoc.PenaltiesServices)
                        {
                            LogDebug("Неустойки и судебные расходы");

                            PaymentsPenalties.TrySetValueByName("PAYMENTDOC_NUMBER", paymentDoc.DocumentNumber);
                            PaymentsPenalties.TrySetValueByName("PAYMENTPENALTY_TYPE", penaltyService.ChargeType);
                            PaymentsPenalties.TrySetValueByName("PAYMENTPENALTY_REASON", penaltyService.ChargeCause);
                            PaymentsPenalties.TrySetValueByName("PAYMENTPENALTY_SUM", penaltyService.Total);

                            PaymentsPenalties.RowIndex++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogDebug($"Error: {ex.Message}");
                    // continue skips the NextRowWithLimit call below, so the premises cursor stays
                    // on the row this document partly wrote, and the next document writes over it.
                    // Rows already written on other sheets, and their moved cursors, stay as they
                    // are.
                    continue;
                }
                // Runs once for each document that finished without an exception. AddData changes
                // PaymentsPremises.RowIndex only in its opening rewind, so the premises cursor
                // that FillTemplate checks can move during AddData only through this call.
                NextRowWithLimit(_paymentsPremisesIdx);
            }
        }

        // Получение даты для выгрузки
        private string MonthAndYear(int? monthData, int? yearData, DocumentImportDTO documentImportDTO)
        {
            // billingPlans records that the month came from the document rather than the entry.
            // Only that case shifts the period back by a month.
            bool billingPlans = false;

            // A missing month falls back to the document's month and triggers the shift. A missing
            // year alone falls back without any shift.
            if (monthData == null)
            {
                monthData = documentImportDTO.Month;
                billingPlans = true;
            }

            if (yearData == null)
            {
                yearData = documentImportDTO.Year;
            }

            long month = 0;
            long year = 0;

            // If either value is still null after the fallbacks, both stay 0 and the result is
            // "00.0".
            if (monthData != null && yearData != null)
            {
                if (monthData != null)
                {
                    month = (long)monthData;
                }
                if (yearData != null)
                {
                    year = (long)yearData;
                }
                // Example: no entry month on a document for month 1 of year Y gives month 0, which
                // wraps to 12 with year Y−1, so the result is "12." followed by Y−1. Document
                // month 7 gives "06.Y". An explicit entry month 7 with a null year gives "07.Y",
                // unshifted.
                if (billingPlans)
                {
                    month--;
                    if (month < 1)
                    {
                        month = 12;
                        year--;
                    }
                }
            }

            // D2 pads the month to two digits. The year is written unpadded.
            return $"{month:D2}.{year}";
        }

        /// <summary>
        /// Writes a DB field to a sheet cell by name. DBNull becomes "0.00". Any other value is
        /// cast to decimal: values below 0.01, negatives included, are written as the string
        /// "0,00", and the rest as the raw value. A field that is not a boxed decimal makes the
        /// cast throw, and the exception is logged with the cell left unset.
        /// </summary>
        private void SetDecimalOrNul(ExcelInteropWorkerSheet sheet, string sheetRowName, DBSetExtension.DBRow paymentCapRow, string rowFieldName)
        {
            try
            {
                // Real mode is the same field-read mode that FillRowRasd36 uses for the service
                // name.
                var field = paymentCapRow[rowFieldName, DBSetExtension.DBRowFieldMode.Real];
                LogDebug($"{rowFieldName} = {field} ");
                if (field is DBNull)
                    sheet.TrySetValueByName(sheetRowName, "0.00");
                else
                    sheet.TrySetValueByName(sheetRowName, ((decimal)field) < 0.01M ? "0,00" : field);
            }
            catch (Exception ex)
            {
                // Errors are logged at debug level only, so the caller gets no signal that the
                // cell was skipped.
                LogDebug($"Error: {ex.Message}");
            }
        }

        /// <summary>
        /// Fills one services-sheet row from a DB row through the column descriptions. It returns
        /// how many columns SetCellValue reported as failed, and the null writes for Section 6 are
        /// not counted.
        /// </summary>
        private int FillRowRasd36(String paymentNumber, DBSetExtension.DBRow paymentService)
        {
            int errorCount = 0;
            string serviceName = (string)paymentService["PAYMENTDOC_SERVICENAME", DBSetExtension.DBRowFieldMode.Real];
            // The directory check runs before the empty-name check, so the log message can appear
            // for a row that then returns without writing anything.
            if (!ServiceName2Category.Keys.Contains(serviceName))
            {
                Log($"В платежном документе \"{paymentNumber}\" найдена услуга \"{serviceName}\" которой нет в справочнике");
            }
            // A row without a service name writes nothing and reports no errors.
            if (String.IsNullOrEmpty(serviceName))
                return 0;

            // Every column outside Section 6 is written regardless of category.
            foreach (ColumnDescription colunm in ColumnsServiceDescriptionList.Where(colunm => colunm.Section != 6))
            {
                if (!SetCellValue(PaymentsService, paymentService, colunm))
                    errorCount++;
            }

            // Section 6 holds the installment columns 23 to 27. They get real values only for
            // category 4 services, and SetCellNullValue otherwise.
            var columns6 = ColumnsServiceDescriptionList.Where(colunm => colunm.Section == 6);
            if (ServiceName2Category.Keys.Contains(serviceName) && ServiceName2Category[serviceName] == 4) //услуги по теплу
            {
                foreach (ColumnDescription colunm in columns6)
                {
                    if (!SetCellValue(PaymentsService, paymentService, colunm))
                        errorCount++;
                }
            }
            else
            {
                foreach (ColumnDescription colunm in columns6)
                {
                    SetCellNullValue(PaymentsService, paymentService, colunm);
                }
            }
            return errorCount;
        }

        /// <summary>
        /// Writes every penalty column from the DB row and counts the columns SetCellValue reports
        /// as failed.
        /// </summary>
        private int FillRowPenalty(DBSetExtension.DBRow paymentPenalty)
        {
            int errorCount = 0;

            foreach (ColumnDescription colunm in ColumnsPenaltyDescriptionList)
            {
                if (!SetCellValue(PaymentsPenalties, paymentPenalty, colunm))
                    errorCount++;
            }
            return errorCount;
        }

        /// <summary>
        /// удаление заголовков, которые были нужны исключительно для
        /// обработки
        /// </summary>
        protected override void CleanUp()
        {
            // Each call removes a sheet's helper header rows. The numbers match the rows Prepare
            // uses for those headers: 3 for premises, 2 and 3 for the two debt headers, and 2 for
            // penalties.
            RemoveHeader(PaymentsPremises, 3, 3 );
            RemoveHeader(PaymentsService, 4, 5);
            RemoveHeader(PaymentsDebt, 2, 3);
            RemoveHeader(PaymentsPenalties, 2, 2);
        }

        // Формирование 1 excel файл с несколькими листами в него
        public override void Add<T>(T item, int sheet = 0, System.IO.TextWriter writer = null)
        {
            // Every Add runs the full Prepare, which re-runs Initialize and inserts the header
            // rows, before anything is written.
            Prepare();

            // Names whose directory category is 2. They are handed to AddData together with the
            // batch.
            List<String> additionalServices = ServiceName2Category
                .Where(serv => serv.Value == 2)
                .Select(serv => serv.Key)
                .ToList();

            // Only a List<DocumentImportDTO> leads to writing. Any other item type does nothing
            // beyond Prepare.
            switch (item)
            {
                case List<DocumentImportDTO> _:
                    LogDebug($"Add: дополнительных услуг:{additionalServices.Count}");
                    AddData(item as List<DocumentImportDTO>, additionalServices, writer);
                    break;
            }
        }

        /// <summary>
        /// Makes the debt sheet's first helper header row current. Name-based writes then resolve
        /// against that row.
        /// </summary>
        public void SetPaymentsDebtIdx1()
        {
            PaymentsDebt.SetRowHeaderIdx(_paymentsDebtHeaderIdx1);
        }

        /// <summary>
        /// Makes the second debt header row current. Prepare calls this last, before the debt
        /// cursor is placed.
        /// </summary>
        public void SetPaymentsDebtIdx2()
        {
            PaymentsDebt.SetRowHeaderIdx(_paymentsDebtHeaderIdx2);
        }

        /// <summary>
        /// Sets up every sheet for writing. It rebinds the sheets, fills the directory if needed,
        /// caps the premises row limit, locates columns, inserts a header row of field names on
        /// each data sheet, and puts each cursor on the row under that header.
        /// </summary>
        public override bool Prepare()
        {
            Initialize();
            // The directory is read only while the dictionary holds fewer than 3 names. Since it
            // starts empty, the first Prepare always reads it. If the sheet yields fewer than 3
            // names, later calls read it again, and ReadUslugi replaces existing keys instead of
            // duplicating them.
            if (ServiceName2Category.Count < 3)
            {
                ReadUslugi();
            }

            if (GetLimit(_paymentsPremisesIdx) > 65000) //определяет какие выгрузки, обычно для ИПП=65000 или 1000
            {
                // The limit changes only when the current one is above 65000, so a lower limit
                // that is already set stays. With no Writer the new limit is 1002, otherwise 7.
                SetLimit(_paymentsPremisesIdx, (Writer == null) ? 1002 : 7);
            }


            // The located list replaces the stored one, so the next Prepare starts its search from
            // these positions.
            ColumnsServiceDescriptionList = ExcelTemplateHelper.FindHeaderColumns(PaymentsService, 4, ColumnsServiceDescriptionList);

            // The inserted row receives the FieldNames that AddData's TrySetValueByName calls look
            // up.
            PaymentsService.InsertRowHeader();
            foreach (ColumnDescription lcolunm in ColumnsServiceDescriptionList)
            {
                PaymentsService[PaymentsService.HeaderRowIdx, lcolunm.ColumnIndex] = lcolunm.FieldName;
            }
            // Writing starts on the row right under the new header.
            PaymentsService.RowIndex = PaymentsService.HeaderRowIdx + 1;

            LogDebug($"sheet={PaymentsService.SheetName}: RowIndex={PaymentsService.RowIndex} HeaderRow = {PaymentsService.HeaderRowIdx}");
            //использование предварительно очищенной и созданной строки заголовка
            ColumnsPremiseDescriptionList = ExcelTemplateHelper.FindHeaderColumns(PaymentsPremises, 3, ColumnsPremiseDescriptionList);

            // The premises header is fixed at row 3 before the insert, matching the row searched
            // just above.
            PaymentsPremises.SetRowHeaderIdx(3);
            PaymentsPremises.InsertRowHeader();

            foreach (ColumnDescription columnHeader in ColumnsPremiseDescriptionList)
            {
                PaymentsPremises[PaymentsPremises.HeaderRowIdx, columnHeader.ColumnIndex] = columnHeader.FieldName;
            }
            PaymentsPremises.RowIndex = PaymentsPremises.HeaderRowIdx + 1;

            LogDebug($"sheet={PaymentsPremises.SheetName}: RowIndex={PaymentsPremises.RowIndex} HeaderRow = {PaymentsPremises.HeaderRowIdx}");

            // Both debt lists use identical search patterns and differ only in two FieldNames, so
            // both are searched on the same template row.
            ColumnsDPDDescriptionList1 = ExcelTemplateHelper.FindHeaderColumns(PaymentsDebt, 2, ColumnsDPDDescriptionList1);
            ColumnsDPDDescriptionList2 = ExcelTemplateHelper.FindHeaderColumns(PaymentsDebt, 2, ColumnsDPDDescriptionList2);

            // The debt sheet gets two inserted header rows, at 2 and then 3. The second one stays
            // current for writing.
            SetPaymentsDebtIdx1();
            PaymentsDebt.InsertRowHeader();
            foreach (var dpsdescr in ColumnsDPDDescriptionList1)
            {
                PaymentsDebt[PaymentsDebt.HeaderRowIdx, dpsdescr.ColumnIndex] = dpsdescr.FieldName;
            }

            SetPaymentsDebtIdx2();
            PaymentsDebt.InsertRowHeader();
            foreach (var dpsdescr in ColumnsDPDDescriptionList2)
            {
                PaymentsDebt[PaymentsDebt.HeaderRowIdx, dpsdescr.ColumnIndex] = dpsdescr.FieldName;
            }

            // The debt cursor follows the second header, so data starts after both helper rows.
            PaymentsDebt.RowIndex = PaymentsDebt.HeaderRowIdx + 1;

            // The penalties header is placed at row 2 without a column search, using the factory
            // ColumnIndex values.
            PaymentsPenalties.SetRowHeaderIdx(2);
            PaymentsPenalties.InsertRowHeader();
            foreach (var lcolunum in ColumnsPenaltyDescriptionList)
            {
                PaymentsPenalties[PaymentsPenalties.HeaderRowIdx, lcolunum.ColumnIndex] = lcolunum.FieldName;
            }

            PaymentsPenalties.RowIndex = PaymentsPenalties.HeaderRowIdx + 1;

            // Always returns true. Failures inside the sheet calls surface as exceptions, not as a
            // false result.
            return true;
        }

        /// <summary>
        /// Reads back the written premises rows as name-to-value maps, one entry per premises
        /// column. The iterator is lazy: the cursor is rewound only when enumeration starts. It
        /// stops at the first row whose PAYMENTDOC_NUMBER is not a non-empty string, and a
        /// non-string value stops it too, because as string gives null. Enumeration leaves the
        /// premises cursor on that stopping row.
        /// </summary>
        public IEnumerable<Dictionary<String, object>> GetFilledData()
        {
            PaymentsPremises.RowIndex = PaymentsPremises.HeaderRowIdx + 1;
            var row = PaymentsPremises.GetValueByName("PAYMENTDOC_NUMBER") as string;
            while (!string.IsNullOrEmpty(row))
            {
                Dictionary<String, object> filledRow = new Dictionary<string, object>();
                foreach (ColumnDescription columnHeader in ColumnsPremiseDescriptionList)
                {
                    filledRow.Add(columnHeader.FieldName, PaymentsPremises.GetValueByName(columnHeader.FieldName));
                }
                // The yield happens before the increment, so the cursor is still on the yielded
                // row while the consumer handles it.
                yield return filledRow;
                PaymentsPremises.RowIndex++;
                row = PaymentsPremises.GetValueByName("PAYMENTDOC_NUMBER") as string;
            }
        }

        /// <summary>
        /// Saves the current worker's workbook to fileName. CleanUp is not run here, so the helper
        /// header rows stay in the saved file.
        /// </summary>
        public void SaveCurrent(string fileName)
        {
            worker.SaveTo(fileName);
        }

        /// <summary>
        /// Заполнение словаря из справочника услуг
        /// </summary>
        private void ReadUslugi()
        {
            // With no directory sheet, the dictionary is left as it is.
            if (ServicesDic != null)
            {
                //Получаем названия услуг и категорий из excel

                LogDebug($"На странице {ServicesDic.SheetName} найдено {ServicesDic.LastRowNum} строк");
                // Rows 1 through LastRowNum inclusive; row 0 is the header. Column 2 holds the
                // service name and column 0 holds the category text.
                for (int i = 1; i <= ServicesDic.LastRowNum; i++)
                {
                    // Both casts are direct string casts, so a non-text cell in either column
                    // throws out of ReadUslugi and Prepare.
                    var key = (string)ServicesDic[i, 2];
                    var value = (string)ServicesDic[i, 0];
                    // Rows missing either cell are skipped without logging.
                    if (key != null && value != null)
                    {
                        // A repeated service name replaces the earlier entry, so the last
                        // directory row for a name decides its category.
                        if (ServiceName2Category.Keys.Contains(key))
                        {
                            ServiceName2Category.Remove(key);
                        }
                        ServiceName2Category.Add(key, GetCategory(value));
                    }
                }
                LogDebug($"Добавлено {ServiceName2Category.Keys.Count} записей  в словарь категорий");
            }
        }

        /// <summary>
        /// Maps category text to a code by lower-cased substring tests, and the first test that
        /// matches wins. For example, "Коммунальные услуги" gives 4, while text containing both
        /// "дополн" and "коммунал" along with "услуг" gives 2 because that test comes first.
        /// </summary>
        private static int GetCategory(string categoryName)
        {
            if (categoryName.ToLower().Contains("дополн") && categoryName.ToLower().Contains("услуг"))
                return 2;
            if (categoryName.ToLower().Contains("жилищ") && categoryName.ToLower().Contains("услуг"))
                return 1;
            // This test needs only "электрич", with no "услуг".
            if (categoryName.ToLower().Contains("электрич"))
                return 3;
            if (categoryName.ToLower().Contains("коммунал") && categoryName.ToLower().Contains("услуг"))
                return 4;
            // Unmatched text gives 0. Such services count as known to the directory but never get
            // installment columns.
            return 0;
        }

        /// <summary>
        /// Finishes the output. If the premises cursor never moved past the first data row, the
        /// file is dropped. Otherwise the helper headers are removed and the workbook is saved.
        /// </summary>
        public override void FillTemplate()
        {
            if (PaymentsPremises.RowIndex <= PaymentsPremises.HeaderRowIdx + 1)
            {
                // Removing the name from OutFileNames leaves no output file for this template, for
                // example when only debt rows were expected and there were none.
                OutFileNames.Remove(OutFileName);
                return; //дапустим, когда нужно собрать только ДПД, а ДПД нету
            }
            // CleanUp must run before SaveLast so the saved file has no helper header rows.
            CleanUp();
            SaveLast();
        }

        /// <summary>
        /// First debt-sheet layout. Prepare writes these FieldNames into the first helper header
        /// row. The period, supplier and status columns share patterns with the second layout.
        /// </summary>
        public static List<ColumnDescription> ColumnsDPDDescriptions1()
        {
            return new List<ColumnDescription>() {
                    new ColumnDescription {
                            // In every factory, FieldName is the text written into the inserted
                            // header row and the key for name-based writes, FieldFindTemplate is
                            // the regex that locates the column in the template header, and
                            // ColumnIndex is the starting position. This file never reads
                            // FieldFormat.
                            FieldName = "PAYMENTDOC_NUMBER",
                            FieldFindTemplate = "Номер\\s+платежного\\s+документа",
                            FieldFormat = "",
                            ColumnIndex = 0,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTDOC_SERVICENAME",
                            FieldFindTemplate = "^Услуга",
                            FieldFormat = "",
                            ColumnIndex = 1,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "_PAYMENTDOC_MONTH.PAYMENTDOC_YEAR",
                            FieldFindTemplate = "Период,\\s*ММ\\.ГГГГ",
                            FieldFormat = "",
                            ColumnIndex = 2,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTDOC_TOTALPAY",
                            FieldFindTemplate = "^Итого\\s+к\\s+оплате\\s+за\\s+период",
                            FieldFormat = "",
                            ColumnIndex = 3,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "_Поставщик_ОГРН",
                            FieldFindTemplate = "ОГРН\\/ОГРНИП",
                            FieldFormat = "",
                            ColumnIndex = 4,
                            Section = 0
                    },

                    new ColumnDescription {
                            FieldName = "_Поставщик_КПП",
                            FieldFindTemplate = "КПП",
                            FieldFormat = "",
                            ColumnIndex = 5,
                            Section = 0
                    },

                    new ColumnDescription {
                            FieldName = "_Статус_обработки",
                            FieldFindTemplate = "Статус\\s+обработки",
                            FieldFormat = "",
                            ColumnIndex = 6,
                            Section = 0
                    }
              };
        }

        /// <summary>
        /// Second debt-sheet layout. It uses the same patterns and positions as the first, but with
        /// PAYMENTDOCDEBT_SERVICE and PAYMENTDOCDEBT_TOTALPAY as the service and total names, which
        /// are the names AddData writes.
        /// </summary>
        public static List<ColumnDescription> ColumnsDPDDescriptions2()
        {
            return new List<ColumnDescription>() {
                    new ColumnDescription {
                            // The service and total patterns are anchored with ^, so they match
                            // only header text that starts with those words.
                            FieldName = "PAYMENTDOC_NUMBER",
                            FieldFindTemplate = "Номер\\s+платежного\\s+документа",
                            FieldFormat = "",
                            ColumnIndex = 0,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTDOCDEBT_SERVICE",
                            FieldFindTemplate = "^Услуга",
                            FieldFormat = "",
                            ColumnIndex = 1,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "_PAYMENTDOC_MONTH.PAYMENTDOC_YEAR",
                            FieldFindTemplate = "Период,\\s*ММ\\.ГГГГ",
                            FieldFormat = "",
                            ColumnIndex = 2,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTDOCDEBT_TOTALPAY",
                            FieldFindTemplate = "^Итого\\s+к\\s+оплате\\s+за\\s+период",
                            FieldFormat = "",
                            ColumnIndex = 3,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "_Поставщик_ОГРН",
                            FieldFindTemplate = "ОГРН\\/ОГРНИП",
                            FieldFormat = "",
                            ColumnIndex = 4,
                            Section = 0
                    },

                    new ColumnDescription {
                            FieldName = "_Поставщик_КПП",
                            FieldFindTemplate = "КПП",
                            FieldFormat = "",
                            ColumnIndex = 5,
                            Section = 0
                    },

                    new ColumnDescription {
                            FieldName = "_Статус_обработки",
                            FieldFindTemplate = "Статус\\s+обработки",
                            FieldFormat = "",
                            ColumnIndex = 6,
                            Section = 0
                    }
              };
        }

        /// <summary>
        /// Penalty layout. AddData writes the first four names. The supplier and status columns at
        /// 4 to 6 get no value from AddData.
        /// </summary>
        public static List<ColumnDescription> ColumnsPenaltyDescriptions()
        {
            return new List<ColumnDescription>() {
                    new ColumnDescription {
                            // These ColumnIndex values are used directly in Prepare, so they must
                            // match the template's penalty columns.
                            FieldName = "PAYMENTDOC_NUMBER",
                            FieldFindTemplate = "Номер\\s+платежного\\s+документа",
                            FieldFormat = "",
                            ColumnIndex = 0,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTPENALTY_TYPE",
                            FieldFindTemplate = "Вид\\s+начисления",
                            FieldFormat = "",
                            ColumnIndex = 1,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTPENALTY_REASON",
                            FieldFindTemplate = "Основания\\s+начислений",
                            FieldFormat = "",
                            ColumnIndex = 2,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "PAYMENTPENALTY_SUM",
                            FieldFindTemplate = "Сумма,\\s+руб\\.",
                            FieldFormat = "",
                            ColumnIndex = 3,
                            Section = 0
                    },
                    new ColumnDescription {
                            FieldName = "_Поставщик_ОГРН",
                            FieldFindTemplate = "ОГРН\\/ОГРНИП",
                            FieldFormat = "",
                            ColumnIndex = 4,
                            Section = 0
                    },

                    new ColumnDescription {
                            FieldName = "_Поставщик_КПП",
                            FieldFindTemplate = "КПП",
                            FieldFormat = "",
                            ColumnIndex = 5,
                            Section = 0
                    },

                    new ColumnDescription {
                            FieldName = "_Статус_обработки",
                            FieldFindTemplate = "Статус\\s+обработки",
                            FieldFormat = "",
                            ColumnIndex = 6,
                            Section = 0
                    }
              };
        }
        
        /// <summary>
        /// Services-sheet layout. Section groups the columns: 0 identifies the row, 3 to 5 hold
        /// volumes, tariffs and recalculations, 6 holds the installment columns, and 9 and 99 hold
        /// the totals and status. In this file only Section 6 changes behaviour. Positions 7, 8, 31
        /// and 32 have no entry.
        /// </summary>
        public static List<ColumnDescription> ColumnsServiceDescriptions()
        {
            return new List<ColumnDescription>() {
                new ColumnDescription {
                    // The two volume-method columns (2 and 4) share one pattern, and so do the two
                    // volume columns (3 and 5). In each pair, only FieldName and ColumnIndex
                    // differ.
                    FieldName = "PAYMENTDOC_NUMBER",
                    FieldFindTemplate = "Номер\\s+платежного\\s+документа",
                    FieldFormat = "",
                    ColumnIndex = 0,
                    Section = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_SERVICENAME",
                    FieldFindTemplate = "Услуга",
                    FieldFormat = "",
                    ColumnIndex = 1,
                    Section = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_INDCONSTYPE",
                    FieldFindTemplate = "Способ\\s+определения\\s+объемов\\s+КУ",
                    FieldFormat = "",
                    ColumnIndex = 2,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_INDSUMMVOL",
                    FieldFindTemplate = "Объем,\\s+площадь,\\s+количество",
                    FieldFormat = "",
                    ColumnIndex = 3,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_MUNCONSTYPE",
                    FieldFindTemplate = "Способ\\s+определения\\s+объемов\\s+КУ",
                    FieldFormat = "",
                    ColumnIndex = 4,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_MUNSUMMVOL",
                    FieldFindTemplate = "Объем,\\s+площадь,\\s+количество",
                    FieldFormat = "",
                    ColumnIndex = 5,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_RATE",
                    FieldFindTemplate = "Тариф\\s+руб./еди-?ница\\s+измерения\\s+Размер\\s+платы\\s+на\\s+кв.\\s+м,\\s+руб.",
                    FieldFormat = "",
                    ColumnIndex = 6,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_ACCOUNTTOTAL",
                    FieldFindTemplate = "Всего\\s+на-?числено\\s+за\\s+расчетный\\s+период,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 9,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "_Filed10",
                    FieldFindTemplate = "Размер\\s+повышающего\\s+коэффициента",
                    FieldFormat = "",
                    ColumnIndex = 10,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "_Filed11",
                    FieldFindTemplate = "Размер\\s+превышения\\s+платы,\\s+рассчитанной\\s+с\\s+применением\\s+повышающего\\s+коэффициента\\s+над\\s+размером\\s+платы,\\s+рассчитанной\\s+без\\s+учета\\s+повышающего\\s+коэффициента",
                    FieldFormat = "",
                    ColumnIndex = 11,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_RECALCULATION",
                    FieldFindTemplate = "Перерасчеты\\s+всего,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 12,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_DISCOUNT",
                    FieldFindTemplate = "Льготы,\\s+субсидии,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 13,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_CALCEXPLANATION",
                    FieldFindTemplate = "Порядок\\s+расчетов",
                    FieldFormat = "",
                    ColumnIndex = 14,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_INDNORM",
                    FieldFindTemplate = "в\\s+жилых\\s+помеще-ниях",
                    FieldFormat = "",
                    ColumnIndex = 15,
                    Section = 4
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_MUNNORM",
                    FieldFindTemplate = "на\\s+потребление\\s+при\\s+содержании\\s+общего\\s+имущества",
                    FieldFormat = "",
                    ColumnIndex = 16,
                    Section = 4
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_INDCURVALUE",
                    FieldFindTemplate = "индиви-дуальных\\s+(квартир-ных)",
                    FieldFormat = "",
                    ColumnIndex = 17,
                    Section = 4
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_MUNCURVALUE",
                    FieldFindTemplate = "коллек-тивных\\s+(общедо-мовых)",
                    FieldFormat = "",
                    ColumnIndex = 18,
                    Section = 4
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_TOTALSERVIND",
                    FieldFindTemplate = "в\\s+помеще-ниях\\s+дома",
                    FieldFormat = "",
                    ColumnIndex = 19,
                    Section = 4
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_TOTALSERVGEN",
                    FieldFindTemplate = "в\\s+целях\\s+содержания\\s+общего\\s+имущества",
                    FieldFormat = "",
                    ColumnIndex = 20,
                    Section = 4
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_RECALBASE",
                    FieldFindTemplate = "Основания\\s+перерасчетов",
                    FieldFormat = "",
                    ColumnIndex = 21,
                    Section = 5
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_RECALSUM",
                    FieldFindTemplate = "Сумма,\\s+руб\\.",
                    FieldFormat = "0.00",
                    ColumnIndex = 22,
                    Section = 5
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_PICPAYSUM",
                    FieldFindTemplate = "от\\s+платы\\s+за\\s+расчетный\\s+период",
                    FieldFormat = "",
                    ColumnIndex = 23,
                    Section = 6
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_PASTPICPAY",
                    FieldFindTemplate = "от\\s+платы\\s+за\\s+предыдущие\\s+расчетные\\s+периоды",
                    FieldFormat = "",
                    ColumnIndex = 24,
                    Section = 6
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_PERPICRUB",
                    FieldFindTemplate = "^руб\\.$",
                    FieldFormat = "0.00",
                    ColumnIndex = 25,
                    Section = 6
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_PERPIC",
                    FieldFindTemplate = "^\\%$",
                    FieldFormat = "0%",
                    ColumnIndex = 26,
                    Section = 6
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_SUMMINST",
                    FieldFindTemplate = "Сумма\\s+к\\s+оплате\\s+с\\s+учетом\\s+рассрочки\\s+платежа\\s+и\\s+процентов\\s+за\\s+рассрочку,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 27,
                    Section = 6
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_TOTALPAY",
                    FieldFindTemplate = "^Всего$",
                    FieldFormat = "",
                    ColumnIndex = 28,
                    Section = 9
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_INDPAYSUM",
                    FieldFindTemplate = "^индивид.+\\s+потребление",
                    FieldFormat = "",
                    ColumnIndex = 29,
                    Section = 9
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_COMPAYSUM",
                    FieldFindTemplate = "^потребление\\s+при\\s+содержании\\s+общего\\s+имущества$",
                    FieldFormat = "",
                    ColumnIndex = 30,
                    Section = 99
                },
                new ColumnDescription {
                    FieldName = "_Статус_обработки",
                    FieldFindTemplate = "Статус\\s+обработки",
                    FieldFormat = "",
                    ColumnIndex = 33,
                    Section = 99
                },
              };
        }
                
        /// <summary>
        /// Premises layout. AddData writes by these names except PAYMENTDOC_ALREADYPAYED,
        /// PAYMENTDOC_PERIODPAYREG, PAYMENTDOC_LASTPAYDATE and the underscore-prefixed entries,
        /// which receive no value from it. GetFilledData still reads every entry back.
        /// </summary>
        public static List<ColumnDescription> ColumnsPremiseDescriptions()
        {
            return new List<ColumnDescription>() {
                new ColumnDescription {
                    // The identifier column. AddData skips any document whose AccountServiceId is
                    // empty, so no premises row is written for it.
                    FieldName = "ACCOUNTDATA_SERVICESID",
                    FieldFindTemplate = "Идентификатор\\s+ЖКУ",
                    FieldFormat = "",
                    ColumnIndex = 0,
                    Section  = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_PAYTYPE",
                    FieldFindTemplate = "Тип\\s+ПД",
                    FieldFormat = "",
                    ColumnIndex = 1,
                    Section  = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_NUMBER",
                    FieldFindTemplate = "Номер\\s+платежного\\s+документа",
                    FieldFormat = "",
                    ColumnIndex = 2
                    ,Section  = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_MONTH.PAYMENTDOC_YEAR",
                    FieldFindTemplate = "Расчетный\\s+период",
                    FieldFormat = "",
                    ColumnIndex = 3
                    ,Section  = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_TOTALSQUARE",
                    FieldFindTemplate = "Общая\\s+площадь\\s+для\\s+ЛС",
                    FieldFormat = "",
                    ColumnIndex = 4
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_RESIDENTALSQUARE",
                    FieldFindTemplate = "Жилая\\s+площадь",
                    FieldFormat = "",
                    ColumnIndex = 5
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_HEATEDSQUARE",
                    FieldFindTemplate = "Отапливаемая\\s+площадь",
                    FieldFormat = "",
                    ColumnIndex = 6
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_LIVINGCOUNT",
                    FieldFindTemplate = "Количество\\s+проживающих",
                    FieldFormat = "",
                    ColumnIndex = 7
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_TOTAL",
                    FieldFindTemplate = "Сумма\\s+к\\s+оплате\\s+за\\s+расчетный\\s+период,\\s*руб.\\s*\\(по\\s+всему\\s+платежному\\s+документу\\)",
                    FieldFormat = "",
                    ColumnIndex = 8
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_DEBTPREVIOUSPERIOD",
                    FieldFindTemplate = "Задолженность\\s+за\\s+предыдущие\\s+периоды",
                    FieldFormat = "",
                    ColumnIndex = 9
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_ADVANCE",
                    FieldFindTemplate = "Аванс\\s+на\\s+начало\\s+расчетного\\s+периода",
                    FieldFormat = "",
                    ColumnIndex = 10
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_ALREADYPAYED",
                    FieldFindTemplate = "Оплачено\\s+денежных\\s+средств,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 11
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_PERIODPAYREG",
                    FieldFindTemplate = "платежи,\\s+поступившие\\s+до\\s+указанного\\s+числа\\s+расчетного\\s+периода",
                    FieldFormat = "",
                    ColumnIndex = 12
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_LASTPAYDATE",
                    FieldFindTemplate = "Дата\\s+последней\\s+поступившей\\s+оплаты",
                    FieldFormat = "",
                    ColumnIndex = 13
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_TOTALWITHDEBTANDADVANCE",
                    FieldFindTemplate = "Итого\\s+к\\s+оплате\\s+за\\s+расчетный\\s+период\\s+c\\s+учетом\\s+задолженности",
                    FieldFormat = "",
                    ColumnIndex = 14
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTRECEIVER_BIK",
                    FieldFindTemplate = "БИК\\s+банка",
                    FieldFormat = "",
                    ColumnIndex = 15
                    ,Section  = 1
                },
                new ColumnDescription {
                    FieldName = "PAYMENTRECEIVER_ACCOUNT",
                    FieldFindTemplate = "Расчетный\\s+счет",
                    FieldFormat = "",
                    ColumnIndex = 16,
                    Section  = 1
                },

                new ColumnDescription {
                    FieldName = "PAYMENTCAP_CONTRIBUTION",
                    FieldFindTemplate = "Размер\\s+взноса\\s+на\\s+кв.м,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 17,
                    Section  = 7
                },
                new ColumnDescription {
                    FieldName = "PAYMENTCAP_PERIODTOTAL",
                    FieldFindTemplate = "Всего\\s+начислено\\s+за\\s+расчетный\\s+период,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 18,
                    Section  = 7
                },
                new ColumnDescription {
                    FieldName = "PAYMENTCAP_RECALCULATIONS",
                    FieldFindTemplate = "Перерасчеты\\s+всего,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 19,
                    Section  = 7
                },
                new ColumnDescription {
                    FieldName = "PAYMENTCAP_DISCOUNT",
                    FieldFindTemplate = "Льготы,\\s+субсидии,\\s+руб\\.",
                    FieldFormat = "",
                    ColumnIndex = 20,
                    Section  = 7
                },
                new ColumnDescription {
                    FieldName = "_Field21",
                    FieldFindTemplate = "Порядок\\s+расчетов",
                    FieldFormat = "",
                    ColumnIndex = 21,
                    Section  = 7
                },
                new ColumnDescription {
                    FieldName = "PAYMENTCAP_TOTALPAY",
                    FieldFindTemplate = "Итого\\s+к\\s+оплате\\s+за\\s+расчетный\\s+период,\\s+руб\\.$",
                    FieldFormat = "",
                    ColumnIndex = 22,
                    Section  = 7
                },
                new ColumnDescription {
                    FieldName = "_Field25",
                    FieldFindTemplate = "Номер\\s+платежного\\s+реквизита",
                    FieldFormat = "",
                    ColumnIndex = 25,
                    Section = 7
                },
                new ColumnDescription {
                    FieldName = "_Field26",
                    FieldFindTemplate = "Итого\\s+к\\s+оплате\\s+за\\s+расчетный\\s+период\\s+по\\s+услугам\\s+руб.\\s+\\(по\\s+всем\\s+услугам\\s+за\\s+расчетный\\s+период\\)",
                    FieldFormat = "",
                    ColumnIndex = 26,
                    Section = 3
                },
                new ColumnDescription {
                    FieldName = "_Field27",
                    FieldFindTemplate = "Сумма\\s+к\\s+оплате\\s+с\\s+учетом\\s+рассрочки\\s+платежа\\s+и\\s+процентов\\s+за\\s+рассрочку,\\s+руб.\\s+\\(Итого\\s+по\\s+всему\\s+ платежному\\s+документу\\)",
                    FieldFormat = "",
                    ColumnIndex = 27,
                    Section = 6
                },
                new ColumnDescription {
                    FieldName = "_Field29",
                    FieldFindTemplate = "Дополнительная\\s+информация",
                    FieldFormat = "",
                    ColumnIndex = 29
                    ,Section = 0
                },
                new ColumnDescription {
                    FieldName = "PAYMENTDOC_DOCUMENTID",
                    FieldFindTemplate = "Идентификатор\\s+платежного\\s+документа",
                    FieldFormat = "",
                    ColumnIndex = 32
                    ,Section = 0
                },
                new ColumnDescription {
                    FieldName = "_РАССЧИТАНО_ГИС_ЖКХ",
                    FieldFindTemplate = "РАССЧИТАНО\\s+ГИС\\s+ЖКХ",
                    FieldFormat = "",
                    ColumnIndex = 33,
                    Section = 99
                },
                new ColumnDescription {
                    FieldName = "_Статус_обработки",
                    FieldFindTemplate = "Статус\\s+обработки",
                    FieldFormat = "",
                    ColumnIndex = 34,
                    Section = 99
                }
            };
        }        
    }
}
