/*
 * Converts one decision of a house voting protocol between a database row, the
 * HouseManagementService type ProtocolTypeDecisionList, and plain properties. FillFromDB reads the
 * properties from RowData, and FillFromApi reads them from a received decision. SaveToDB writes
 * the properties under a protocol row that is found by house and ProtocolNumber. GetCreateData and
 * GetUpdateData build the outgoing decision from the same properties. The question kind is stored
 * as a name in the database and is matched against a fixed in-code list of reference entries when
 * sending.
 */
using GisGkhApi.HouseManagementService;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi.Data
{
  /// <summary>
  /// Each instance holds one question of one protocol. The questionsKind list is created per
  /// instance and is only read in GetCreateData.
  /// </summary>
  public class DataProtocolResult : DataBase
  {

    // виды вопросов, заранее захардкожены: https://dom.gosuslugi.ru/#!/voteResult
    // https://dom.gosuslugi.ru/nsi/#!/nsi-search/4
    List<nsiRef> questionsKind = new List<nsiRef>
    {
      new nsiRef() {Name="Реконструкция многоквартирного дома", Code="1.1", GUID="6cb13639-550c-4ad8-be58-d324c3d8081d"},
      new nsiRef() {Name="Строительство хозяйственных построек и др. зданий", Code="1.2", GUID="cbdeb5b9-14f2-4deb-936c-982f4b928948"},
      new nsiRef() {Name="Капитальный ремонт общего имущества", Code="1.3", GUID="7704e56f-d066-4207-8cbf-148fee9d5e78"},
      new nsiRef() {Name="Использование фонда капитального ремонта", Code="1.4", GUID="3ee15cda-4865-4f67-bbb3-8c85ed5609d2"},
      new nsiRef() {Name="Кредитная организация", Code="1.5", GUID="f1290188-3f73-4190-aa05-769335702dd8"},
      new nsiRef() {Name="Выбор способа формирования фонда капитального ремонта", Code="2.1", GUID="2fe62c9f-965c-4891-83ac-5872251a8a99"},
      new nsiRef() {Name="Выбор размер взноса на капитальный ремонт", Code="2.2", GUID="a0597bd9-b422-4e0e-af3e-adbc4e8ebe35"},
      new nsiRef() {Name="Выбор минимального размера фонда капитального ремонта", Code="2.3", GUID="c5e77964-0cff-490a-818c-e8f66596e710"},
      new nsiRef() {Name="Выбор лица уполномоченного на открытие специального счета", Code="2.4", GUID="a3adb991-597e-427d-a086-179e6f1bfba8"},
      new nsiRef() {Name="Получение кредита или займа на капитальный ремонт общего имущества", Code="3.1", GUID="742eb146-c3ec-41e2-a486-9be94e5413db"},
      new nsiRef() {Name="Определение существенных условий кредитного договора или договора займа", Code="3.2", GUID="ebf62a8d-35a5-46ff-8e7e-b1b7ffa4bfab"},
      new nsiRef() {Name="Получение гарантии, поручительства по кредиту или займу", Code="3.3", GUID="d823fd74-5645-4013-8815-2403cce24f67"},
      new nsiRef() {Name="Погашение за счет фонда капитального ремонта кредита или займа", Code="3.4", GUID="643f7cf9-a318-4d8c-a939-00bfea020f0e"},
      new nsiRef() {Name="Уплата процентов за пользование кредитом или займом", Code="3.5", GUID="eb67eff7-c4e2-4a6d-85ad-8579b76ce7cb"},
      new nsiRef() {Name="Оплата за счет фонда капитального ремонта расходов на получение гарантии, поручительства", Code="3.6", GUID="1aa61900-5b1c-43cf-8c17-021ad0c86f2c"},
      new nsiRef() {Name="Пределы использования земельного участка", Code="4.1", GUID="d0bf6cbd-5557-4346-9967-ed2ad520e0cd"},
      new nsiRef() {Name="Пользование общим имуществом собственников иными лицами", Code="5.1", GUID="410ee56a-e98d-4cd5-b7b4-234718b48b69"},
      new nsiRef() {Name="Определение лиц, уполномоченных на заключение договоров об использовании общего имущества", Code="6.1", GUID="af15d385-9589-4cbc-9ad1-c4aba1f2914b"},
      new nsiRef() {Name="Использование системы при проведении общего собрания собственников в форме заочного голосования", Code="7.1", GUID="a0edf35e-dee4-4b53-b556-f3e471038764"},
      new nsiRef() {Name="Определение администратора общего собрания", Code="8.1", GUID="50d1ac71-7837-4b89-8f59-5dae9d676cc2"},
      new nsiRef() {Name="Порядок приема администратором общего собрания сообщений о проведении общих собраний собственников и решений собственников", Code="9.1", GUID="9a85535d-8422-4aad-9ba1-b19753088a20"},
      new nsiRef() {Name="Продолжительность голосования в форме заочного голосования с использованием системы", Code="9.2", GUID="d2d482d3-41fd-4393-b034-a1489bc51ad8"},
      new nsiRef() {Name="Порядок финансирования расходов, связанных с созывом и организацией проведения общего собрания", Code="10.1", GUID="07b990b4-2188-4edb-bfb9-c5dae2f66a2f"},
      new nsiRef() {Name="Выбор способа управления многоквартирным домом", Code="11.1", GUID="91018a91-195c-485d-9b03-8f0d6515117e"},
      new nsiRef() {Name="Текущий ремонт общего имущества", Code="12.1", GUID="57780902-0b1f-4a02-88a1-cdb0caebf882"},
      new nsiRef() {Name="Наделение полномочиями совета многоквартирного дома", Code="13.1", GUID="9e3293de-9dd5-4dea-9291-33d94971315c"},
      new nsiRef() {Name="Наделение полномочиями председателя многоквартирного дома", Code="14.1", GUID="e32981c4-d8ce-4f98-b1ce-bca35161070f"},
      new nsiRef() {Name="Другие вопросы", Code="15.1", GUID="b7ab130e-4104-49a7-b48a-c4687d4758fe"}
    };

    /// <summary>
    /// Row-based construction, used together with FillFromDB, which throws when RowData is null.
    /// </summary>
    public DataProtocolResult(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData)
    {    
    }

    /// <summary>
    /// homeFIAS, apiData and immediatelyExport go to the base constructor unchanged; FillFromApi
    /// can later replace the house with a non-empty homeFIAS.
    /// </summary>
    public DataProtocolResult(ProfileDataHelper dataHelper, string homeFIAS, object apiData = null, bool immediatelyExport = true) : base(dataHelper, homeFIAS, apiData, immediatelyExport)
    {
    }
    /// <summary>
    /// Neither FillFromDB nor FillFromApi sets this, so the caller must assign it before SaveToDB,
    /// which uses it to find the parent protocol row.
    /// </summary>
    public string ProtocolNumber { get; set; }
    /// <summary>
    /// GetCreateData compares this against the questionsKind names without regard to case and after
    /// trimming.
    /// </summary>
    public string QuestTypeName { get; set; }
    /// <summary>
    /// Идентификатор записи в БД
    /// </summary>
    public long Id { get; set; }
    public string Question { get; set; }
    /// <summary>
    /// This count is loaded from and saved to the database, but it is neither filled from nor sent
    /// to the API.
    /// </summary>
    public int? VoiceCnt { get; set; }
    public int? VoiceTrue { get; set; }
    public int? VoiceFalse { get; set; }
    public int? VoiceNetral { get; set; }
    /// <summary>
    /// When sending, only Приняли counts as accepted; any other value is sent as not accepted.
    /// </summary>
    public ProtocolResultTypes ResultType { get; set; }
    public string GUID { get; internal set; }

    #region Работа с БД
    public override void FillFromDB()
    {
      if (RowData == null)
        throw new Exception("RowData не может быть null");

      Id = GetDBValue<long>("VOTINGPROTOKOLRES_ID");
      QuestTypeName = GetDBValue<string>("VOTINGPROTOKOLRES_QUESTTYPENAME");
      Question = GetDBValue<string>("VOTINGPROTOKOLRES_QUESTION");
      VoiceCnt = GetDBValue<int?>("VOTINGPROTOKOLRES_VOICECNT");
      VoiceTrue = GetDBValue<int?>("VOTINGPROTOKOLRES_VOICET");
      VoiceFalse = GetDBValue<int?>("VOTINGPROTOKOLRES_VOICEF");
      VoiceNetral = GetDBValue<int?>("VOTINGPROTOKOLRES_VOICEN");
      // A null result column becomes an empty string before ToEnumValue is applied, so the
      // conversion never receives null.
      ResultType = (GetDBValue<string>("VOTINGPROTOKOLRES_RESULT") ?? "").ToEnumValue<ProtocolResultTypes>();
    }

    /// <summary>
    /// Сохраняет загруженные из Api данные в БД
    /// </summary>
    public void SaveToDB()
    {

      // The parent protocol row is found or created by house and protocol number, and its id keys
      // the result row. The result row is also keyed by the question text, so each question of the
      // same protocol keeps its own row.
      DBSetExtension.DBRow row1 = Set.GetRowOrNew("VOTINGPROTOKOL", new object[]
      {
        "MKD_ID", this.MKD_ID,
        "VOTINGPROTOKOL_NUMBER", this.ProtocolNumber,
      });
      DBSetExtension.DBRow row2 = Set.GetRowOrNew("VOTINGPROTOKOLRES",
        new object[]
        {
          "VOTINGPROTOKOL_ID", row1["VOTINGPROTOKOL_ID", DBSetExtension.DBRowFieldMode.Set],
          "VOTINGPROTOKOLRES_QUESTION", this.Question,
        });

      // Every field is written even when the row already existed, so saving again with the same
      // question overwrites the earlier counts and result.
      row2["VOTINGPROTOKOLRES_QUESTTYPENAME", DBSetExtension.DBRowFieldMode.Set] = this.QuestTypeName;
      row2["VOTINGPROTOKOLRES_QUESTION", DBSetExtension.DBRowFieldMode.Set] = this.Question;
      row2["VOTINGPROTOKOLRES_VOICECNT", DBSetExtension.DBRowFieldMode.Set] = this.VoiceCnt;
      row2["VOTINGPROTOKOLRES_VOICET", DBSetExtension.DBRowFieldMode.Set] = this.VoiceTrue;
      row2["VOTINGPROTOKOLRES_VOICEF", DBSetExtension.DBRowFieldMode.Set] = this.VoiceFalse;
      row2["VOTINGPROTOKOLRES_VOICEN", DBSetExtension.DBRowFieldMode.Set] = this.VoiceNetral;
      // The result is stored as its GetText value and read back through ToEnumValue in FillFromDB.
      row2["VOTINGPROTOKOLRES_RESULT", DBSetExtension.DBRowFieldMode.Set] = this.ResultType.GetText();

      // Both rows are committed here, and the log message is written only if Save returns without
      // throwing.
      Set.Save();

      Client.OnLog($"Запись о результате голосования для протокола № {this.ProtocolNumber} добавлена в БД", true);
    }
    #endregion

    #region Работа с Api
    public override void FillFromApi(object apiData, string homeFIAS = null)
    {
      // The as-cast yields null both for a null argument and for a wrong type, so both cases reach
      // the same exception.
      ProtocolTypeDecisionList protocol = apiData as ProtocolTypeDecisionList;
      if (protocol == null)
        throw new Exception("apiData в методе FillFromApi() не может быть null и должен иметь тип ProtocolTypeDecisionList");
      // A null or empty homeFIAS keeps the house that was already set through the constructor.
      if (!string.IsNullOrEmpty(homeFIAS))
        HomeFIAS = homeFIAS;

      // A missing DecisionsType leaves QuestTypeName null instead of throwing.
      QuestTypeName = protocol.DecisionsType?.Name;
      Question = protocol.QuestionName;
      // The counts are converted to int here, and VoiceCnt is not set by this method.
      VoiceTrue = Convert.ToInt32( protocol.Agree);
      VoiceFalse = Convert.ToInt32(protocol.Against);
      VoiceNetral = Convert.ToInt32( protocol.Abstent);
      // Only voting resume M counts as accepted; N, or any other value, gives НеПриняли.
      ResultType = (protocol.votingResume == ProtocolTypeDecisionListVotingResume.M) ? ProtocolResultTypes.Приняли : ProtocolResultTypes.НеПриняли;
    }

    /// <summary>
    /// Builds the decision to send. DecisionsType is set only when QuestTypeName is non-empty. It
    /// takes the first questionsKind entry whose lower-cased name equals the lower-cased, trimmed
    /// QuestTypeName, and it stays null when nothing matches. Example: " Текущий ремонт общего
    /// имущества " matches the entry with code 12.1.
    /// </summary>
    public ProtocolTypeDecisionList GetCreateData()
    {
      var protocol = new ProtocolTypeDecisionList();
      
      // Each Specified flag tells XmlSerializer whether to write the count. A null VoiceNetral
      // gives Abstent 0 with AbstentSpecified false, so the count is left out instead of being
      // sent as zero.
      protocol.Abstent = VoiceNetral ?? 0;
      protocol.AbstentSpecified = VoiceNetral != null;
      protocol.Against = VoiceFalse ?? 0;
      protocol.AgainstSpecified = VoiceFalse != null;
      protocol.Agree = VoiceTrue ?? 0;
      protocol.AgreeSpecified = VoiceTrue != null;

      // нужно задать уже заранее известное значение даннного поля 
      // (либо из таблицы где они хранились в БД, либо заранее зашиты в коде)
      if (!string.IsNullOrEmpty(QuestTypeName))
        protocol.DecisionsType = questionsKind.FirstOrDefault(qk => qk.Name.ToLower() == QuestTypeName.ToLower().Trim());
      protocol.QuestionName = Question;

      // Mirrors the mapping in FillFromApi: Приняли becomes M, and every other result becomes N.
      protocol.votingResume = (ResultType == ProtocolResultTypes.Приняли) ?
          ProtocolTypeDecisionListVotingResume.M : ProtocolTypeDecisionListVotingResume.N;

      return protocol;
    }

    public ProtocolTypeDecisionList GetUpdateData()
    {
      // An update sends exactly the same payload as a create.
      return GetCreateData();
    }

    #endregion
  }
}
