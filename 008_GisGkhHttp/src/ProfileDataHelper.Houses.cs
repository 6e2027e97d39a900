using System;
using System.Collections.Generic;
using System.Linq;
using FenveVik.Controls.Elements;
using FenveVik.Helpers;
using FenveVik.Logging;
using GisGkhHttp.Data;
using GisGkhHttp.Data.House;
using GisGkhHttp.Model.Enums;
using HouseInfo = GisGkhHttp.Model.Houses.HouseInfo;
using AgreementData = GisGkhHttp.Model.Managment.Agreement.AgreementData.AgreementData;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
        /// <summary>
        /// Helper for the client's own organization: files go under the folder of the current
        /// user's INN.
        /// </summary>
        public ProfileDataHelper(GisGkhHttp.GisGkhHttpClient client)
            : this(client, new FenveVik.Export.GisGkhFilePathHelper(client.CurrentUser?.Inn))
        {
        }

        /// <summary>
        /// Creates the house in the registry when houseInfo is null, otherwise sends the local
        /// values as an edit of the registry card. houseInfo comes back as the registry house, or
        /// null when it could not be created.
        /// </summary>
        internal void ImportHouse(DBSetExtension.DBRow rowMKD, ref HouseInfo houseInfo)
        {
            var house = new DataHouse(this, rowMKD);
            Client.OnLog("    Дом - начало выгрузки...", true, LogLevel.Info);
            try
            {
                if (houseInfo == null)
                {
                    var request = house.GetCreateData();
                    request.Address = Service.GetAddressHouse(house.Fias);
                    Service.HouseAdd(request);
                    houseInfo = Service.GetHouseList(new List<string> { house.Fias }, 100)
                        .FirstOrDefault(p => $"{p.Address?.House?.HouseGuid}" == house.Fias);
                    Client.OnLog(houseInfo == null
                        ? "    Дом - не найден в ГИС ЖКХ после создания."
                        : "    Дом - создан.", true, LogLevel.Info);
                    return;
                }

                var exportedData = Service.GetHouse(houseInfo);
                if (exportedData != null && house.Equals(new DataHouse(this, exportedData)))
                {
                    Client.OnLog("    Дом - соответсвует объекту в ГИС ЖКХ.", true, LogLevel.Info);
                    return;
                }

                var editRequest = house.GetCreateData();
                editRequest.HouseGuid = houseInfo.Guid;
                editRequest.Address = Service.GetAddressHouse(house.Fias);
                Service.HouseEdit(editRequest);
                Client.OnLog("    Дом - выгрузка завершена.", true, LogLevel.Info);
            }
            catch (Exception ex)
            {
                Client.OnLog("    Дом - ошибка выгрузки: " + ex.Message, true, LogLevel.Error);
                Client.OnLog(ex.StackTrace, false, LogLevel.Debug);
            }
        }

        /// <summary>
        /// Sends the house description parts the setting turns on: structural components and
        /// in-house networks when they differ from the registry, lifts always (they are not
        /// compared).
        /// </summary>
        internal void ImportDescriptionHouse(DBSetExtension.DBRow rowMKD, HouseInfo houseInfo, HouseDescription setting)
        {
            Client.OnLog("    Описание дома - начало выгрузки...", true, LogLevel.Info);
            var description = new DataHouseDescription(this, rowMKD);
            var exported = new DataHouseDescription(this, houseInfo);
            bool sameParams;
            try
            {
                sameParams = description.Equals(exported);
            }
            catch (NullReferenceException)
            {
                sameParams = false;
            }

            if (sameParams && !setting.Lift)
            {
                Client.OnLog("    Описание дома - соответсвует объекту в ГИС ЖКХ.", true, LogLevel.Info);
                return;
            }

            var request = description.GetCreateData(houseInfo);
            if (!sameParams && setting.ConstructiveElement && request.ConstructiveElementRequest != null)
            {
                Service.SaveEstateObjectParamList(request.ConstructiveElementRequest);
                Client.OnLog("    Конструктивные элементы - выгружены.", true, LogLevel.Info);
            }
            if (!sameParams && setting.InNouseNetwork && request.InNouseNetworkRequest != null)
            {
                Service.SaveEstateObjectParamList(request.InNouseNetworkRequest);
                Client.OnLog("    Внутридомовые сети - выгружены.", true, LogLevel.Info);
            }
            if (setting.Lift && request.LiftsRequest != null)
            {
                foreach (var lift in request.LiftsRequest)
                {
                    Service.SaveLiftList(lift);
                }
                Client.OnLog($"    Лифты - выгружено {request.LiftsRequest.Count}.", true, LogLevel.Info);
            }
            Client.OnLog("    Описание дома - выгрузка завершена.", true, LogLevel.Info);
        }

        /// <summary>
        /// Moves the registry agreement to the status the local row asks for (its text is the
        /// status description). "Отозвать заявку" is handled before import, an empty status needs
        /// nothing.
        /// </summary>
        internal void AgreementTrySyncStatus(DBSetExtension.DBRow row, DataAgreement agreement, AgreementData agreementData)
        {
            if (agreementData == null)
            {
                Client.OnLog("        Обновление статуса - договор не найден в ГИС ЖКХ.");
                return;
            }
            if (string.IsNullOrEmpty(agreement.Status) || agreement.Status == ManagementAgreementStatus.RESTORATION.GetText())
            {
                Client.OnLog("        Обновление статуса не требуется.");
                return;
            }

            ManagementAgreementStatus neededStatus;
            try
            {
                neededStatus = agreement.Status.ToEnumValue<ManagementAgreementStatus>();
            }
            catch (Exception)
            {
                Client.OnLog($"        Ошибка: статус \"{agreement.Status}\" не распознан.");
                return;
            }
            Client.TryChangeAgreementStatus(agreementData, neededStatus);
        }
    }
}
