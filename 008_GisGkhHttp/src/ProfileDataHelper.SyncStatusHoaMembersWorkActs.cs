/*
 * Pushes local records to the remote housing-services system through this.Service and logs each
 * step through this.Client.OnLog. Two methods drive status changes. One compares a wanted
 * agreement status with the current one and sends placement, termination or annulment after
 * checking houses, feed modes, quality metrics and attachments. The other walks an HOA member
 * through intermediate statuses. The other methods create or update an HOA member, archive a
 * metering device, and create or edit agreement-work payments and acts before approving them.
 * Status methods stop with only a log entry when a check fails; the work import methods throw when
 * no agreement matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.AgreementWork.Act;
using GisGkhHttp.Model.AgreementWork.Payment;
using GisGkhHttp.Model.HoaMembers;
using FenveVik.Helpers;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
        /// <summary>
        /// Compares the wanted status in rso with the current status in rsoData and, when they
        /// differ, sends the one request for the wanted status. Every refusal is logged and leaves
        /// the switch through a break. After a request, rsoData.Update(this) is called so that the
        /// last log line reads rsoData.AgreementStatus after the change. rowSRC is not read here.
        /// </summary>
        internal void TrySyncRsoStatus(DBSetExtension.DBRow rowSRC, ref GisGkhHttp.Data.Rso.DataRso rso, ref GisGkhHttp.Model.Rso.RsoData rsoData)
        {
            GisGkhHttp.Model.Enums.RsoAgreementStatus rsoAgreementStatus = rso.AgreementStatus;
            GisGkhHttp.Model.Enums.RsoAgreementStatus agreementStatus = rsoData.AgreementStatus;
            bool flag;
            if (rsoAgreementStatus != agreementStatus)
            {
                // A wanted NOT_RUNNING or EXPIRED is treated as RUNNING, so it leads to a
                // placement request. The inequality test above already ran on the unmapped value,
                // so a wanted EXPIRED against a current EXPIRED sends nothing.
                if (rsoAgreementStatus.ToString() == "NOT_RUNNING" || rsoAgreementStatus.ToString() == "EXPIRED")
                    rsoAgreementStatus = GisGkhHttp.Model.Enums.RsoAgreementStatus.RUNNING;
                string str = rsoAgreementStatus.ToString();
                GisGkhHttp.Model.Rso.House.RsoHouseSearchResult rsoHouseList;
                List<GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO> feedModeDtoList;
                List<GisGkhHttp.Model.Rso.PVAFM.FeedModeHouse> feedModeHouseList;
                List<GisGkhHttp.Model.Rso.House.RsoHouseData> rsoHouseDataList;
                GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO[] rsoFeed;
                GisGkhHttp.Model.Rso.Metric.RsoMetricSearchResult rsoMetricList;
                List<GisGkhHttp.Model.Rso.Metric.RsoMetricData> rsoMetricDataList;
                List<GisGkhHttp.Model.Rso.House.RsoHouseData> rsoHouseDataList1;
                List<GisGkhHttp.Model.Rso.Metric.RsoMetricData> rsoMetricDataList1;
                GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO[] feedModeDtoArray;
                int index;
                GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO feedModeDto;
                double? volume;
                GisGkhHttp.Model.Rso.House.RsoHouseData[] elementList;
                GisGkhHttp.Model.Rso.House.RsoHouseData rsoHouseData;
                GisGkhHttp.Model.Rso.Metric.RsoMetricData[] rsoMetricDataArray;
                GisGkhHttp.Model.Rso.Metric.RsoMetricData rsoMetricData;
                GisGkhHttp.Model.Rso.Enums.DRsoFieldType valueType;
                bool? booleanValue;
                GisGkhHttp.Model.Rso.House.RsoHouseData rsoHouseData1;
                GisGkhHttp.Model.Rso.Metric.RsoMetricSearchResult rsoMetricSearchResult;
                DateTime? nullable;
                DateTime dateTime;
                // Cases are matched on the enum name. Any wanted status other than RUNNING,
                // TERMINATED or ARCHIVED, after the mapping above, reaches the default branch and
                // only logs.
                switch (str)
                {
                    case "RUNNING":
                        // Houses are requested by the version GUID, while the feed modes and
                        // metrics below are requested by the agreement GUID plus the version
                        // number.
                        rsoHouseList = this.Service.GetRsoHouseList(rsoData.VersionInfoDTO.Guid);
                        feedModeDtoList = new List<GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO>();
                        feedModeHouseList = new List<GisGkhHttp.Model.Rso.PVAFM.FeedModeHouse>();
                        rsoHouseDataList = new List<GisGkhHttp.Model.Rso.House.RsoHouseData>();
                        rsoFeed = this.Service.GetRsoFeed(rsoData.Guid, rsoData.VersionInfoDTO.VersionNumber);
                        // The completeness data for both modes is gathered before any guard runs,
                        // so these service calls are made even when a later check stops the
                        // placement.
                        if (rsoData.VolumeByAgreement)
                        {
                            feedModeDtoArray = rsoFeed;
                            index = 0;
                            while (index < feedModeDtoArray.Length)
                            {
                                feedModeDto = feedModeDtoArray[index];
                                // A feed entry counts as filled only when it has a feed mode, a
                                // unit name and a volume. The count of filled entries is compared
                                // with the length of rsoFeed further down.
                                if (feedModeDto.FeedMode != null && feedModeDto.Okei.Name != null)
                                {
                                    volume = feedModeDto.Volume;
                                    if (volume.HasValue)
                                        feedModeDtoList.Add(feedModeDto);
                                }
                                ++index;
                            }
                        }
                        else
                        {
                            elementList = rsoHouseList.ElementList;
                            index = 0;
                            while (index < elementList.Length)
                            {
                                rsoHouseData = elementList[index];
                                // The list is reused for every house and cleared first, so the
                                // count below covers only this house's service entries.
                                feedModeHouseList.Clear();
                                foreach (GisGkhHttp.Model.Rso.House.RsoHouseServiceList rsoHouseServiceList in rsoHouseData.RsoHouseServiceList)
                                {
                                    // This per-house branch checks Okei.Code, while the
                                    // agreement-level branch checks Okei.Name.
                                    if (rsoHouseServiceList.FeedMode.FeedMode != null && rsoHouseServiceList.FeedMode.Okei.Code != null)
                                    {
                                        volume = rsoHouseServiceList.FeedMode.Volume;
                                        if (volume.HasValue)
                                            feedModeHouseList.Add(rsoHouseServiceList.FeedMode);
                                    }
                                }
                                // A house is complete only when all its service entries passed.
                                // Example: 3 services with 2 volumes set gives 2 != 3, so the
                                // house is left out, and one such house fails the volume check
                                // below.
                                if (feedModeHouseList.Count<GisGkhHttp.Model.Rso.PVAFM.FeedModeHouse>() == rsoHouseData.RsoHouseServiceList.Count<GisGkhHttp.Model.Rso.House.RsoHouseServiceList>())
                                    rsoHouseDataList.Add(rsoHouseData);
                                ++index;
                            }
                        }
                        // These are agreement-level GENERAL metrics, requested with a null house
                        // GUID. rsoMetricList is only read when MetricsByAgreement is true.
                        rsoMetricList = this.Service.GetRsoMetricList(rsoData.Guid, rsoData.VersionInfoDTO.VersionNumber, "GENERAL", null);
                        rsoMetricDataList = new List<GisGkhHttp.Model.Rso.Metric.RsoMetricData>();
                        rsoHouseDataList1 = new List<GisGkhHttp.Model.Rso.House.RsoHouseData>();
                        rsoMetricDataList1 = new List<GisGkhHttp.Model.Rso.Metric.RsoMetricData>();
                        if (rsoData.MetricsByAgreement)
                        {
                            rsoMetricDataArray = rsoMetricList.ElementList;
                            index = 0;
                            while (index < rsoMetricDataArray.Length)
                            {
                                rsoMetricData = rsoMetricDataArray[index];
                                valueType = rsoMetricData.ValueType;
                                // Completeness depends on the value type. NUMBER needs a start
                                // value and a measure code, BOOLEAN needs a boolean value, and any
                                // other type needs a start value, an end value and a measure code.
                                if (valueType.ToString() == "NUMBER")
                                {
                                    if (rsoMetricData.ValueStart != null && rsoMetricData.Measure.Code != null)
                                        rsoMetricDataList1.Add(rsoMetricData);
                                }
                                else if (valueType.ToString() == "BOOLEAN")
                                {
                                    booleanValue = rsoMetricData.BooleanValue;
                                    if (booleanValue.HasValue)
                                        rsoMetricDataList1.Add(rsoMetricData);
                                }
                                else if (rsoMetricData.ValueStart != null && rsoMetricData.ValueEnd != null && rsoMetricData.Measure.Code != null)
                                    rsoMetricDataList1.Add(rsoMetricData);
                                ++index;
                            }
                        }
                        else
                        {
                            elementList = rsoHouseList.ElementList;
                            index = 0;
                            while (index < elementList.Length)
                            {
                                rsoHouseData1 = elementList[index];
                                // One metric request is made per house, so the number of service
                                // calls grows with the house count.
                                rsoMetricSearchResult = this.Service.GetRsoMetricList(rsoData.Guid, rsoData.VersionInfoDTO.VersionNumber, "GENERAL", rsoHouseData1.RootEntityGuid);
                                // The list is cleared per house so that the comparison below
                                // counts only this house's metrics.
                                rsoMetricDataList.Clear();
                                foreach (GisGkhHttp.Model.Rso.Metric.RsoMetricData rsoMetricData1 in rsoMetricSearchResult.ElementList)
                                {
                                    valueType = rsoMetricData1.ValueType;
                                    if (valueType.ToString() == "NUMBER")
                                    {
                                        if (rsoMetricData1.ValueStart != null && rsoMetricData1.Measure.Code != null)
                                            rsoMetricDataList.Add(rsoMetricData1);
                                    }
                                    else if (valueType.ToString() == "BOOLEAN")
                                    {
                                        booleanValue = rsoMetricData1.BooleanValue;
                                        if (booleanValue.HasValue)
                                            rsoMetricDataList.Add(rsoMetricData1);
                                    }
                                    else if (rsoMetricData1.ValueStart != null && rsoMetricData1.ValueEnd != null && rsoMetricData1.Measure.Code != null)
                                        rsoMetricDataList.Add(rsoMetricData1);
                                }
                                // A house is complete when every metric returned for it passed. A
                                // house with no metrics gives 0 == 0 and counts as complete.
                                if (rsoMetricSearchResult.ElementList.Count<GisGkhHttp.Model.Rso.Metric.RsoMetricData>() == rsoMetricDataList.Count<GisGkhHttp.Model.Rso.Metric.RsoMetricData>())
                                    rsoHouseDataList1.Add(rsoHouseData1);
                                ++index;
                            }
                        }
                        // This test uses the current status: placement is refused for an agreement
                        // that is already terminated or archived.
                        if (agreementStatus.ToString() == "TERMINATED" || agreementStatus.ToString() == "ARCHIVED")
                        {
                            this.Client.OnLog("  Ошибка: Невозможно разместить договор если он Аннулирован или Расторгнут", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // At least one house is required. With zero houses, both per-house
                        // comparisons below would pass as 0 == 0.
                        if (rsoHouseList.ElementList.Count<GisGkhHttp.Model.Rso.House.RsoHouseData>() == 0)
                        {
                            this.Client.OnLog("  Ошибка: Для перевода договора управления в статус \"" + rsoAgreementStatus.GetText() + "\" необходим как минимум один управляемый объекты жилищного фонда.", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // Placement needs at least one file attached to the remote agreement.
                        if (rsoData.AttachmentList.Count<GisGkhHttp.Model.Common.FileDetails>() == 0)
                        {
                            this.Client.OnLog("  Ошибка: Для перевода договора управления в статус \"" + rsoAgreementStatus.GetText() + "\" необходим как минимум один прикрепленные файл.", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // && binds tighter than ||. The feed-mode count must match when volumes are
                        // set by agreement, and the per-house comparison only counts when they are not.
                        // Example: by agreement, with 3 feed entries of which 2 are complete,
                        // placement stops.
                        if (rsoData.VolumeByAgreement && feedModeDtoList.Count<GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO>() != rsoFeed.Count<GisGkhHttp.Model.Rso.PVAFM.FeedModeDTO>() || rsoHouseDataList.Count<GisGkhHttp.Model.Rso.House.RsoHouseData>() != rsoHouseList.ElementList.Count<GisGkhHttp.Model.Rso.House.RsoHouseData>() && !rsoData.VolumeByAgreement)
                        {
                            this.Client.OnLog("  Ошибка: Для перевода договора управления в статус \"" + rsoAgreementStatus.GetText() + "\" необходимо заполнить данные плановых объемов и режимов подачи.", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // Same precedence as the volume check. Every general metric must be
                        // complete when metrics are set by agreement, and the per-house comparison
                        // only applies when they are not.
                        if (rsoData.MetricsByAgreement && rsoMetricDataList1.Count<GisGkhHttp.Model.Rso.Metric.RsoMetricData>() != rsoMetricList.ElementList.Count<GisGkhHttp.Model.Rso.Metric.RsoMetricData>() || rsoHouseDataList1.Count<GisGkhHttp.Model.Rso.House.RsoHouseData>() != rsoHouseList.ElementList.Count<GisGkhHttp.Model.Rso.House.RsoHouseData>() && !rsoData.MetricsByAgreement)
                        {
                            this.Client.OnLog("  Ошибка: Для перевода договора управления в статус \"" + rsoAgreementStatus.GetText() + "\" необходимо заполнить данные показателей качества коммунальных ресурсов.", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // All guards passed, so placement is requested for rsoData.Guid.
                        this.Client.OnLog("  Обновление статуса - текущий статус договора \"" + agreementStatus.GetText() + "\" , отправляем запрос на размещение...", true, FenveVik.Logging.LogLevel.Error);
                        this.Service.PutRsoApproval(rsoData.Guid);
                        this.Client.OnLog("  Обновление статуса - запрос на размещение отправлен.", true, FenveVik.Logging.LogLevel.Error);
                        rsoData.Update(this);
                        this.Client.OnLog("  Обновление статуса - текущий статус договора \"" + rsoData.AgreementStatus.GetText() + "\".", true, FenveVik.Logging.LogLevel.Error);
                        break;
                    case "TERMINATED":
                        // Termination needs a termination date that is later than the effective
                        // date and not later than the end date. A missing date, a date on or
                        // before the effective date, or a date after the end date all lead to the
                        // same error below. Example: effective on day 10 and ending on day 100, a
                        // termination on day 50 passes, while day 10 or day 101 fails.
                        nullable = rso.TerminationDate;
                        dateTime = rsoData.EffectiveDate;
                        // flag is true when the termination date is on or before the effective
                        // date. That case skips the inner tests and leaves canTerminate false.
                        flag = nullable.HasValue && nullable.GetValueOrDefault() <= dateTime;
                        bool canTerminate = false;
                        if (!flag)
                        {
                            nullable = rso.TerminationDate;
                            dateTime = rsoData.EndDate;
                            // With a null date this test is false, so the branch is entered and
                            // canTerminate then becomes false through HasValue.
                            if (!(nullable.HasValue ? nullable.GetValueOrDefault() > dateTime : false))
                            {
                                nullable = rso.TerminationDate;
                                canTerminate = nullable.HasValue;
                            }
                        }
                        if (!canTerminate)
                        {
                            this.Client.OnLog("  Ошибка: Невозможно расторгнуть договор, т.к. дата расторжения больше даты окончания договора", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // The reason must carry a code. rso.TerminationReason is dereferenced
                        // here, so it must not be null.
                        if (rso.TerminationReason.Code == null)
                        {
                            this.Client.OnLog("  Ошибка: Невозможно расторгнуть договор, т.к. причина расторжения не указана", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        // Only a RUNNING or EXPIRED agreement is terminated. For any other current
                        // status nothing is sent and nothing is logged.
                        if (agreementStatus.ToString() == "RUNNING" || agreementStatus.ToString() == "EXPIRED")
                        {
                            this.Client.OnLog("  Обновление статуса - текущий статус договора \"" + agreementStatus.GetText() + "\", отправляем запрос на расторжение...", true, FenveVik.Logging.LogLevel.Error);
                            // The factual termination date and the reason come from the local rso,
                            // and the agreement is identified by the remote rsoData.Guid.
                            GisGkhHttp.Model.Rso.RsoTermination rsoTermination = new GisGkhHttp.Model.Rso.RsoTermination()
                            {
                                AgreementRootGuid = rsoData.Guid,
                                TerminationReason = rso.TerminationReason,
                                FactualTerminationDate = rso.TerminationDate
                            };
                            this.Service.PutRsoTermination(rsoTermination);
                            this.Client.OnLog("  Обновление статуса - запрос на расторжение отправлен.", true, FenveVik.Logging.LogLevel.Error);
                            rsoData.Update(this);
                            this.Client.OnLog("  Обновление статуса - текущий статус договора \"" + rsoData.AgreementStatus.GetText() + "\".", true, FenveVik.Logging.LogLevel.Error);
                        }
                        break;
                    case "ARCHIVED":
                        // Annulment is refused only for DRAFT. Any other current status goes
                        // ahead, including TERMINATED.
                        if (agreementStatus.ToString() == "DRAFT")
                        {
                            this.Client.OnLog("  Ошибка: Невозможно аннулировать договор, т.к. статус договора \"Проект\"", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        if (rso.AnnulmentReason == null)
                        {
                            this.Client.OnLog("  Ошибка: Невозможно аннулировать договор, т.к. причина аннулирования не указана", true, FenveVik.Logging.LogLevel.Error);
                            break;
                        }
                        this.Client.OnLog("  Обновление статуса - текущий статус договора \"" + agreementStatus.GetText() + "\" , отправляем запрос на размещение...", true, FenveVik.Logging.LogLevel.Error);
                        // The annulment request uses rso.Guid, while placement and termination use
                        // rsoData.Guid.
                        this.Service.PutRsoAnnulment(rso.Guid, rso.AnnulmentReason);
                        this.Client.OnLog("  Обновление статуса - запрос на размещение отправлен.", true, FenveVik.Logging.LogLevel.Error);
                        rsoData.Update(this);
                        this.Client.OnLog("  Обновление статуса - текущий статус договора \"" + rsoData.AgreementStatus.GetText() + "\".", true, FenveVik.Logging.LogLevel.Error);
                        break;
                    default:
                        // Reached for a wanted DRAFT or any other status that has no request here.
                        this.Client.OnLog("  Обновление статуса - перевод в требуемый статус не доступен.", true, FenveVik.Logging.LogLevel.Error);
                        break;
                }
            }
            else
            {
                // Equal statuses need no request.
                this.Client.OnLog("  Обновление статуса - текущий статус соотвествует требуемому.", true, FenveVik.Logging.LogLevel.Error);
            }
        }

        /// <summary>
        /// Only archiving is synchronised. The local status string is compared with the display
        /// text of ARCHIVE. The device is archived only while the remote device is ACTIVE, so an
        /// already archived device gets no second request.
        /// </summary>
        internal void TrySyncDeviceStatus(GisGkhHttp.Data.Device.DataDevice dataDevice, string deviceRootGuid)
        {
            if (dataDevice.Status != GisGkhHttp.Model.Device.Enums.DeviceStatus.ARCHIVE.GetText())
                return;
            // The remote device is fetched only after the local test passes. It is then given to
            // GetArchiveData to build the archive request.
            GisGkhHttp.Model.Device.Device device = this.Service.GetDevice(deviceRootGuid);
            if (device.Status != GisGkhHttp.Model.Device.Enums.DeviceStatus.ACTIVE)
                return;
            this.Service.ArchiveMeteringDevice(dataDevice.GetArchiveData(device));
        }

        /// <summary>
        /// Creates or updates an HOA member remotely from the local hoaMember. A null hoaMemberData
        /// means no remote record exists. The method then creates one and replaces the caller's
        /// reference with a new HoaMemberData that holds only the returned GUID. rowHOAMEMBER and
        /// user are not read.
        /// </summary>
        internal void ImportHoaMember(DBSetExtension.DBRow rowHOAMEMBER, ref GisGkhHttp.Data.HoaMember.DataHoaMember hoaMember, ref GisGkhHttp.Model.HoaMembers.HoaMemberData hoaMemberData, GisGkhHttp.Model.Ppa.CurrentUser user)
        {
            if (hoaMemberData != null)
            {
                // The remote model is wrapped in the local type so that Equals compares two
                // objects of the same type.
                GisGkhHttp.Data.HoaMember.DataHoaMember dataHoaMember = new GisGkhHttp.Data.HoaMember.DataHoaMember(this, hoaMemberData);
                GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus status = dataHoaMember.Status;
                // Nothing is sent when nothing differs or when the remote record is already
                // ANNULLED or TERMINATED. In those two states local changes are skipped even when
                // they differ.
                if (hoaMember.Equals(dataHoaMember) || status.ToString() == "ANNULLED" || status.ToString() == "TERMINATED")
                {
                    this.Client.OnLog("      Данные небыли изменёны.", true, FenveVik.Logging.LogLevel.Error);
                    return;
                }
                this.Client.OnLog("      Изменения данных...", true, FenveVik.Logging.LogLevel.Error);
                // The existing remote model is passed in here, while the new-record path below
                // passes null.
                GisGkhHttp.Model.HoaMembers.HoaMemberSave createData = hoaMember.GetCreateData(hoaMemberData);
                GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus status1 = hoaMember.Status;
                // A locally PLACED member is updated and approved in one call. Any other local
                // status only updates. In both cases the returned GUID replaces the stored one.
                if (status1.ToString() == "PLACED")
                    hoaMemberData.HoaMemberGuid = this.Service.HoaMembersUpdateAndApprove(createData);
                else
                    hoaMemberData.HoaMemberGuid = this.Service.HoaMembersUpdate(createData);
                return;
            }
            Client.OnLog("      Добавления новых данных...", true, FenveVik.Logging.LogLevel.Error);
            HoaMemberSave newData = hoaMember.GetCreateData(null);
            // The ref parameter is replaced here so the caller receives the GUID of the newly
            // saved record.
            hoaMemberData = new HoaMemberData();
            GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus newStatus = hoaMember.Status;
            if (newStatus.ToString() == "PLACED")
                hoaMemberData.HoaMemberGuid = Service.HoaMembersSaveAndApprove(newData);
            else
                hoaMemberData.HoaMemberGuid = Service.HoaMembersSave(newData);
        }

        /// <summary>
        /// Moves the remote HOA member (status2) toward the local status (status1). A remote
        /// ANNULLED record is left as is. TERMINATED and ANNULLED are not sent to a DRAFT, so the
        /// loop places the record first and runs again with the remembered target. Example: wanted
        /// TERMINATED with a DRAFT remote. Pass one stores TERMINATED in str and switches to
        /// PLACED. Pass two approves and restores TERMINATED. Pass three terminates.
        /// </summary>
        internal void ImportHoaMemberTrySyncStatus(GisGkhHttp.Data.HoaMember.DataHoaMember hoaMember, HoaMemberData hoaMemberData)
        {
            GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus status1 = hoaMember.Status;
            GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus status2 = hoaMemberData.Status;
            // str holds the final target while the loop goes through PLACED first. It stays empty
            // when no detour is needed.
            var str = "";
            if (status1 != status2 && status2.ToString() != "ANNULLED")
            {
                bool repeat = true;
                while (repeat)
                {
                    // repeat is reset at the start of each pass, so a case that sets nothing ends
                    // the loop. The break statements leave only the switch.
                    repeat = false;
                    switch (status1.ToString())
                    {
                        case "PLACED":
                            // A terminated record is not placed, and the loop ends after this log.
                            if (status2.ToString() == "TERMINATED")
                            {
                                this.Client.OnLog("        Ошибка: Невозможно разместить Информацию если статус Аннулирован или Расторгнут", true, FenveVik.Logging.LogLevel.Error);
                                break;
                            }
                            this.Client.OnLog("        Обновление статуса - текущий статус \"" + status2.GetText() + "\", отправляем запрос на размещение...", true, FenveVik.Logging.LogLevel.Error);
                            // The approval returns the GUID used by the next request. status2 is
                            // set to PLACED by hand so that a later pass sees the new state
                            // without a fresh read.
                            hoaMemberData.HoaMemberGuid = this.Service.HoaMembersApprove(hoaMemberData.HoaMemberGuid, hoaMemberData.Version);
                            status2 = GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus.PLACED;
                            // When this placement was a detour, the remembered target is restored
                            // and one more pass sends it.
                            if (str == "ANNULLED")
                            {
                                status1 = GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus.ANNULLED;
                                repeat = true;
                            }
                            else if (str == "TERMINATED")
                            {
                                status1 = GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus.TERMINATED;
                                repeat = true;
                            }
                            break;
                        case "TERMINATED":
                            if (status2.ToString() == "DRAFT")
                            {
                                str = status1.ToString();
                                status1 = GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus.PLACED;
                                repeat = true;
                                break;
                            }
                            this.Client.OnLog("        Обновление статуса - текущий статус \"" + status2.GetText() + "\", отправляем запрос на прекращение...", true, FenveVik.Logging.LogLevel.Error);
                            // GetTerminateData receives the remote model, which already holds the
                            // GUID from any approval made in an earlier pass.
                            hoaMemberData.HoaMemberGuid = this.Service.HoaMembersTerminate(hoaMember.GetTerminateData(hoaMemberData));
                            break;
                        case "ANNULLED":
                            if (status2.ToString() == "DRAFT")
                            {
                                str = status1.ToString();
                                status1 = GisGkhHttp.Model.HoaMembers.Enums.HoaMemberStatus.PLACED;
                                repeat = true;
                                break;
                            }
                            this.Client.OnLog("        Обновление статуса - текущий статус \"" + status2.GetText() + "\", отправляем запрос на аннулирования...", true, FenveVik.Logging.LogLevel.Error);
                            // Annulment is sent with the local reason and the remote GUID and
                            // version.
                            hoaMemberData.HoaMemberGuid = this.Service.HoaMembersAnnulate(hoaMember.AnnulmentReason, hoaMemberData.HoaMemberGuid, hoaMemberData.Version);
                            break;
                        default:
                            this.Client.OnLog("        Обновление статуса не доступен.", true, FenveVik.Logging.LogLevel.Error);
                            break;
                    }
                }
                this.Client.OnLog("        Статус обновлён.", true, FenveVik.Logging.LogLevel.Error);
            }
            else
                this.Client.OnLog("        Обновление статуса не требуется.", true, FenveVik.Logging.LogLevel.Error);
        }

        /// <summary>
        /// Uploads one payment row. It finds the agreement by number, edits the remote payment
        /// whose period matches exactly or adds a new one, and then approves the result. It throws
        /// when no agreement can be matched.
        /// </summary>
        internal void ImportAgreementWorkPay(DBSetExtension.DBRow rowAGREEMENTWORKPAY, AgreementWorkItem[] agreementWorkList)
        {
            var payment = new GisGkhHttp.Data.AgreementWork.DataAgreementWorkPayment(this, rowAGREEMENTWORKPAY);
            // The period text is used only in the log. A missing bound prints as empty, leaving
            // just the dash next to the other date.
            var period =
                $"{payment.From?.ToShortDateString()}-{payment.To?.ToShortDateString()}";
            Client.OnLog($"Оплата за период {period} - начало выгрузки.", true, FenveVik.Logging.LogLevel.Error);
            
            AgreementWorkItem agreementWork = null;

            // A null or empty list leaves agreementWork null, which leads to the exception below.
            // When two agreements share the number, SingleOrDefault itself throws
            // InvalidOperationException.
            if (agreementWorkList != null && agreementWorkList.Length > 0)
                agreementWork = agreementWorkList.Where(p =>
                    p.Number == payment.AgreementNumber).SingleOrDefault();
            
            if (agreementWork == null) 
                throw new Exception($"Не найден договор оказания услуг №\"{payment.AgreementNumber}\", или найдено более одного договора с таким номером");
            
            // Only the payments returned by this call, made with 100 as its last argument, are
            // searched. The first one whose period start and end both equal the row's is taken.
            var awPayment = Service.GetAwPayments(agreementWork.Guid, agreementWork.VersionInfoDTO.Guid,100).Where(p =>
                p.Period.From == payment.From && p.Period.To == payment.To).FirstOrDefault();
            
            if (awPayment != null)
            {
                // An existing payment is edited with data built from both the row and the remote
                // payment, then approved again.
                AWPayment afPaymentResult = payment.GetEditData(agreementWork, awPayment);
                Service.EditAwPayment(afPaymentResult);

                // Approval takes the version GUID together with the existing payment's GUID.
                Service.ApproveAwPayment(agreementWork.VersionInfoDTO.Guid, awPayment.Guid);
            }
            else
            {
                AWPayment afPaymentResult = payment.GetCreateData(agreementWork);
                // The GUID returned for the new payment is the one passed to approval.
                string guid = Service.AddAwPayment(afPaymentResult);
                
                Service.ApproveAwPayment(agreementWork.VersionInfoDTO.Guid, guid);
            }
            Client.OnLog($"Оплата за период {period} - выгрузка завершена.", true, FenveVik.Logging.LogLevel.Error);
        }
        
        /// <summary>
        /// Uploads one act row. It matches the agreement by number and the act by number and date,
        /// then edits, adds or only approves as needed. ActDate must have a value, because .Value
        /// is read for the first log line. agreementWorkList must not be null, because Where is
        /// called on it without a check.
        /// </summary>
        internal void ImportAgreementWorkAct(DBSetExtension.DBRow rowAGREEMENTWORKACT, AgreementWorkItem[] agreementWorkList)
        {
            var act = new GisGkhHttp.Data.AgreementWork.DataAgreementWorkAct(this, rowAGREEMENTWORKACT);
            Client.OnLog($"Акт №\"{Convert.ToString(act.ActNumber)}\" от \"{Convert.ToString(act.ActDate.Value.ToString("dd.MM.yyyy"))}\" - начало выгрузки...", true, FenveVik.Logging.LogLevel.Error);
            
            // When two agreements share the number, SingleOrDefault throws
            // InvalidOperationException, so the exception below covers only the case where none
            // matches.
            AgreementWorkItem agreementWork = agreementWorkList.Where(p =>
                p.Number == act.AgreementNumber).SingleOrDefault();
            
            if (agreementWork == null) 
                throw new Exception($"Не найден договор оказания услуг №\"{act.AgreementNumber}\", или найдено более одного договора с таким номером");

            ActItems actList = Service.GetAgreementWorkActs(agreementWork.Guid, agreementWork.VersionInfoDTO.Guid, 100);
            
            // An act matches only when both number and date are equal. Single below throws if more
            // than one act matches.
            if (actList.Items.Any(p => p.Number == act.ActNumber && p.Date == act.ActDate))
            {
                var Act = actList.Items.Where(p => p.Number == act.ActNumber && p.Date == act.ActDate).Single();
                var actForSended = act.GetEditData(agreementWork, Act);
                
                // When GetEditData returns null, no edit request is sent. The remote act is then
                // only approved if it is still DRAFT.
                if (actForSended != null)
                {
                    Service.EditAgreementWorkAct(actForSended);
                    // Act approval takes the agreement root GUID, while payment approval takes the
                    // version GUID.
                    Service.ApproveAgreementWorkAct(agreementWork.Guid, actForSended.Guid);
                }
                else
                {
                    if (Act.Status == "DRAFT")
                        Service.ApproveAgreementWorkAct(agreementWork.Guid, Act.Guid);
                    else if (Act.Status == "APPROVED")
                        Client.OnLog($"Акт №\"{Convert.ToString(act.ActNumber)}\" от \"{Convert.ToString(act.ActDate.Value.ToString("dd.MM.yyyy"))}\" - соответсвует объекту в ГИС ЖКХ.", true, FenveVik.Logging.LogLevel.Error);
                    // Returns before the completion log. An act in any status other than DRAFT or
                    // APPROVED gets no request and no log line.
                    return;
                }
            }
            else
            {
                var actForSended = act.GetCreateData(agreementWork);
                var result = Service.AddAgreementWorkAct(actForSended);
                // The GUID returned for the added act is the one passed to approval.
                Service.ApproveAgreementWorkAct(agreementWork.Guid, result);
            }
            
            Client.OnLog($"Акт №\"{Convert.ToString(act.ActNumber)}\" от \"{Convert.ToString(act.ActDate.Value.ToString("dd.MM.yyyy"))}\" - выгрузка завершена.", true, FenveVik.Logging.LogLevel.Error);
        }
    }
}
