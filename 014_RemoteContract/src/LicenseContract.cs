using System.ServiceModel;
using System.Runtime.Serialization;

namespace RemoteContract
{
    // Объекты, перемещаемые на удаленный сервер
    [DataContract]
    public class LicenseInfo
    {
        /// <summary>
        /// Starts empty so a new instance never sends null. The field name is the wire name, so
        /// renaming it breaks clients built against this contract.
        /// </summary>
        [DataMember]
        public string xmlRequestData = string.Empty;
    }

    [DataContract]
    public class LicenseResult 
    {
        [DataMember]
        public ResultType Result { get; set; }
        [DataMember]
        public string ResultLog { get; set; }
        [DataMember]
        public string ActualVersion { get; set; }
    }

    [DataContract]
    public class UserInfo
    {
        [DataMember]
        public string INN { get; set; }
        [DataMember]
        public string CERTINN { get; set; }
        [DataMember]
        public ActionStatus ACTIONSTATUS { get; set; }
        [DataMember]
        public UserStatus USERSTATUS { get; set; }
        [DataMember]
        public string VERSION { get; set; }
    }

    /// <summary>
    /// These enums are sent by member name, not number. Zero is a member of ActionStatus only
    /// (Check, the status LicenseHelper sends when none is set), so a ResultType or UserStatus
    /// property left at its default cannot be serialized.
    /// </summary>
    public enum ActionStatus
    {
        Check=0,
        IMPORT=1,
        EXPORT=2
    }
    public enum ResultType
    {
        OK=1,
        Fail=2,
        Good=3,
        NotValid=4
    }
    public enum UserStatus
    {
        ADMIN = 1,
        USER=2,
        DEMO=3,
        PROMO=4,
        Cert=5,
        DemoCert=6,
        PromoCert=7,
        Check=8
    }

    // Интерфейс удаленной службы лицензирования
    [ServiceContract(Namespace = "RemoteContract")]
    public interface ILicenseService
    {
        /// <summary>
        /// Both ends must share the "RemoteContract" namespace.
        /// </summary>
        [OperationContract]
        LicenseResult IsCorrectLicense(LicenseInfo licenseInfo);

        [OperationContract]
        string GetXMLTemplate(UserInfo userInfo);

    }
}
