// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.HouseManagementService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountIndType {
        /// <summary>
        /// This is a value-type element with no Specified companion, so XmlSerializer always writes
        /// it. An unset value goes out as DateTime.MinValue, and an element absent on read leaves
        /// that same default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime DateOfBirth { get; set; }
        /// <summary>
        /// FirstName, Patronymic and Surname are strings, so each one left null is omitted from the
        /// XML, while DateOfBirth and Sex are always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string FirstName { get; set; }
        /// <summary>
        /// The runtime type picks the element name: an ID object is written as ID and a string as
        /// SNILS. Assigning any other type makes serialization throw. After reading, callers have
        /// to test the type of Item to learn which of the two came back.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ID", typeof(ID), Order=2)][System.Xml.Serialization.XmlElementAttribute("SNILS", typeof(string), Order=2)] public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string Patronymic { get; set; }
        /// <summary>
        /// Enum values go into the XML as their member names. There is no SexSpecified, so an unset
        /// value is written as M, the first member and so the default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public Sex Sex { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string Surname { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountReasonsImportType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// XmlElement on an array writes one Accommodation element per entry, side by side with no
        /// wrapping element; a null or empty array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public AccountTypeAccommodation[] Accommodation { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name; the null-conditional call does nothing when
        /// no handler is attached. The event is not part of the XML, since XmlSerializer handles
        /// only public properties and fields.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountTypeAccommodation {
        /// <summary>
        /// Each accommodation names its house by FIASHouseGuid, the same kind of key that
        /// exportAccountRequest and exportHouseRequest take to select a house.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountTypePayerInfo {
        /// <summary>
        /// Ind maps to AccountIndType and Org to RegOrgVersionType. The two types differ, so the
        /// runtime type alone decides the element name and no choice identifier is needed.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Ind", typeof(AccountIndType), Order=0)][System.Xml.Serialization.XmlElementAttribute("Org", typeof(RegOrgVersionType), Order=0)] public object Item { get; set; }
        /// <summary>
        /// This bool has no Specified flag, so it is always written and goes out as false when
        /// unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool IsRenter { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AnnulmentType : System.ComponentModel.INotifyPropertyChanged {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ReasonOfAnnulment { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ApartmentHouseUOTypeBasicCharacteristicts {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool CulturalHeritage { get; set; }
        /// <summary>
        /// XmlSerializer pairs this flag with CulturalHeritage by name. It writes CulturalHeritage
        /// only when the flag is true, and sets the flag when the element is read. Leaving the flag
        /// false drops the element even when CulturalHeritage is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CulturalHeritageSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string FIASHouseGuid { get; set; }
        /// <summary>
        /// The floor count is carried as a string, so no numeric range applies to it here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string FloorCount { get; set; }
        /// <summary>
        /// Items holds the cadastral entries. ItemsElementName is kept out of the XML by XmlIgnore
        /// and holds one ItemsChoiceType6 value for each entry. The premise request types use the
        /// same pair, and DataResidentalPremise fills both arrays together through its SetCadastral
        /// callbacks.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType6[] ItemsElementName { get; set; }
        /// <summary>
        /// Repeated OGFData elements, each a code with its value; a null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public OGFData[] OGFData { get; set; }
        /// <summary>
        /// OKTMO is a reference in the base namespace whose one mapped member is the lowercase code
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public OKTMORefType OKTMO { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public nsiRef OlsonTZ { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=9)] public nsiRef State { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=10)] public decimal TotalSquare { get; set; }
        /// <summary>
        /// With TotalSquareSpecified false the decimal is not sent at all. A reader sees the flag
        /// true only when the export held the element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSquareSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=12)] public short UsedYear { get; set; }
        /// <summary>
        /// The same Specified rule holds for the short year: 0 with the flag false writes nothing,
        /// while a set flag writes the year even when it is 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsedYearSpecified { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ApprovalType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// This bool has no Specified flag: it is always serialized, as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool Approval { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Attachment {
        /// <summary>
        /// GUID of a file held by the portal; AttachmentType wraps it together with a name, a
        /// description and a hash.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string AttachmentGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class AttachmentType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// ContractAttachment and AttachmentCharter are arrays of this type.
        /// DataSupplyResourceContractContext passes each ContractAttachment entry to
        /// DataHelper.DownloadAttachment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public Attachment Attachment { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Name { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Description { get; set; }
        /// <summary>
        /// AttachmentHASH is a plain string; these classes neither compute nor check it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string AttachmentHASH { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BaseServiceCharterType {
        /// <summary>
        /// A bool element named after the property, Item. It is always written, as false when
        /// unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BaseServiceType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// XmlAttribute puts Id on the element itself rather than in a child element, and a null Id
        /// is left off. The request types that derive from BaseType carry it on their root element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BlockUpdateRSOType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterDateDetailsType {
        /// <summary>
        /// Three optional parts; each one that is null is left out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public CharterDateDetailsTypePaymentDocumentInterval PaymentDocumentInterval { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public CharterDateDetailsTypePaymentInterval PaymentInterval { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public CharterDateDetailsTypePeriodMetering PeriodMetering { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterDateDetailsTypePaymentDocumentInterval {
        /// <summary>
        /// Declared dynamic, so member access on it is bound only at run time: a misspelled member
        /// fails when it runs, not when it compiles. To the serializer it is an object-typed
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public dynamic Item { get; set; }
        /// <summary>
        /// This bool has no Specified flag, so it is always written, as false when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool Item1 { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.Item1ChoiceType2 Item1ElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterDateDetailsTypePaymentInterval {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public dynamic Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool Item1 { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.Item1ChoiceType3 Item1ElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterDateDetailsTypePeriodMetering {
        /// <summary>
        /// Both ends of the metering period use DeviceMeteringsDaySelectionType, which holds an
        /// IsNextMonth flag and an Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.DeviceMeteringsDaySelectionType EndDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public GisGkhApi.HouseManagementService.DeviceMeteringsDaySelectionType StartDate { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterExportType : System.ComponentModel.INotifyPropertyChanged {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AttachmentType[] AttachmentCharter { get; set; }
        /// <summary>
        /// The charter date is always written; an unset value goes out as DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public System.DateTime Date { get; set; }
        /// <summary>
        /// CharterExportType mirrors CharterType, but its MeetingProtocol is a separate class with
        /// the same two choices. Values therefore cannot be assigned from one to the other without
        /// copying.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public CharterDateDetailsType DateDetails { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public CharterExportTypeMeetingProtocol MeetingProtocol { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterExportTypeMeetingProtocol {
        /// <summary>
        /// Entries may mix both kinds, written in array order: an AttachmentType entry becomes
        /// ProtocolMeetingOwners and a string entry becomes VotingProtocolGUID. For example, {
        /// attachment, "guid" } yields one element of each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProtocolMeetingOwners", typeof(AttachmentType), Order=0)][System.Xml.Serialization.XmlElementAttribute("VotingProtocolGUID", typeof(string), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterPaymentsInfoType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    /// <summary>
    /// Values are written and read as the member names Annul, Approved or Terminated. The numbers
    /// follow declaration order from 0, so default(CharterStatus) is Annul. Reading any other text
    /// makes deserialization fail.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum CharterStatus {
        Annul,
        Approved,
        Terminated,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterType : System.ComponentModel.INotifyPropertyChanged {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AttachmentType[] AttachmentCharter { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public System.DateTime Date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public CharterDateDetailsType DateDetails { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public CharterTypeMeetingProtocol MeetingProtocol { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterTypeMeetingProtocol {
        [System.Xml.Serialization.XmlElementAttribute("ProtocolMeetingOwners", typeof(AttachmentType), Order=0)][System.Xml.Serialization.XmlElementAttribute("VotingProtocolGUID", typeof(string), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class CommonResultType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractPaymentsInfoType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractServiceType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The service period and type: both dates are always written, and the service type is
        /// omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime EndDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public nsiRef ServiceType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime StartDate { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    /// <summary>
    /// Seven statuses, carried in the XML by name. A ContractStatus value that was never set holds
    /// 0, which is Annul rather than Project.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ContractStatus {
        Annul,
        ApprovalProcess,
        Approved,
        Project,
        Rejected,
        Reviewed,
        Terminated,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// ContractType collects the data of a contract: attachments, base reference, date details,
        /// number, dates, protocol and validity.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.ContractTypeAgreementAttachment[] AgreementAttachment { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public AttachmentType[] ContractAttachment { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public nsiRef ContractBase { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public DateDetailsType DateDetails { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string DocNum { get; set; }
        /// <summary>
        /// EffectiveDate, PlanDateComptetion and SigningDate are DateTime with no Specified flags,
        /// so all three are always sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public System.DateTime EffectiveDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public bool Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemChoiceType2 ItemElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public System.DateTime PlanDateComptetion { get; set; }
        /// <summary>
        /// Protocol is omitted when null; when it is set, each of its Items entries has to be a
        /// ProtocolAdd object.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)] public ContractTypeProtocol Protocol { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=10)] public System.DateTime SigningDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=11)] public ContractTypeValidity Validity { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractTypeProtocol {
        /// <summary>
        /// Only one element name is mapped, so every entry goes out as ProtocolAdd. An entry of any
        /// other type makes serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProtocolAdd", typeof(ContractTypeProtocolProtocolAdd), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractTypeProtocolProtocolAdd {
        /// <summary>
        /// Four of the names share AttachmentType, so the type cannot choose among them.
        /// XmlChoiceIdentifier makes the serializer take each name from ItemsElementName at the
        /// same index instead. For example, Items { attachment, "0123" } with ItemsElementName {
        /// ProtocolOK, PurchaseNumber } writes a ProtocolOK element followed by a PurchaseNumber
        /// element. The two arrays have to match in length and order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProtocolBuildingOwner", typeof(AttachmentType), Order=0)][System.Xml.Serialization.XmlElementAttribute("ProtocolMeetingBoard", typeof(AttachmentType), Order=0)][System.Xml.Serialization.XmlElementAttribute("ProtocolMeetingOwners", typeof(AttachmentType), Order=0)][System.Xml.Serialization.XmlElementAttribute("ProtocolOK", typeof(AttachmentType), Order=0)][System.Xml.Serialization.XmlElementAttribute("PurchaseNumber", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public dynamic[] Items { get; set; }
        /// <summary>
        /// ItemsChoiceType5 has one member for each name above, spelled the same. XmlIgnore keeps
        /// this array itself out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType5[] ItemsElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractTypeValidity {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class DateDetailsType {
        /// <summary>
        /// Same three-part layout as CharterDateDetailsType, but with its own nested classes;
        /// ContractType.DateDetails uses this one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public DateDetailsTypePaymentDocumentInterval PaymentDocumentInterval { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public DateDetailsTypePaymentInterval PaymentInterval { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public DateDetailsTypePeriodMetering PeriodMetering { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class DateDetailsTypePaymentDocumentInterval {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public dynamic Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool Item1 { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.Item1ChoiceType Item1ElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class DateDetailsTypePaymentInterval {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public dynamic Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool Item1 { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.Item1ChoiceType1 Item1ElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class DateDetailsTypePeriodMetering {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.DeviceMeteringsDaySelectionType EndDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public GisGkhApi.HouseManagementService.DeviceMeteringsDaySelectionType StartDate { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class DeviceMeteringsDaySelectionType {
        /// <summary>
        /// This bool has no Specified flag, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool IsNextMonth { get; set; }
        /// <summary>
        /// Another dynamic member: object-typed to the serializer, and late-bound for the code that
        /// reads it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public dynamic Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// An error entry as it comes back in a result. Description, ErrorCode and StackTrace are
        /// strings, each null when the response leaves it out. The result classes list ErrorMessage
        /// among the element choices of their Items, so a result can hold error entries in place of
        /// data.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class GKNRelationshipStatusType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class GKN_EGRP_KeyExportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// A single Item with an ItemsChoiceType6 value beside it; it is the one-entry counterpart
        /// of the Items pair in GKN_EGRP_KeyType below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType6 ItemElementName { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class GKN_EGRP_KeyType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Items and ItemsElementName are set together: entry i of the name array belongs to entry
        /// i of Items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType6[] ItemsElementName { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// Header fields that RequestHeader and ResultHeader inherit: the message date, which is
        /// always written, and MessageGUID, which is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class HouseBasicRSOType {
        /// <summary>
        /// House data for the resource supplier form: the FIAS GUID, Items named through
        /// ItemsChoiceType13, OKTMO and the time zone reference.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemsChoiceType13[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public OKTMORefType OKTMO { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public nsiRef OlsonTZ { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class HouseBasicUpdateRSOType {
        /// <summary>
        /// Same members as HouseBasicRSOType, but a separate class, so an object of one cannot be
        /// used where the other is expected.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemsChoiceType13[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public OKTMORefType OKTMO { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public nsiRef OlsonTZ { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ID {
        /// <summary>
        /// Identity document: IssueDate is always written, while Number, Series and Type are
        /// written only when not null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime IssueDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Number { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Series { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public nsiRef Type { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ImportResult {
        /// <summary>
        /// A response body mixes ErrorMessage entries, in the base namespace, with CommonResult
        /// entries. The two types differ, so each entry's type sets its element name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("CommonResult", typeof(ImportResultCommonResult), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ImportResultCommonResult {
        /// <summary>
        /// The GUID carried by each CommonResult entry of an import response.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string GUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ImprintAgreementType {
        /// <summary>
        /// The agreement date is always written; the agreement number is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime AgreementDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string AgreementNumber { get; set; }
    }
    /// <summary>
    /// This enum has one member, so default(ItemsChoiceType4) is FIASHouseGuid and a new
    /// ItemsChoiceType4[n] already names all n entries FIASHouseGuid.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ItemsChoiceType4 {
        FIASHouseGuid,
    }
    /// <summary>
    /// One member for each element name on ContractTypeProtocolProtocolAdd.Items, spelled the same,
    /// which XmlChoiceIdentifier relies on to match names. The default value is
    /// ProtocolBuildingOwner, the first member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ItemsChoiceType5 {
        ProtocolBuildingOwner,
        ProtocolMeetingBoard,
        ProtocolMeetingOwners,
        ProtocolOK,
        PurchaseNumber,
    }
    /// <summary>
    /// Names for the cadastral entries of houses and premises. default(ItemsChoiceType6) is
    /// No_RSO_GKN_EGRP_Registered, so a name array created with new and never filled names every
    /// entry that way.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ItemsChoiceType6 {
        No_RSO_GKN_EGRP_Registered,
        CadastralNumber,
        RSO_GKN_EGRP_Registered,
    }
    /// <summary>
    /// Same single-member layout as ItemsChoiceType4, used by
    /// exportStatusPublicPropertyContractRequest; new ItemsChoiceType9[2] gives two FIASHouseGuid
    /// names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ItemsChoiceType9 {
        FIASHouseGuid,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class LiftExportType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ManageObjectType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The house and its period: StartDate is always written, while EndDate is written only
        /// when EndDateSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public System.DateTime EndDate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool EndDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime StartDate { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class MeteringDeviceBasicCharacteristicsType {
        /// <summary>
        /// The commissioning and first verification dates are optional through their Specified
        /// flags. The number and stamp are strings, left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime CommissioningDate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CommissioningDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime FirstVerificationDate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool FirstVerificationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string MeteringDeviceNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string MeteringDeviceStamp { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class OGFData {
        /// <summary>
        /// A code plus a value; the value holds one object alongside an ItemChoiceType5 tag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public GisGkhApi.HouseManagementService.OGFDataValue Value { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class OGFDataValue {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemChoiceType5 ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class OKTMORefType {
        /// <summary>
        /// The element name is the lowercase code, taken from the property name as written. XML
        /// names are case sensitive, so this exact spelling is what is written and read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string code { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ProtocolTypeDecisionList {
        /// <summary>
        /// The vote counts are ints with Specified flags. Agree 120 with AgreeSpecified true writes
        /// 120, while a count whose flag is false is dropped even when it is not zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public int Abstent { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool AbstentSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public int Against { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool AgainstSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public int Agree { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool AgreeSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public nsiRef DecisionsType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public string QuestionName { get; set; }
        /// <summary>
        /// The element name votingResume keeps the property's lowercase first letter. As an enum
        /// with no Specified flag it is always written, as M when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public ProtocolTypeDecisionListVotingResume votingResume { get; set; }
    }
    /// <summary>
    /// The two values are written as their names, M or N; the default, 0, is M.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ProtocolTypeDecisionListVotingResume {
        M,
        N,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class PublicPropertyContractExportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The contract files repeat as Contract elements; ContractNumber is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AttachmentType[] Contract { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ContractNumber { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class PublicPropertyContractType {
        /// <summary>
        /// Placing form of the contract: files, number, signature and period dates, house GUID, and
        /// the renters' meeting protocol GUIDs.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.AttachmentType[] Contract { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ContractNumber { get; set; }
        /// <summary>
        /// DateSignature, EndDate and StartDate have no Specified flags, so all three are always
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime DateSignature { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime EndDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string FIASHouseGuid { get; set; }
        /// <summary>
        /// Each GUID string becomes its own RentersMeetingProtocolGUID element; a null array writes
        /// none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string[] RentersMeetingProtocolGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public System.DateTime StartDate { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RegOrgVersionType {
        /// <summary>
        /// The organisation version GUID; this class is the Org choice of
        /// AccountTypePayerInfo.Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string orgVersionGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader : HeaderType {
        /// <summary>
        /// Both names map to string, so XmlChoiceIdentifier takes the name from ItemElementName.
        /// The ItemChoiceType1 value set there decides whether the string goes out as SenderID or
        /// as orgPPAGUID, so Item and ItemElementName are set together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SenderID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public string Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType1 ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ResidentialPremisesUpdateRSOType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Update form of a residential premise for a supplier: Item and Items carry choices, with
        /// Items named through ItemsChoiceType13.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType13[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public nsiRef PremisesCharacteristic { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public System.DateTime TerminationDate { get; set; }
        /// <summary>
        /// TerminationDate is sent only when this flag is set. Left false, the default, the update
        /// carries no termination date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerminationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public decimal TotalArea { get; set; }
        /// <summary>
        /// The same rule applies to TotalArea: the area is written only when TotalAreaSpecified is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalAreaSpecified { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RollOverType : System.ComponentModel.INotifyPropertyChanged {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool RollOver { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RoomExportType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RoomUpdateRSOType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    /// <summary>
    /// Written by member name; default(Sex) is M.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum Sex {
        M,
        F,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class StatusMKDType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class TerminateType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The termination date has no Specified flag, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Terminate { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountDataRequest {
        /// <summary>
        /// IsWrapped=false puts exportAccountRequest directly into the SOAP body with no wrapper
        /// element, in the house-management namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportAccountRequest exportAccountRequest;
        /// <summary>
        /// RequestHeader travels as a SOAP header element in the base namespace, apart from the
        /// body.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountDataResponse {
        /// <summary>
        /// The response body is the exportAccountResult element, whose content comes back in its
        /// Items.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportAccountResult exportAccountResult;
        /// <summary>
        /// ResultHeader is read from the SOAP header of the response.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountIndividualServicesRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountIndividualServicesResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportAccountRequest : BaseType {
        /// <summary>
        /// The FIAS GUID of the house whose accounts are requested; a null value leaves the element
        /// out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportAccountResult {
        /// <summary>
        /// A result can hold ErrorMessage entries, whose element is in the base namespace, and
        /// ExportAccountResult entries in the house-management namespace. Each entry's type decides
        /// its name, so callers test the types to tell errors from accounts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportAccountResult", typeof(exportAccountResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultType {
        /// <summary>
        /// An exported account: number and GUID strings, creation date, areas, number of residents
        /// and payer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string AccountNumber { get; set; }
        /// <summary>
        /// Closed stays null unless the response carries a Closed element with its CloseDate.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public exportAccountResultTypeClosed Closed { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string AccountGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime CreationDate { get; set; }
        /// <summary>
        /// HeatedArea, ResidentialSquare and TotalSquare are decimals and LivingPersonsNumber is an
        /// int, all without Specified flags, so an element absent from the response reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public decimal HeatedArea { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public int LivingPersonsNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public AccountTypePayerInfo PayerInfo { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public decimal ResidentialSquare { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public decimal TotalSquare { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultTypeClosed {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime CloseDate { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCAChDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportCAChRequest exportCAChRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCAChDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportCAChResult exportCAChResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportCAChRequest : BaseType {
        /// <summary>
        /// Criteria repeat as sibling elements, each with its own Items list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportCAChRequestCriteriaType[] Criteria { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChRequestCriteriaType {
        /// <summary>
        /// Eight element names map onto four types, and several names share string, so the
        /// serializer takes each name from ItemsElementName at the same index rather than from the
        /// value's type. For example, a string paired with the FIASHouseGuid name and a bool paired
        /// with the LastVersionOnly name write a FIASHouseGuid element and then a LastVersionOnly
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CharterGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("CharterVersionGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("ContractGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("ContractVersionGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("FIASHouseGuid", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("LastVersionOnly", typeof(bool), Order=0)][System.Xml.Serialization.XmlElementAttribute("SigningDate", typeof(System.DateTime), Order=0)][System.Xml.Serialization.XmlElementAttribute("UOGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType12[] ItemsElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportCAChResult {
        /// <summary>
        /// Error entries and exportCAChResult entries arrive side by side in Items; the data
        /// element has the same name as the enclosing result class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("exportCAChResult", typeof(exportCAChResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultType {
        /// <summary>
        /// A result entry is either a Charter or a Contract, told apart by the runtime type of
        /// Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Charter", typeof(exportCAChResultTypeCharter), Order=0)][System.Xml.Serialization.XmlElementAttribute("Contract", typeof(exportCAChResultTypeContract), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharterCharterPaymentsInfoStatus {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharterContractObjectExclusion {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeContractContractObjectExclusion {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeContractContractPaymentsInfoStatus {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportHouseDataRequest {
        /// <summary>
        /// The body is the exportHouseRequest element itself, with no wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportHouseRequest exportHouseRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportHouseDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportHouseResult exportHouseResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportHouseRequest : BaseType {
        /// <summary>
        /// The FIAS GUID of the house to export.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportHouseResult {
        /// <summary>
        /// A single Item, not an array: the response carries either one ErrorMessage or one
        /// ExportHouseResult, and the type of Item tells which.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportHouseResult", typeof(exportHouseResultType), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultType {
        /// <summary>
        /// Only ApartmentHouse is mapped here, so a value of any other type cannot be written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ApartmentHouse", typeof(exportHouseResultTypeApartmentHouse), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public HouseBasicExportType BasicCharacteristicts { get; set; }
        /// <summary>
        /// Entrances and both kinds of premises come as repeated elements.
        /// DataResidentalPremise.FillFromApi takes one ResidentialPremises entry per call.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public exportHouseResultTypeApartmentHouseEntrance[] Entrance { get; set; }
        /// <summary>
        /// sbyte holds -128 to 127. MinFloorCountSpecified tells whether the export carried the
        /// element, since an absent element also reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public sbyte MinFloorCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinFloorCountSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public exportHouseResultTypeApartmentHouseNonResidentialPremises[] NonResidentialPremises { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public exportHouseResultTypeApartmentHouseResidentialPremises[] ResidentialPremises { get; set; }
        /// <summary>
        /// The underground floor count comes as a string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public string UndergroundFloorCount { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseEntrance {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public short CreationYear { get; set; }
        /// <summary>
        /// CreationYear and StoreysCount each have a Specified flag, which the serializer sets only
        /// when the element was present in the export.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationYearSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string EntranceGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string EntranceNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public short StoreysCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool StoreysCountSpecified { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseResidentialPremises : ResidentialPremisesExportType {
        /// <summary>
        /// DataResidentalPremise.FillFromApi copies this GUID, and its update builders send the
        /// exported premise's GUID in the update request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string PremisesGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportMeteringDeviceDataRequest : BaseType {
        /// <summary>
        /// Only FIASHouseGuid is mapped. XmlChoiceIdentifier still needs ItemsElementName filled
        /// with one ItemsChoiceType4 entry per Items entry, and that enum has just this one member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FIASHouseGuid", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemsChoiceType4[] ItemsElementName { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportMeteringDeviceDataRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportMeteringDeviceDataRequest exportMeteringDeviceDataRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportMeteringDeviceDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportMeteringDeviceDataResult exportMeteringDeviceDataResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportMeteringDeviceDataResult {
        /// <summary>
        /// Error entries and device entries share Items and are told apart by type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportMeteringDeviceDataResult", typeof(exportMeteringDeviceDataResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportMeteringDeviceDataResultType {
        /// <summary>
        /// The basic characteristics of the device; null when the entry has none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public MeteringDeviceBasicCharacteristicsType BasicChatacteristicts { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MeteringDeviceVersionGUID { get; set; }
        /// <summary>
        /// An enum without a Specified flag: an entry with no status element reads as Active, the
        /// first member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public exportMeteringDeviceDataResultTypeStatusRootDoc StatusRootDoc { get; set; }
        /// <summary>
        /// The certificate files as AttachmentType entries; a null array means none came back.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public AttachmentType[] CertificateAttachment { get; set; }
    }
    /// <summary>
    /// Active and Archival are written by name; the default is Active.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum exportMeteringDeviceDataResultTypeStatusRootDoc {
        Active,
        Archival,
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusCAChDataRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusCAChDataResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportStatusCAChResultType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportStatusPublicPropertyContractRequest : BaseType {
        /// <summary>
        /// The same single-name choice as the metering device export, here named through
        /// ItemsChoiceType9.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FIASHouseGuid", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemsChoiceType9[] ItemsElementName { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusPublicPropertyContractRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportStatusPublicPropertyContractRequest exportStatusPublicPropertyContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusPublicPropertyContractResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.exportStatusPublicPropertyContractResult exportStatusPublicPropertyContractResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportStatusPublicPropertyContractResult {
        /// <summary>
        /// One Item: either an ErrorMessage or an ExportStatusPublicPropertyContractResult,
        /// depending on its type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportStatusPublicPropertyContractResult", typeof(exportStatusPublicPropertyContractResultType), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportStatusPublicPropertyContractResultType {
        /// <summary>
        /// The contracts of the status result repeat as PublicPropertyContract elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportStatusPublicPropertyContractResultTypePublicPropertyContract[] PublicPropertyContract { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportStatusPublicPropertyContractResultTypePublicPropertyContractPaymentInterval {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportSupplyResourceContractDataRequest {
        /// <summary>
        /// The body is the exportSupplyResourceContractRequest element, with no wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportSupplyResourceContractRequest exportSupplyResourceContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportSupplyResourceContractDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportSupplyResourceContractResult exportSupplyResourceContractResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportSupplyResourceContractRequest : BaseType {
        /// <summary>
        /// Two optional string selectors, each left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ContractGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ContractRootGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportSupplyResourceContractResult {
        /// <summary>
        /// DataSupplyResourceContractContext hands this result to
        /// GisGkhApiClient.ThrowIfNonExportError and then to
        /// GisGkhApiClient.GetItems&lt;exportSupplyResourceContractResultType&gt;, which takes the
        /// contract entries out of this mixed array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportSupplyResourceContractResult", typeof(exportSupplyResourceContractResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportSupplyResourceContractResultType {
        /// <summary>
        /// The contract's addresses. DataSupplyResourceContractContext checks the array for null
        /// before searching it, and keeps a contract when any address carries the house's FIAS
        /// GUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportSupplyResourceContractResultTypeObjectAddress[] ObjectAddress { get; set; }
        /// <summary>
        /// The contract files. DataSupplyResourceContractContext.SaveToDB skips a contract whose
        /// array is null; otherwise it downloads each entry into the folder that GetDRSODocPath
        /// gives for the house row.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public AttachmentType[] ContractAttachment { get; set; }
        /// <summary>
        /// DataSupplyResourceContractContext.SaveToDB logs this GUID for every contract it goes
        /// through.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string ContractGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportSupplyResourceContractResultTypeObjectAddress {
        /// <summary>
        /// DataSupplyResourceContractContext compares this with ==, which is ordinal and case
        /// sensitive, so a GUID written in a different letter case does not match the house.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportVotingProtocolRequest : BaseType {
        /// <summary>
        /// The FIAS GUID of the house whose voting protocols are requested.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportVotingProtocolRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportVotingProtocolRequest exportVotingProtocolRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportVotingProtocolResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public exportVotingProtocolResult exportVotingProtocolResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportVotingProtocolResult {
        /// <summary>
        /// Error entries and protocol entries share Items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportVotingProtocolResult", typeof(exportVotingProtocolResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportVotingProtocolResultType {
        /// <summary>
        /// Each protocol lists its decisions with vote counts in DecisionList; ProtocolGUID and
        /// ProtocolNum are strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public ProtocolTypeDecisionList[] DecisionList { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ProtocolGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string ProtocolNum { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public importAccountRequest importAccountRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountDataResponse {
        /// <summary>
        /// Import responses put ImportResult into the body in the base namespace, while the request
        /// body uses the house-management namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountIndividualServicesRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountIndividualServicesResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importAccountRequest : BaseType {
        /// <summary>
        /// The accounts to import repeat as Account elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importAccountRequestAccount[] Account { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCharterDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.importCharterRequest importCharterRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCharterDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestAnnulmentCharterPaymentsInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObject {
        /// <summary>
        /// The edit object and TransportGUID travel together, the edit first by Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importCharterRequestEditCharterContractObjectEdit Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlaceCharterPaymentsInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharter {
        /// <summary>
        /// Placing a charter: files, the houses it covers, date, date details and meeting protocol.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AttachmentType[] AttachmentCharter { get; set; }
        /// <summary>
        /// Each ContractObject is one house with its services and period.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public importCharterRequestPlacingCharterContractObject[] ContractObject { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime Date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public CharterDateDetailsType DateDetails { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public CharterTypeMeetingProtocol MeetingProtocol { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharterContractObject {
        /// <summary>
        /// Additional services repeat as AddService elements; HouseService holds the house
        /// services.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importCharterRequestPlacingCharterContractObjectAddService[] AddService { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public BaseServiceCharterType BaseMService { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime EndDate { get; set; }
        /// <summary>
        /// EndDate is optional through this flag; StartDate has none and is always sent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool EndDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public importCharterRequestPlacingCharterContractObjectHouseService[] HouseService { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public System.DateTime StartDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharterContractObjectAddService {
        /// <summary>
        /// Each service has a charter base, a period and a service type given as an NSI reference;
        /// both dates are always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.BaseServiceCharterType BaseServiceCharter { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public System.DateTime EndDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public GisGkhApi.HouseManagementService.nsiRef ServiceType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime StartDate { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharterContractObjectHouseService {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public BaseServiceCharterType BaseServiceCharter { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public System.DateTime EndDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public nsiRef ServiceType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime StartDate { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestRollOverCharter {
        /// <summary>
        /// The roll-over names the charter version by GUID and sends the RollOver bool, which is
        /// always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string CharterVersionGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool RollOver { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestTerminateCharter {
        /// <summary>
        /// Termination takes a version GUID, a reason text and a date; the date has no Specified
        /// flag and is always sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string CharterVersionGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Reason { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime Terminate { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importContractDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public importContractRequest importContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importContractDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importContractRequest : BaseType {
        /// <summary>
        /// The contracts to import repeat as Contract elements, each carrying one operation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importContractRequestContract[] Contract { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importContractRequestContract {
        /// <summary>
        /// Six operation classes, each mapped to its own element name, so the object stored here
        /// decides the operation: an importContractRequestContractTerminateContract is written as
        /// TerminateContract. An object of any other type makes serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PlacingContract", typeof(importContractRequestContractPlacingContract), Order=0)][System.Xml.Serialization.XmlElementAttribute("EditContract", typeof(importContractRequestContractEditContract), Order=0)][System.Xml.Serialization.XmlElementAttribute("ApprovalContract", typeof(importContractRequestContractApprovalContract), Order=0)][System.Xml.Serialization.XmlElementAttribute("RollOverContract", typeof(importContractRequestContractRollOverContract), Order=0)][System.Xml.Serialization.XmlElementAttribute("TerminateContract", typeof(importContractRequestContractTerminateContract), Order=0)][System.Xml.Serialization.XmlElementAttribute("AnnulmentContract", typeof(importContractRequestContractAnnulmentContract), Order=0)] public object Item { get; set; }
        /// <summary>
        /// TransportGUID follows the operation element, as its Order=1 places it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importContractRequestContractEditContractContractObject {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importContractRequestContractEditContractContractObjectEdit Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseOMSDataRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseOMSDataResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseRSODataRequest {
        /// <summary>
        /// The RSO house import body, unwrapped, in the house-management namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public importHouseRSORequest importHouseRSORequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseRSODataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importHouseRSORequest : BaseType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importHouseRSORequestApartmentHouse Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouse {
        /// <summary>
        /// Entrances to create and entrances to update go out as two separate repeated lists, the
        /// create list first by Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importHouseRSORequestApartmentHouseEntranceToCreate[] EntranceToCreate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public importHouseRSORequestApartmentHouseEntranceToUpdate[] EntranceToUpdate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public object Item { get; set; }
        /// <summary>
        /// Non-residential premises likewise come as a create list and an update list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public importHouseRSORequestApartmentHouseNonResidentialPremiseToCreate[] NonResidentialPremiseToCreate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate[] NonResidentialPremiseToUpdate { get; set; }
        /// <summary>
        /// Each entry wraps one residential premise operation;
        /// DataResidentalPremise.GetCreateDataRSO and GetUpdateDataRSO each return one such entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public importHouseRSORequestApartmentHouseResidentialPremises[] ResidentialPremises { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseApartmentHouseToCreate {
        /// <summary>
        /// The basic characteristics for a new house, with the TransportGUID after them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public HouseBasicRSOType BasicCharacteristicts { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseApartmentHouseToUpdate {
        /// <summary>
        /// The update form takes HouseBasicUpdateRSOType, a class separate from the create form's
        /// HouseBasicRSOType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public HouseBasicUpdateRSOType BasicCharacteristicts { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseEntranceToCreate {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public short CreationYear { get; set; }
        /// <summary>
        /// CreationYear and StoreysCount are sent only when their flags are set. EntranceNum and
        /// TransportGUID are strings, omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationYearSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string EntranceNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public short StoreysCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool StoreysCountSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseEntranceToUpdate {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string EntranceGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string EntranceNum { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerminationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public short CreationYear { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationYearSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public short StoreysCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool StoreysCountSpecified { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseNonResidentialPremiseToCreate {
        /// <summary>
        /// IsCommonProperty is sent only when IsCommonPropertySpecified is true, and TotalArea only
        /// when TotalAreaSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool IsCommonProperty { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCommonPropertySpecified { get; set; }
        /// <summary>
        /// The cadastral entries, named by ItemsChoiceType13 in the parallel array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType13[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public decimal TotalArea { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalAreaSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType13[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string PremisesGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public System.DateTime TerminationDate { get; set; }
        /// <summary>
        /// TerminationDate is sent only when this flag is true; otherwise the update leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerminationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public decimal TotalArea { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalAreaSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=9)] public bool IsCommonProperty { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCommonPropertySpecified { get; set; }
        /// <summary>
        /// The premise characteristic as an NSI reference, left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)] public nsiRef PremisesCharacteristic { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseResidentialPremises {
        /// <summary>
        /// Holds one premise operation: GetCreateDataRSO puts a ResidentialPremisesToCreate object
        /// here, and GetUpdateDataRSO a ResidentialPremisesToUpdate one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseRSORequestApartmentHouseResidentialPremisesResidentialPremisesToCreate {
        /// <summary>
        /// The cadastral entries with their ItemsChoiceType13 names; DataResidentalPremise fills
        /// both through its SetCadastralRSO callback.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType13[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public GisGkhApi.HouseManagementService.nsiRef PremisesCharacteristic { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public decimal TotalArea { get; set; }
        /// <summary>
        /// GetCreateDataRSO sets this to TotalArea != null. A known area of 54.3 writes 54.3, while
        /// an unknown one sets TotalArea to 0 with the flag false, so the element is left out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalAreaSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseUODataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public importHouseUORequest importHouseUORequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseUODataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importHouseUORequest : BaseType {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importHouseUORequestApartmentHouse Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouse {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importHouseUORequestApartmentHouseEntranceToCreate[] EntranceToCreate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public importHouseUORequestApartmentHouseEntranceToUpdate[] EntranceToUpdate { get; set; }
        /// <summary>
        /// Two distinct classes map to ApartmentHouseToCreate and ApartmentHouseToUpdate, so the
        /// object stored in Item decides whether the house is created or updated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ApartmentHouseToCreate", typeof(importHouseUORequestApartmentHouseApartmentHouseToCreate), Order=2)][System.Xml.Serialization.XmlElementAttribute("ApartmentHouseToUpdate", typeof(importHouseUORequestApartmentHouseApartmentHouseToUpdate), Order=2)] public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public importHouseUORequestApartmentHouseNonResidentialPremiseToCreate[] NonResidentialPremiseToCreate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate[] NonResidentialPremiseToUpdate { get; set; }
        /// <summary>
        /// The entries that DataResidentalPremise.GetCreateDataUO and GetUpdateDataUO build.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public importHouseUORequestApartmentHouseResidentialPremises[] ResidentialPremises { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseApartmentHouseToCreate {
        /// <summary>
        /// A new UO house takes ApartmentHouseUOTypeBasicCharacteristicts, the class with the
        /// cultural heritage flag, floor count, area and year.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public ApartmentHouseUOTypeBasicCharacteristicts BasicCharacteristicts { get; set; }
        /// <summary>
        /// MinFloorCount is an sbyte, -128 to 127, and is sent only when MinFloorCountSpecified is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public sbyte MinFloorCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinFloorCountSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string UndergroundFloorCount { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseApartmentHouseToUpdate {
        /// <summary>
        /// The update form takes HouseBasicUpdateUOType for its characteristics.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.HouseBasicUpdateUOType BasicCharacteristicts { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public sbyte MinFloorCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinFloorCountSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string UndergroundFloorCount { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseEntranceToCreate {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public short CreationYear { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationYearSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string EntranceNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public short StoreysCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool StoreysCountSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseEntranceToUpdate {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public short CreationYear { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string EntranceGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string EntranceNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public short StoreysCount { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool StoreysCountSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerminationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public string TransportGUID { get; set; }
        /// <summary>
        /// A Specified flag is matched to its value by name, not by position, so this flag still
        /// decides whether CreationYear, declared first, is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationYearSpecified { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseNonResidentialPremiseToCreate {
        /// <summary>
        /// This class has no Specified flags: IsCommonProperty and TotalArea are always written, as
        /// false and 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool IsCommonProperty { get; set; }
        /// <summary>
        /// The cadastral entries are named through ItemsChoiceType6 here, whereas the RSO classes
        /// use ItemsChoiceType13.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemsChoiceType6[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public decimal TotalArea { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate {
        /// <summary>
        /// In the update form IsCommonProperty, TerminationDate and TotalArea are each optional
        /// through their flags.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool IsCommonProperty { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCommonPropertySpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType6[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string PremisesGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public System.DateTime TerminationDate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerminationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public decimal TotalArea { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalAreaSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=10)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=11)] public nsiRef PremisesCharacteristic { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseResidentialPremises {
        /// <summary>
        /// Holds the create or update object that the UO premise builders put here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseResidentialPremisesResidentialPremisesToCreate {
        /// <summary>
        /// The cadastral entries with their ItemsChoiceType6 names; GetCreateDataUO fills both
        /// through its SetCadastral callback.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.HouseManagementService.ItemsChoiceType6[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public GisGkhApi.HouseManagementService.nsiRef PremisesCharacteristic { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string PremisesNum { get; set; }
        /// <summary>
        /// There is no TotalAreaSpecified here, so the area is always written: GetCreateDataUO
        /// sends TotalArea ?? 0, giving 0 for a premise with no known area.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public decimal TotalArea { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importHouseUORequestApartmentHouseResidentialPremisesResidentialPremisesToUpdate {
        /// <summary>
        /// Item and Item1 are plain object elements. GetUpdateDataUO leaves both null, and null
        /// elements are left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public object Item1 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemsChoiceType6[] ItemsElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public nsiRef PremisesCharacteristic { get; set; }
        /// <summary>
        /// GetUpdateDataUO copies the GUID of the exported premise here, which ties the update to
        /// that premise.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string PremisesGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public string PremisesNum { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public System.DateTime TerminationDate { get; set; }
        /// <summary>
        /// GetUpdateDataUO never sets this flag, so its update requests carry no TerminationDate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerminationDateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=9)] public decimal TotalArea { get; set; }
        /// <summary>
        /// GetUpdateDataUO sets this from TotalArea != null, so an unknown area is not sent as 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalAreaSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=11)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importMeteringDeviceDataRequest : BaseType {
        /// <summary>
        /// The house FIAS GUID, followed by the devices to import.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public GisGkhApi.HouseManagementService.importMeteringDeviceDataRequestMeteringDevice[] MeteringDevice { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importMeteringDeviceDataRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.importMeteringDeviceDataRequest importMeteringDeviceDataRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importMeteringDeviceDataRequestMeteringDevice {
        /// <summary>
        /// Create data, update data and the version GUIDs sit in one element; any of them that is
        /// null is left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public MeteringDeviceBasicCharacteristicsType DeviceDataToCreate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public MeteringDeviceBasicCharacteristicsType DeviceDataToUpdate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string MeteringDeviceVersionGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string ReplaceDeviceVersionGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importMeteringDeviceDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationDataRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationDataResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importPublicPropertyContractRequest : BaseType {
        /// <summary>
        /// The contracts to import repeat as Contract elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importPublicPropertyContractRequestContract[] Contract { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPublicPropertyContractRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementService.importPublicPropertyContractRequest importPublicPropertyContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importPublicPropertyContractRequestContract {
        /// <summary>
        /// ContractVersionGUID is omitted when null and comes before the operation element by
        /// Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ContractVersionGUID { get; set; }
        /// <summary>
        /// A PublicPropertyContractType object goes out as PublicPropertyContract and an annulment
        /// object as AnnulmentContract; any other type throws.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PublicPropertyContract", typeof(PublicPropertyContractType), Order=1)][System.Xml.Serialization.XmlElementAttribute("AnnulmentContract", typeof(importPublicPropertyContractRequestContractAnnulmentContract), Order=1)] public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importPublicPropertyContractRequestContractAnnulmentContract {
        /// <summary>
        /// The annulment names the version and a reason, both strings left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ContractVersionGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ReasonOfAnnulment { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPublicPropertyContractResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSupplyResourceContractDataRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSupplyResourceContractDataResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importVotingProtocolRequest : BaseType {
        /// <summary>
        /// The protocol to import sits in a single Protocol element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.importVotingProtocolRequestProtocol Protocol { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importVotingProtocolRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public importVotingProtocolRequest importVotingProtocolRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importVotingProtocolRequestProtocol {
        /// <summary>
        /// The protocol's decisions repeat as DecisionList elements; ProtocolDate has no Specified
        /// flag and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.HouseManagementService.ProtocolTypeDecisionList[] DecisionList { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public System.DateTime ProtocolDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string ProtocolNum { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importVotingProtocolResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class nsiRef {
        /// <summary>
        /// NSI reference in the nsi-base namespace: the element holding it keeps the namespace of
        /// its containing class, while Code, GUID and Name are written in nsi-base, each omitted
        /// when null. DataResidentalPremise reads Name from an exported characteristic and builds
        /// outgoing references through Nsi.GetNsi.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string GUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Name { get; set; }
    }
    public partial class HouseBasicExportType {
        [System.Xml.Serialization.XmlIgnoreAttribute()] public new ItemsChoiceType13 ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importCharterRequest {
    }
}
