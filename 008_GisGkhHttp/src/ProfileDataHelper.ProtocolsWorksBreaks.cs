/*
 * Pushes locally stored records (meeting protocols, organization works and services, service
 * agreements, yearly work lists, breaks and consumer appeals) to the ГИС ЖКХ service through the
 * shared Service, and logs progress through Client. Most import methods wrap a DBRow in a Data*
 * object, look up the matching remote record, and compare the two with Equals. If they are equal
 * the method logs a match and returns early. Otherwise it edits the remote record, or creates it,
 * and then signs or approves it in a second call. The Clear* methods withdraw the breaks or
 * consumer appeals of one agreement's plan for a given month and year, terminating published items
 * and deleting drafts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Data.AgreementWork;
using GisGkhHttp.Data.HouseManagment;
using GisGkhHttp.Data.NsiCustom;
using GisGkhHttp.Data.Protocol;
using GisGkhHttp.Data.QualityAndVolume.Breaks;
using GisGkhHttp.Model;
using GisGkhHttp.Model.AgreementWork;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Votes;
using GisGkhHttp.Model.Voting.Enums;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.ConsumerAppeals;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using FenveVik.Logging;
using DBSetExtension;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
        #region internal internal

        /// <summary>
        /// Выгрузка информации по протоколу общего собрания
        /// </summary>
        /// <param name="rowPROTOCOL">Запись с данными протокола</param>
        internal void ImportProtocol(DBRow rowPROTOCOL)
        {
            //Запись
            DataProtocol protocol = new DataProtocol(this, rowPROTOCOL);

            // Reading ProtocolSingDate.Value throws if the protocol has no signing date, so a
            // dated protocol is a precondition for the whole method.
            Client.OnLog(
                $"Протокол №\"{Convert.ToString(protocol.ProtocolCode)}\" от {protocol.ProtocolSingDate.Value:dd.MM.yyyy}" +
                " - начало выгрузки...", writeToDb: true);

            //Получение списка протоколов
            Votes votes = Service.GetVotes();

            // A protocol counts as already in the service only when its code, date and house FIAS
            // guid all match one voting item.
            if (votes.Items.Any(p =>
                p.ProtocolCode == protocol.ProtocolCode && p.ProtocolDate == protocol.ProtocolSingDate &&
                p.House.Address.House.HouseGuid == protocol.HouseFias))
            {
                // Single throws if the service holds more than one item with the same code, date
                // and house, so duplicates stop the import instead of choosing one.
                VotingItem existproto = votes.Items.Where(p=>
                    p.ProtocolCode == protocol.ProtocolCode && 
                    p.ProtocolDate == protocol.ProtocolSingDate &&
                    p.House.Address.House.HouseGuid == protocol.HouseFias).Single();
                // The full details are fetched, not only the list item, because the comparison and
                // the question matching below need the decisions and the protocol guid.
                VoteData result = Service.GetVoteProtocolDetails(existproto);
                DataProtocol protocolInGis = new DataProtocol(this, result);
                // If the local and remote protocols are equal, no edit or sign call is made.
                if (protocol.Equals(protocolInGis))
                {
                    Client.OnLog(
                        $"Протокол №\"{Convert.ToString(protocol.ProtocolCode)}\" от {protocol.ProtocolSingDate.Value:dd.MM.yyyy}"
                        + " - соответсвует объекту в ГИС ЖКХ.", writeToDb: true);
                    return;
                }

                // Builds the full payload from local data and then carries remote identities over
                // to it question by question.
                VoteNew updatedProtocol = protocol.GetCreateData();
                int questionNumber = 1;
                foreach (MadeDecision question in updatedProtocol.MadeDecisionList)
                {
                    // Questions are matched by exact QuestionName. The first remote decision with
                    // that name supplies its Guid and keeps its number, so those decisions are
                    // edited instead of duplicated.
                    MadeDecision existQuestion =
                        result.MadeDecisionList.Where(p => p.Question.QuestionName == question.Question.QuestionName)
                            .FirstOrDefault();
                    // An unmatched question takes its position in the list as its number. The
                    // counter advances for every question, matched or not. For example, with three
                    // local questions where only the second matches a remote question numbered 5,
                    // the numbers become 1, 5, 3.
                    if (existQuestion?.Question != null)
                    {
                        question.Guid = existQuestion.Guid;
                        question.Question.QuestionNumber = existQuestion.Question.QuestionNumber;
                    }
                    else
                        question.Question.QuestionNumber = questionNumber;

                    questionNumber++;
                }

                // The remote ProtocolGuid tells the edit calls which protocol to change.
                updatedProtocol.ProtocolGuid = result.ProtocolGuid;

                // Drafts and protocols in editing go through EditVoting, and signed protocols go
                // through ChangeVoting. For any other status no edit call is made, but VoteSign
                // still runs.
                if (protocolInGis.Status == VotingProtocolStatusEnum.DRAFT)
                {
                    Service.EditVoting(updatedProtocol);
                }
                else if (protocolInGis.Status == VotingProtocolStatusEnum.SIGNED)
                {
                    Service.ChangeVoting(updatedProtocol);
                }
                else if (protocolInGis.Status == VotingProtocolStatusEnum.EDITING)
                {
                    Service.EditVoting(updatedProtocol);
                }

                // The remote protocol is signed after each update, whichever edit call ran.
                Service.VoteSign(result.ProtocolGuid);
            }
            else
            {
                VoteNew updatedProtocol = protocol.GetCreateData();
                // A new protocol has no remote questions, so its questions are numbered 1 to n in
                // list order.
                int questionNumber = 1;
                foreach (MadeDecision question in updatedProtocol.MadeDecisionList)
                {
                    question.Question.QuestionNumber = questionNumber++;
                }

                // AddVoting returns the created protocol, and its guid is needed to sign it
                // straight away.
                string newProtocolGuid = Service.AddVoting(updatedProtocol).ProtocolGuid;

                Service.VoteSign(newProtocolGuid);
            }

            Client.OnLog(
                $"Протокол №\"{Convert.ToString(protocol.ProtocolCode)}\" от {protocol.ProtocolSingDate.Value:dd.MM.yyyy}" +
                " - выгрузка завершена.", writeToDb: true);
        }


        /// <summary>
        /// Выгрузка работ\услуг организации
        /// </summary>
        /// <param name="rowMKDCOMPLETEWORKTYPEG">Данные по с работиме\услугами</param>
        internal void ImportOrganizationWork(DBRow rowMKDCOMPLETEWORKTYPEG)
        {
            // Entries come from the "OrganizationWork" group together with their children. The
            // whole tree is also passed to the payload builders below.
            DataOrganizationWork orgWork = new DataOrganizationWork(this, rowMKDCOMPLETEWORKTYPEG);
            string parentGroupOrg = "OrganizationWork";
            NsiDefaultType[] tree = Service.GetOrgNsiRootsAndChilds(parentGroupOrg);
            // Remote entries are matched by comparing FieldValue2, as a string, with the local
            // service name. Several entries with the same name can match, for example an active
            // one and deleted ones.
            List<NsiDefaultType> exist = tree.Where(p => p.FieldValue2.ToString() == orgWork.ServiceName).ToList();

            // With no remote entry, only an active local work is added. Adding an inactive one is
            // refused with an exception.
            if (exist.Count() == 0)
            {
                //Проверка на актуальность
                if (orgWork.Status == NsiStatus.ACTIVE)
                {
                    // An empty guid is passed because the entry is new. ClearFieldsForCreate then
                    // prepares the payload for the add call.
                    OrgServiceCreateOrEditData createData = orgWork.GetCreateOrEditData(tree, "");
                    createData.ClearFieldsForCreate();
                    Service.OrgServiceAdd(createData);
                }
                else throw new Exception("Невозможно добавить неактуальную работу/услугу организации " + orgWork.ServiceName);
            }
            else
            {
                // SingleOrDefault throws if more than one active entry has the same name. Among
                // deleted entries, the first one found is used.
                NsiDefaultType existactive = exist.Where(p => p.Status == NsiStatus.ACTIVE).SingleOrDefault();
                NsiDefaultType existdeleted = exist.Where(p => p.Status == NsiStatus.DELETED).FirstOrDefault();
                // An active local work updates the active remote entry if there is one. Otherwise
                // it restores a deleted entry and then edits it.
                if (orgWork.Status == NsiStatus.ACTIVE)
                {
                    if (existactive != null)
                    {
                        //Обновляем
                        OrgServiceCreateOrEditData editData = orgWork.GetCreateOrEditData(tree, existactive.Guid);
                        editData.ClearFieldsForEdit();
                        Service.OrgServiceEdit(editData);
                    }
                    else
                    {
                        //Восстанавливаем
                        OrgServiceRecoverData recoverData = orgWork.GetRecoverData(existdeleted.Guid);
                        Service.OrgServiceRestore(recoverData);
                        // The entry returned by Update, which is given the name, group and ACTIVE
                        // status, replaces the deleted one, and its Guid is used to build the
                        // edit.
                        existdeleted = existdeleted.Update(this, orgWork.ServiceName, parentGroupOrg, NsiStatus.ACTIVE);
                        OrgServiceCreateOrEditData editData = orgWork.GetCreateOrEditData(tree, existdeleted.Guid);
                        editData.ClearFieldsForEdit();
                        Service.OrgServiceEdit(editData);
                    }
                }
                else
                {
                    //Удаляем
                    if (existactive != null)
                    {
                        OrgServiceCreateOrEditData editData = orgWork.GetCreateOrEditData(tree, existactive.Guid);
                        editData.ClearFieldsForEdit();
                        Service.OrgServiceEdit(editData);
                        existactive = existactive.Update(this, orgWork.ServiceName, parentGroupOrg, NsiStatus.ACTIVE);
                        OrgServiceRemovalData removeData = orgWork.GetDeleteData(existactive.Guid);
                        Service.OrgServiceRemove(removeData);
                    }
                }
            }
        }

        /// <summary>
        /// Выгрузка Договоров на оказание услуг по управлению МКД
        /// </summary>
        /// <param name="rowAGREEMENTWORK">Строка с даннными</param>
        internal void ImportAgreementWork(DBRow rowAGREEMENTWORK, AgreementWorkItem[] agreementWorksGis)
        {
            // The caller supplies the remote agreement list, so this method makes no lookup call
            // of its own.
            DataAgreementWork agreement = new DataAgreementWork(this, rowAGREEMENTWORK);

            Client.OnLog(
                $"Договор оказания услуг №\"{ Convert.ToString(agreement.Number) }\"" +
                " - начало выгрузки...", writeToDb: true);


            // Agreements are matched by Number only. Single throws if the list holds more than one
            // agreement with that number.
            if (agreementWorksGis.Any(p => p.Number == agreement.Number))
            {
                AgreementWorkItem existingItem = agreementWorksGis.Where(p => p.Number == agreement.Number).Single();
                DataAgreementWork existingData = new DataAgreementWork(this, existingItem);

                if (agreement.Equals(existingData))
                {
                    Client.OnLog(
                        $"Договор оказания услуг №\"{ Convert.ToString(agreement.Number) }\"" +
                        " - соответсвует объекту в ГИС ЖКХ.", writeToDb: true);
                    return;
                }

                // GetEditData receives the remote item, so the edit is built against it.
                Service.EditAgreementWork(agreement.GetEditData(existingItem));
            }
            else
            {
                Service.AddAgreementWork(agreement.GetCreateData());
            }

            Client.OnLog(
                $"Договор оказания услуг №\"{ Convert.ToString(agreement.Number) }\"" +
                " - выгрузка завершена.", writeToDb: true);
        }
        #region WorkList

        internal void ImportWorkList(DBRow workListRow, HouseInfo[] houses, OrgServiceData[] allWorks)
        {
            // The period in the log messages is printed as month.year for both ends.
            DataWorkList workList = new DataWorkList(this, workListRow);
            Client.OnLog(
                $"Перечень за период \"{workList.StartPeriodMonth}.{workList.StartPeriodYear}-{workList.EndPeriodMonth}.{workList.EndPeriodYear}\"" +
                $" - начало выгрузки...", writeToDb: true);

            //Дом
            HouseInfo house = houses.Where(p => p.Address.House.HouseGuid == workList.HomeFias && p.HouseType.Code == "1").SingleOrDefault();
            // The house must be unique among the given houses, matched by FIAS guid and type code
            // "1". SingleOrDefault throws on duplicates, and a missing house throws here.
            if (house == null)
                throw new Exception("Не найден Многоквартирный дом с ФИАС: \"" + workList.HomeFias + "\"");

            HouseData fullHouse = Service.GetHouse(house);
            WorkListSearchResult existsWorkLists = Service.GetWorkLists(house.Guid);

            // The existing list is matched on the month and year of both ends of its period.
            // Terminated lists are ignored, so a terminated list with the same period leads to a
            // new one being created.
            WorkList exists = existsWorkLists.Items
                .Where(p => p.Period.From.Month == workList.StartPeriodMonth &&
                            p.Period.From.Year == workList.StartPeriodYear &&
                            p.Period.To.Month == workList.EndPeriodMonth &&
                            p.Period.To.Year == workList.EndPeriodYear &&
                            p.Status != WorkListStatus.TERMINATED).SingleOrDefault();

            //Проверка правильности даты.
            if (!workList.CheckingDates(fullHouse, allWorks))
            {
                // The check runs before any change is sent, so a period that fails CheckingDates
                // leaves the remote lists untouched.
                throw new Exception("Выполнение операции невозможно. " +
                                    "Указанный период перечня не входит в период управления домом по информации, " +
                                    "размещенной в реестре лицензий. " +
                                    "Проверьте даты на соответствие."
                );
            }

            // The update path needs both a non-empty search result and a matching list that is not
            // terminated.
            if (existsWorkLists.Total != 0 && exists != null)
            {
                DataWorkList existsDataWorkList =
                    new DataWorkList(this, exists, fullHouse.Address.House.HouseGuid);
                if (workList.Equals(existsDataWorkList))
                {
                    Client.OnLog(
                        $"Перечень за период \"{workList.StartPeriodMonth}.{workList.StartPeriodYear}-{workList.EndPeriodMonth}.{workList.EndPeriodYear}\"" +
                        $" - соответсвует объекту в ГИС ЖКХ.", writeToDb: true);
                    return;
                }

                WorkList update = workList.GetCreateData(house, allWorks);
                // The remote list is moved to draft before the edit and approved again after it.
                // The payload takes over its Guid and LastUpdateDate, and the OrganizationGuid and
                // ReadOnly fields are cleared.
                exists.ToDraft(this);
                update.Guid = exists.Guid;
                update.LastUpdateDate = exists.LastUpdateDate;
                update.OrganizationGuid = null;
                update.ReadOnly = null;
                Service.WorkListAddOrEdit(update);
                exists.ToApprove(this);
            }
            else
            {
                WorkList createData = workList.GetCreateData(house, allWorks);

                // Lists that overlap the new period are found through IsInRange, with each end
                // turned into the first day of its month. For example, a period from March to May
                // of one year is checked against the first of March and the first of May. The
                // .Value reads throw if the payload has no year or month.
                WorkList[] expectedToExpires = existsWorkLists.Items
                    .Where(p =>
                        p.IsInRange(new DateTime(createData.Period.From.Year.Value, createData.Period.From.Month.Value, 1),
                            new DateTime(createData.Period.To.Year.Value, createData.Period.To.Month.Value, 1))
                        )
                    .ToArray();

                if (expectedToExpires.Length != 0)
                {
                    // Overlapping lists are terminated before the new one is added.
                    foreach (WorkList t in expectedToExpires)
                    {
                        t.ToTerminate(this);
                    }
                }

                // The add call here does not give back the new guid. The lists are therefore
                // fetched again, and the new list is found by the same period-and-status match.
                // Single throws unless exactly one list matches, and the match is then approved.
                Service.WorkListAddOrEdit(createData);
                WorkListSearchResult allWorkLists = Service.GetWorkLists(house.Guid);
                allWorkLists.Items.Where(p =>
                    p.Period.From.Month == createData.Period.From.Month &&
                    p.Period.From.Year == createData.Period.From.Year &&
                    p.Period.To.Month == createData.Period.To.Month &&
                    p.Period.To.Year == createData.Period.To.Year &&
                    p.Status != WorkListStatus.TERMINATED).Single()
                    .ToApprove(this);
            }

            Client.OnLog(
                $"Перечень за период \"{workList.StartPeriodMonth}.{workList.StartPeriodYear}-{workList.EndPeriodMonth}.{workList.EndPeriodYear}\"" +
                $" - выгрузка завершена.", writeToDb: true);
        }

        #endregion

        #region Quality&Volume

        /// <summary>
        /// Очищает период и причину перерыва в плане оказания государственных услуг
        /// </summary>
        /// <param name="currentAgreement"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        internal void ClearBreakPeriod(AgreementInfo currentAgreement, int month, int year)
        {
            // The plan is matched by agreement guid, month and year. SingleOrDefault throws if
            // more than one plan matches, and a missing plan means there is nothing to clear.
            PublicServiceVolumeAndQualityInformationInfo plan =
                    Service.GetPublicServiceVolumeAndQualityInformationList(null, null)
                        .Where(p => p.AgreementInfo.Guid == currentAgreement.Guid &&
                                    p.InformationMonth == month && p.InformationYear == year)
                        .SingleOrDefault();
            if (plan == null)
                return;

            // Only breaks whose agreement guid and number both match are touched. ToList gathers
            // them before any terminate or remove call runs.
            foreach (RegistrationPeriodBreakInfo existBreak in Service.GetRegistrationPeriodBreaks(plan.Guid).Where(p=>p.AgreementInfo.Guid == currentAgreement.Guid && p.AgreementInfo.Number == currentAgreement.Number).ToList())
            {
                // Published breaks are terminated with a reason text, and drafts are deleted.
                // Breaks in any other status are left as they are.
                if (existBreak.Status == "PUBLISHED")
                    Service.TerminateRegistrationPeriodBreak(plan.Guid, existBreak.Guid, "Обновление информации");
                else if (existBreak.Status == "DRAFT")
                    Service.RemoveRegistrationPeriodBreak(plan.Guid, existBreak.Guid);
            }
        }

        internal void ImportBreak(DBRow rowBREAK, AgreementInfo currentAgreement)
        {
            DataBreak dataBreak = new DataBreak(this, rowBREAK);

            // Here the plan is matched by agreement guid only, without month or year.
            // SingleOrDefault throws if the agreement has several plans.
            PublicServiceVolumeAndQualityInformationInfo exists =
                Service.GetPublicServiceVolumeAndQualityInformationList(null, null)
                .Where(p => p.AgreementInfo.Guid == currentAgreement.Guid)
                .SingleOrDefault();

            if (exists == null)
            {
                // If the agreement has no plan, one is created. The list is then fetched again,
                // because the add call's result is not used to get the new plan's guid.
                Service.AddPublicServiceVolumeAndQualityInformation(new PublicServiceVolumeAndQualityInformationAdd(){ AgreementInfo =  currentAgreement});

                exists =
                    Service.GetPublicServiceVolumeAndQualityInformationList(null, null)
                        .Where(p => p.AgreementInfo.Guid == currentAgreement.Guid)
                        .SingleOrDefault();
            }

            //Данные на импорт
            DataBreak dataBreakImport = new DataBreak(this, rowBREAK);

                // The break is created under the plan's guid for the current agreement.
                RegistrationPeriodBreakAdd add = dataBreakImport.GetCreateData(exists.Guid, currentAgreement);

                // The guid returned by the add call is used at once to approve the new break.
                string newBregGuid = Service.AddRegistrationPeriodBreak(exists.Guid, add);
                Service.ApproveRegistrationPeriodBreak(exists.Guid, newBregGuid);
        }

        /// <summary>
        /// Очищает период и сведения об обращения потребителей в плане оказания услуг
        /// </summary>
        /// <param name="currentAgreement"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        internal void ClearAppealPeriod(AgreementInfo currentAgreement, int month, int year)
        {
            // Unlike ClearBreakPeriod, a null agreement stops here with an exception, before its
            // Guid is read in the lookup.
            if (currentAgreement == null)
                throw new Exception("Не найден договор");

            PublicServiceVolumeAndQualityInformationInfo plan =
                Service.GetPublicServiceVolumeAndQualityInformationList(null, null)
                    .Where(p => p.AgreementInfo.Guid == currentAgreement.Guid &&
                                p.InformationMonth == month && p.InformationYear == year)
                    .SingleOrDefault();

            // A missing plan for that month and year means there are no appeals to clear.
            if (plan == null) return;

            // Appeals are filtered on AgreemetInfo by guid and number. The same
            // terminate-or-delete rule as for breaks is then applied, and appeals in other
            // statuses are left unchanged.
            foreach (ConsumerAppealInfo existsConsumerAppeal in
                Service.GetConsumerAppeals(plan.Guid).Where(p => p.AgreemetInfo.Guid == currentAgreement.Guid && p.AgreemetInfo.Number == currentAgreement.Number)
                    .ToList())
            {
                if (existsConsumerAppeal.Status == "PUBLISHED")
                    Service.TerminateConsumerAppeal(plan.Guid, existsConsumerAppeal.Guid, "Обновление информации");
                else if (existsConsumerAppeal.Status == "DRAFT")
                    Service.RemoveConsumerAppeal(plan.Guid, existsConsumerAppeal.Guid);
            }
        }

        #endregion

        #endregion


    }
}
