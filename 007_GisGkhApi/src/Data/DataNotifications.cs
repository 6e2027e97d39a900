/*
 * Moves notifications of order execution and their per-service acknowledgments between the remote
 * payment service, the local database and back again. FillFromApi walks accounts, then payment
 * documents, then notifications for one house and period. FillFromDB reads the saved notifications
 * of the house and gives each one a fresh TransportGUID. Both fill methods replace the shared
 * listDataNotification, which SaveToDB writes to the PAYMENTNOTIFICATIONS and ACKNOWLEDGMENT
 * tables and CreateOrUpdate sends to the service. CreateOrUpdate relies on the TransportGUIDs and
 * HomeFIAS set by FillFromDB, so that call must come first. In the list, acknowledgment amounts
 * are held at 100 times their database value, while notification amounts are held unchanged.
 */
using GisGkhApi.BillsService;
using GisGkhApi.PaymentServiceAsync;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GisGkhApi.Data
{
    public class DataNotifications: DataBase
    {
        /// <summary>
        /// Shared state of the class: replaced as a whole by FillFromApi and FillFromDB, and read
        /// by SaveToDB and CreateOrUpdate. It stays null until one of the fill methods has run.
        /// </summary>
        private List<DataNotification> listDataNotification { get;  set; }

        public DataNotifications(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData)
        {
        }

        public DataNotifications(ProfileDataHelper dataHelper) : base(dataHelper, true)
        {}

        //Заполнение из API
        public void FillFromApi(int Month, short Year)
        {

            // Empties the previous result first, but the list is only reassigned at the end. An
            // early return or an exception therefore leaves it empty, or null if it was never
            // filled.
            listDataNotification?.Clear();
            // The HOME_FIAS value of the current house row is the house key passed to every export
            // call below.
            HomeFIAS = ((DataRowView)DataHelper.HomeRow)["HOME_FIAS"].ToString();
            var listAccountData = DataHelper.GetExportAccountData();

            // Error code INT002012 from the account export is only logged and ends the fill with
            // an empty result; any other error is thrown by ThrowErrorIfExists.
            var errorMsg = GisGkhApiClient.GetErrorMessage(listAccountData);
            if (errorMsg!=null)
            {
                if (errorMsg.ErrorCode== "INT002012")
                {
                    Client.OnLog(errorMsg.ToString(), true);
                    return;
                }
                GisGkhApiClient.ThrowErrorIfExists(listAccountData);
            }

            // Every result item is cast to exportAccountResultType; an item of another type throws
            // InvalidCastException.
            var listAccountDataResult = listAccountData.Items.Cast<GisGkhApi.HouseManagementService.exportAccountResultType>().ToList();

            var newDataList = new List<DataNotification>();
            foreach (var AccountData in listAccountDataResult)
            {
                // An account whose payment-document export reports an error is skipped without
                // logging, and so is a document whose notification export reports an error.
                var resultPaymentDocument = DataHelper.ExportPaymentDocumentByAccountNumber(Month, Year, HomeFIAS, AccountData.AccountNumber);
                if (GisGkhApiClient.GetErrorMessage(resultPaymentDocument)==null)
                {
                    foreach (var item in resultPaymentDocument.Items.Cast<exportPaymentDocumentResultType>())
                    {
                        var PaymentDocument = item.Item as exportPaymentDocumentResultTypePaymentDocument;
                        var resultOrderExecution = DataHelper.ExportNotificationOfOrderExecution(Month, Year, HomeFIAS, PaymentDocument.PaymentDocumentNumber);
                        if (GisGkhApiClient.GetErrorMessage(resultOrderExecution) == null)
                        {
                            // Flattens the NotificationOfOrderExecutionWithStatus arrays of every
                            // result item into one list for this payment document.
                            var listOrderExecution = resultOrderExecution
                                .Items
                                .Cast<exportNotificationsOfOrderExecutionResultType>()
                                .SelectMany(p => p.NotificationOfOrderExecutionWithStatus)
                                .ToList();

                            foreach(var OrderExecution in listOrderExecution)
                            {
                                var newDataNotification = new DataNotification();
                                // The order amount is divided by 100 here, while the
                                // acknowledgment amounts below are kept as received and only
                                // divided when saved.
                                newDataNotification.Amount = OrderExecution.OrderInfo.Amount / 100;
                                newDataNotification.Date = OrderExecution.OrderInfo.OrderDate.Date;
                                newDataNotification.Month = Month;
                                newDataNotification.Year = Year;
                                newDataNotification.PaymentDocumentNumber = PaymentDocument.PaymentDocumentNumber;                                
                                newDataNotification.ListDataAcknowledgment = new List<DataAcknowledgment>();
                                // Each acknowledgment request of the notification becomes one
                                // DataAcknowledgment.
                                foreach (var ackType in OrderExecution.AcknowledgmentRequestsList)
                                {
                                    var Ack = ackType.Item as AcknowledgmentRequestInfoTypePaymentDocumentAck;
                                    var newDataAccknowledgment = new DataAcknowledgment();
                                    // An acknowledgment amount of exactly 1 is stored as 0; any
                                    // other value is copied unchanged.
                                    newDataAccknowledgment.Amount = Ack.Amount == 1 ? 0 : Ack.Amount;
                                    // Ack.Item is looked up as an NSIITEM_GUID and replaced by
                                    // that item's NSIITEM_VALUE, the service name.
                                    newDataAccknowledgment.ServiceName = GetServiceNameByGuid(Ack.Item.ToString());
                                    newDataNotification.ListDataAcknowledgment.Add(newDataAccknowledgment);
                                }
                                newDataList.Add(newDataNotification);
                            }
                        }
                    }
                }
            }

            // Replaces the shared list only after every account has been walked.
            listDataNotification = newDataList;
        }


        //Запись в базу данных
        public void SaveToDB()
        {
            // Null means neither fill method has run. An empty list passes this check, adds no
            // rows and still reaches Set.Save.
            if (listDataNotification == null)
            {
                Client.OnLog("Нет объектов для сохранения в бд", true);
                return;
            }

            foreach (var dataNotification in listDataNotification)
            {
                var rowNotification = Set.NewRow("PAYMENTNOTIFICATIONS", true);
                rowNotification["PAYMENTNOTIFICATION_DATE", DBSetExtension.DBRowFieldMode.Set] = dataNotification.Date.Date;
                rowNotification["PAYMENTNOTIFICATION_SUMM", DBSetExtension.DBRowFieldMode.Set] = dataNotification.Amount;
                rowNotification["PAYMENTNOTIFICATION_YEAR", DBSetExtension.DBRowFieldMode.Set] = dataNotification.Year;
                rowNotification["PAYMENTNOTIFICATION_MONTH", DBSetExtension.DBRowFieldMode.Set] = dataNotification.Month;
                rowNotification["PAYMENTNOTIFICATION_DOCNUMBER", DBSetExtension.DBRowFieldMode.Set] = dataNotification.PaymentDocumentNumber;


                if (dataNotification.ListDataAcknowledgment?.Count!=0)
                {
                    foreach(var dataAcknowledgment in dataNotification.ListDataAcknowledgment)
                    {
                        var rowAcknowledgment = Set.NewRow("ACKNOWLEDGMENT", true);
                        // Divides by 100 because acknowledgment amounts in the list are held as
                        // received from the service; for example, 12345 is written as 123.45, and
                        // FillFromDB multiplies it back.
                        rowAcknowledgment["ACKNOWLEDGMENT_SUMM", DBSetExtension.DBRowFieldMode.Set] = dataAcknowledgment.Amount / 100;
                        rowAcknowledgment["ACKNOWLEDGMENT_SERVICENAME", DBSetExtension.DBRowFieldMode.Set] = dataAcknowledgment.ServiceName;
                        // Links the acknowledgment to its parent by copying PAYMENTNOTIFICATION_ID
                        // from the notification row just created.
                        rowAcknowledgment["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Set] = rowNotification["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Set];
                    }
                }
            }

            // All new rows of both tables are saved in a single call after the loop.
            Set.Save();
        }

        //Заполнение из базы данных
        public override void FillFromDB()
        {
            // FillFromDB has no source row to work from and throws instead.
            if (RowData == null)
            {
                throw new Exception($"RowData не может быть null");
            }
            // Sets HomeFIAS here as well, because CreateOrUpdate needs it for its export calls.
            HomeFIAS = ((DataRowView)DataHelper.HomeRow)["HOME_FIAS"].ToString();

            // Joins house, entrances, premises, accounts and payment documents, then notifications
            // by document number, so only notifications whose document belongs to an account of
            // house MKD_ID are read.
            string sqlNotification = $@"select PAYMENTNOTIFICATION_ID, PAYMENTNOTIFICATION_DATE, PAYMENTNOTIFICATION_MONTH, PAYMENTNOTIFICATION_YEAR, PAYMENTNOTIFICATION_DOCNUMBER, PAYMENTNOTIFICATION_SUMM
                                                                                from mkd 
                                                                                inner join ENTRANCEMKD on ENTRANCEMKD.MKD_ID = MKD.MKD_ID
                                                                                inner join premises on premises.ENTRANCEMKD_ID = ENTRANCEMKD.ENTRANCEMKD_ID
                                                                                inner join ACCOUNTTOPREMISES on ACCOUNTTOPREMISES.PREMISES_ID = PREMISES.PREMISES_ID
                                                                                inner join ACCOUNTDATA on ACCOUNTTOPREMISES.ACCOUNTDATA_ID = ACCOUNTDATA.ACCOUNTDATA_ID
                                                                                inner join PAYMENTDOC on PAYMENTDOC.ACCOUNTDATA_NUMBER = ACCOUNTDATA.ACCOUNTDATA_NUMBER
                                                                                inner join PAYMENTNOTIFICATIONS on PAYMENTNOTIFICATION_DOCNUMBER = PAYMENTDOC.PAYMENTDOC_NUMBER 
                                                                                where MKD.MKD_ID = {MKD_ID}";


            var DBNotification = Set.GetView(sqlNotification);
            var newDataList = new List<DataNotification>();


            foreach (var row in DBNotification)
            {
                var newDataNotification = new DataNotification();
                newDataNotification.Id = Convert.ToInt64(row["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Set]);
                newDataNotification.Date = Convert.ToDateTime(row["PAYMENTNOTIFICATION_DATE", DBSetExtension.DBRowFieldMode.Set]);
                newDataNotification.Amount = Convert.ToDecimal(row["PAYMENTNOTIFICATION_SUMM", DBSetExtension.DBRowFieldMode.Set]);
                newDataNotification.Month = Convert.ToInt32(row["PAYMENTNOTIFICATION_MONTH", DBSetExtension.DBRowFieldMode.Set]);
                newDataNotification.Year = Convert.ToInt16(row["PAYMENTNOTIFICATION_YEAR", DBSetExtension.DBRowFieldMode.Set]);
                newDataNotification.PaymentDocumentNumber = row["PAYMENTNOTIFICATION_DOCNUMBER", DBSetExtension.DBRowFieldMode.Set].ToString();
                // A fresh TransportGUID per notification lets CreateOrUpdate match the GUIDs
                // returned by the import back to each notification; FillFromApi sets none.
                newDataNotification.TransportGUID = ServiceHelper.GenerateGUID();

                newDataNotification.ListDataAcknowledgment = new List<DataAcknowledgment>();
                // Acknowledgment rows are fetched by the notification Id read just above.
                var listDBAcknowledgment = Set.GetRows("ACKNOWLEDGMENT", "PAYMENTNOTIFICATION_ID", newDataNotification.Id);
                foreach(var acknRow in listDBAcknowledgment)
                {
                    var newAcknowledgment = new DataAcknowledgment();
                    // Multiplies by 100 to undo the division done in SaveToDB, so 123.45 in the
                    // table becomes 12345 in the list and is sent in that form.
                    newAcknowledgment.Amount = Convert.ToDecimal(acknRow["ACKNOWLEDGMENT_SUMM", DBSetExtension.DBRowFieldMode.Set]) * 100;
                    newAcknowledgment.ServiceName = acknRow["ACKNOWLEDGMENT_SERVICENAME", DBSetExtension.DBRowFieldMode.Set].ToString();
                    newAcknowledgment.Id = Convert.ToInt64(acknRow["ACKNOWLEDGMENT_ID", DBSetExtension.DBRowFieldMode.Set]);

                    newDataNotification.ListDataAcknowledgment.Add(newAcknowledgment);
                }


                newDataList.Add(newDataNotification);
            }

            listDataNotification = newDataList;            
        }

        //Отправка в API
        public override void CreateOrUpdate()
        {
            // Requires a filled list. An empty one is only logged, and the loop below then finds
            // no groups and sends nothing.
            if(listDataNotification.Count==0)
            {
                Client.OnLog("Нет объектов для импорта", true);
            }        

            

            // One request object serves all groups; its notification array is overwritten for each
            // group before it is sent.
            var importOrderExecution = new importSupplierNotificationsOfOrderExecutionRequest();
            
            // Groups by month, year and payment document number, so each group yields one import
            // request and one acknowledgment request. For example, two notifications for one
            // document and period plus one for another document give two groups.
            var notificationGroups = listDataNotification
                .GroupBy(p => new { MONTH = p.Month, YEAR = p.Year, DOCNUMBER = p.PaymentDocumentNumber });

                foreach (var group in notificationGroups)
                {
                
                //Получаем ккарточку платежа
                var paymentDoc = DataHelper.ExportSingleOrDefaultPaymentDocument(group.Key.MONTH, group.Key.YEAR, HomeFIAS, group.Key.DOCNUMBER.ToString());

                // A document the service does not return is logged, and its whole group,
                // acknowledgments included, is skipped.
                if (paymentDoc == null)
                {
                    Client.OnLog($"Не найден документ Номер:" + group.Key.DOCNUMBER.ToString(), true);
                    continue;
                }

                // Получаем начисления из банка
                var existingOrderExecutionsResult = DataHelper.ExportNotificationOfOrderExecution(group.Key.MONTH, group.Key.YEAR, HomeFIAS, group.Key.DOCNUMBER.ToString());

                // Holds the notifications of the group that still need to be sent.
                List<DataNotification> uniqueOrderExecutions;
                // When the existing notifications can be read, they are converted with the same
                // division by 100 as in FillFromApi, and local entries matching them under
                // DataNotificationEqualityComparer are dropped. When the export reports an error,
                // the whole group is sent.
                if (GisGkhApiClient.GetErrorMessage(existingOrderExecutionsResult) == null)
                {
                    // Преобразуем начисления в список объектов (выполняем кастование в промежуточный объект)
                    var existingOrderExecutions = existingOrderExecutionsResult
                        .Items
                        .Cast<exportNotificationsOfOrderExecutionResultType>()
                        .SelectMany(p => p.NotificationOfOrderExecutionWithStatus
                        .Select(x => new DataNotification
                        {
                            Amount = x.OrderInfo.Amount / 100,
                            Date = x.OrderInfo.OrderDate.Date,
                            Month = x.OrderInfo.Month,
                            PaymentDocumentNumber = x.OrderInfo.PaymentDocumentNumber,
                            Year = x.OrderInfo.Year,
                        }))
                        .ToList();


                    ////Удаляем дубликаты
                    uniqueOrderExecutions = group.Select(notification => notification)
                        .ExceptAll(existingOrderExecutions, new Extensions.DataNotificationEqualityComparer())
                        .ToList();
                }
                else
                {
                    uniqueOrderExecutions = group
                        .Select(notification => notification)
                        .ToList();
                }


                //Отправляем начисления на отправку в API
                var importOrderExecutionList = new List<importSupplierNotificationsOfOrderExecutionRequestSupplierNotificationOfOrderExecution>();
                // Each import entry carries the notification's TransportGUID, the group's period
                // and the payment document ID found above.
                foreach (var OrderExecution in uniqueOrderExecutions)
                {
                    importSupplierNotificationsOfOrderExecutionRequestSupplierNotificationOfOrderExecution ordExec = new importSupplierNotificationsOfOrderExecutionRequestSupplierNotificationOfOrderExecution()
                    {
                        Amount = OrderExecution.Amount,
                        OrderDate = OrderExecution.Date,
                        TransportGUID = OrderExecution.TransportGUID,
                        OrderPeriod = new SupplierNotificationOfOrderExecutionTypeOrderPeriod()
                        {
                            Month = group.Key.MONTH,
                            Year = group.Key.YEAR
                        },
                        ItemElementName = PaymentServiceAsync.ItemChoiceType1.PaymentDocumentID,
                        Item = paymentDoc.PaymentDocumentID
                    };
                    
                    importOrderExecutionList.Add(ordExec);
                }

                // Declares an empty list whose element type is the same anonymous
                // GUID/TransportGUID pair built below, so that the later assignment to this
                // variable compiles.
                var transportGuids = new List<Tuple<string, string>>()
                    .Select(t => new
                               { GUID = t.Item1, TransportGUID = t.Item2 })
                    .ToList();

                // If every notification in the group already exists on the service, neither an
                // import nor an acknowledgment request is sent for it.
                if (importOrderExecutionList.Count == 0)
                {
                    Client.OnLog("Нет уникальных объектов для импорта", true);
                    continue;
                }

                importOrderExecution.SupplierNotificationOfOrderExecution = importOrderExecutionList.ToArray();

                // The import is asynchronous: SendRequest returns an ack whose MessageGUID is then
                // used to fetch the processing state.
                var ack = Client.SendRequest<PaymentServiceAsync.AckRequest>(() => { return Service.importSupplierNotificationsOfOrderExecution(importOrderExecution); });

                var getState = Service.GetStatePaymentAsync(new PaymentServiceAsync.getStateRequest() { MessageGUID = ack.Ack.MessageGUID });

                // Errors in the processing state are thrown here, before any acknowledgments are
                // built.
                GisGkhApiClient.ThrowErrorIfExists(getState);

                // Pairs each GUID assigned by the service with the TransportGUID that was sent, so
                // notifications can be matched to their new records.
                transportGuids = getState
                    .Items
                    .Select(x => x as PaymentServiceAsync.CommonResultType)
                    .Select(p => new { p.GUID, p.TransportGUID })
                    .ToList();

                var requestinfoList = new List<importAcknowledgmentRequestAcknowledgmentRequestInfo>();


                //Формируем квитированния
                foreach (var element in uniqueOrderExecutions)
                {
                    // Finds the service GUID through the TransportGUID set in FillFromDB; the
                    // acknowledgments of the notification are linked to it through this GUID.
                    element.GUID = transportGuids.Where(p => p.TransportGUID == element.TransportGUID).FirstOrDefault().GUID;
                    foreach (var acknowledgment in element.ListDataAcknowledgment)
                    {
                        var requestinfo = new importAcknowledgmentRequestAcknowledgmentRequestInfo();


                        // Each acknowledgment request gets its own new TransportGUID.
                        requestinfo.TransportGUID = ServiceHelper.GenerateGUID();
                        requestinfo.Items = new string[] { element.GUID };
                        requestinfo.ItemsElementName = new BillsService.ItemsChoiceType7[] { BillsService.ItemsChoiceType7.NotificationsOfOrderExecutionGUID };

                        requestinfo.Item = new AcknowledgmentRequestInfoTypePaymentDocumentAck();
                        var requestInfoAcknowledgment = new AcknowledgmentRequestInfoTypePaymentDocumentAck();
                        // The service GUID and its element type both come from the NSI tables by
                        // service name; GetServiceGuidByName throws unless exactly one current
                        // item has that name.
                        requestInfoAcknowledgment.Item = GetServiceGuidByName(acknowledgment.ServiceName);
                        requestInfoAcknowledgment.ItemElementName = GetServiceTypeByName(acknowledgment.ServiceName);
                        // The amount is sent as held in the list, which is 100 times the database
                        // value when the list was loaded by FillFromDB.
                        requestInfoAcknowledgment.Amount = Convert.ToDecimal(acknowledgment.Amount);
                        requestInfoAcknowledgment.PaymentDocumentID = paymentDoc.PaymentDocumentID;

                        requestinfo.Item = requestInfoAcknowledgment;
                        requestinfoList.Add(requestinfo);
                    }
                }


                //Отправлям квитированния
                var result = Client.SendRequest<BillsService.ImportResult>(() => { return Service.importAcknowledgment(requestinfoList.ToArray()); });
                // All acknowledgments of the group go in one request; an error in its result is
                // thrown, which also stops the remaining groups.
                GisGkhApiClient.ThrowErrorIfExists(result);
                }
            
        }


        //GetServiceTypeByName
        private BillsService.ItemChoiceType3 GetServiceTypeByName(string ServiceName)
        {
            // Checks NSI registries 1, 51 and 50 in that order, skipping any registry absent from
            // the NSI table. It returns the type of the first registry holding a current item
            // named ServiceName: 1 gives ASType, 51 gives MSType and 50 gives HSType. For example,
            // a name present only in registry 50 gives HSType.
            var NSIregistryNumbers = new List<DBSetExtension.DBRow>();
            foreach (var registerNumber in (new string[] {"1", "51", "50"}))
            {
                NSIregistryNumbers.Add(Set.GetRow("NSI", "NSI_REGISTRYNUMBER", registerNumber));
            }
            foreach (var NSIregistryNumber in NSIregistryNumbers.Where(r => r != null))
            {
                // Only items flagged NSIITEM_ISACTUAL count, and the first such item with a
                // matching value is taken.
                var NSIItem = Set.GetRows("NSIITEM", "NSI_ID", NSIregistryNumber["NSI_ID", DBSetExtension.DBRowFieldMode.Set])
                    .Where(p => p["NSIITEM_VALUE", DBSetExtension.DBRowFieldMode.Set].ToString() == ServiceName && Convert.ToBoolean(p["NSIITEM_ISACTUAL", DBSetExtension.DBRowFieldMode.Set])).FirstOrDefault();
                switch (NSIregistryNumber["NSI_REGISTRYNUMBER", DBSetExtension.DBRowFieldMode.Set].ToString())
                {
                    case "1": if (NSIItem != null) return BillsService.ItemChoiceType3.ASType;
                        break;
                    case "51": if (NSIItem != null) return BillsService.ItemChoiceType3.MSType;
                        break;
                    case "50": if (NSIItem != null) return BillsService.ItemChoiceType3.HSType;
                        break;
                }
            }
            // Fallback when no registry holds the name.
            return BillsService.ItemChoiceType3.ASType;
        }


        /// <summary>
        /// Maps an NSI item GUID to its NSIITEM_VALUE, the service name kept with each
        /// acknowledgment; GetServiceGuidByName performs the reverse lookup.
        /// </summary>
        private string GetServiceNameByGuid(string Guid)
        {
            return Set.GetRow("NSIITEM", "NSIITEM_GUID", Guid)["NSIITEM_VALUE", DBSetExtension.DBRowFieldMode.Set].ToString();
        }

        private string GetServiceGuidByName(string ServiceName)
        {
            // Gathers the items of registries 1, 51 and 50 into one list before matching, so
            // unlike in GetServiceTypeByName the registry order does not decide the result.
            var NSIregistryNumbers = new List<DBSetExtension.DBRow>();
            foreach (var registerNumber in (new string[] { "1", "51", "50" }))
            {
                NSIregistryNumbers.Add(Set.GetRow("NSI", "NSI_REGISTRYNUMBER", registerNumber));
            }
            var NSIItems = new List<DBSetExtension.DBRow>();
            foreach (var NSIregistryNumber in NSIregistryNumbers.Where(r => r != null))
            {
                NSIItems.AddRange(Set.GetRows("NSIITEM", "NSI_ID", NSIregistryNumber["NSI_ID", DBSetExtension.DBRowFieldMode.Set]));
            }
            // Single throws when no current item carries the name, or when more than one does, for
            // example the same name marked current in both registry 1 and registry 51.
            var NSIItem = NSIItems.Where(p => p["NSIITEM_VALUE", DBSetExtension.DBRowFieldMode.Set].ToString() == ServiceName && Convert.ToBoolean(p["NSIITEM_ISACTUAL", DBSetExtension.DBRowFieldMode.Set])).Single();
            return NSIItem["NSIITEM_GUID", DBSetExtension.DBRowFieldMode.Set].ToString();
        }
        }
}
