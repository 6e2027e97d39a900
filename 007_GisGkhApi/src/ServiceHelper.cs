/*
 * Sends requests to the SOAP services and to the REST file store. Each operation method builds a
 * message contract from a fresh header made by Header<T> and a body marked by Signed, and hands it
 * to Call. Call opens a new ChannelFactory on Host plus a service path, with a client certificate
 * or Basic credentials, and attaches SigningBehavior. On send, SigningBehavior rewrites the
 * request header with XmlSerializer and inserts an enveloped signature into the element whose Id
 * is SignedId. Header and SigningBehavior share currentHeader, so one instance serves one call at
 * a time, and the asynchronous operations are polled through getState loops.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Xml;
using FenveVik.Export;
using HMS = GisGkhApi.HouseManagementService;
using HMSA = GisGkhApi.HouseManagementServiceAsync;

namespace GisGkhApi
{
    /// <summary>
    /// Transport to the GIS GKH SOAP services: one WCF channel per call, the endpoint host chosen by
    /// GisGkhExportSetting.Stend (or by the appSettings key "GisGkhApiUrl", which points the program
    /// at another host such as a local stand-in), the transport certificate for TLS, the signing
    /// certificate for the request body, and the SenderID/orgPPAGUID request header.
    /// </summary>
    public class ServiceHelper
    {
        /// <summary>
        /// Event data for LogHandler. The setters are internal, so only this assembly fills in the
        /// message and the time-stamp flag.
        /// </summary>
        public class LogEventArgs : EventArgs
        {
            public string Message { get; internal set; }
            public bool IncludeTimeStamp { get; internal set; }
        }
        /// <summary>
        /// Optional. When it is null, Log does nothing.
        /// </summary>
        public EventHandler<LogEventArgs> LogHandler { get; set; }

        /// <summary>Contexts of the file store service.</summary>
        public enum FileService { homemanagement, agreements }

        /// <summary>Id of the signed element in a request body.</summary>
        const string SignedId = "signed-data-container";

        /// <summary>
        /// May be null. Host then falls back to the default host, Timeout to one minute, and
        /// IsBasic to false.
        /// </summary>
        readonly GisGkhExportSetting setting;
        /// <summary>
        /// Used as the send, receive and open timeout of every binding, and as the timeout of file
        /// requests in milliseconds.
        /// </summary>
        public TimeSpan Timeout { get; set; }
        /// <summary>
        /// Used for TLS client authentication on both SOAP and file requests, but never when the
        /// stand is Basic.
        /// </summary>
        public X509Certificate2 TransportCertificate { get; set; }
        /// <summary>
        /// When this is null, requests still get their header rewritten but receive no signature.
        /// </summary>
        public X509Certificate2 SigningCertificate { get; set; }
        /// <summary>
        /// Header&lt;T&gt; writes this into the request header as orgPPAGUID. Header types without
        /// a sender choice ignore it.
        /// </summary>
        public string SenderID { get; set; }
        /// <summary>
        /// Sent only with file store requests, as the X-Upload-OrgPPAGUID HTTP header.
        /// </summary>
        public string Dataprovider { get; set; }

        public ServiceHelper(GisGkhExportSetting setting)
        {
            this.setting = setting;
            // A setting Timeout of 30 seconds is kept as it is. A zero or negative value, or a
            // null setting, gives one minute.
            Timeout = setting != null && setting.Timeout > TimeSpan.Zero ? setting.Timeout : TimeSpan.FromMinutes(1);
        }

        string Host
        {
            get
            {
                // The appSettings value overrides the stand. A trailing '/' is trimmed, so joining
                // it with a path that begins with '/' yields a single slash.
                var url = ConfigurationManager.AppSettings["GisGkhApiUrl"];
                if (!string.IsNullOrEmpty(url)) return url.TrimEnd('/');
                // A null setting is treated as PPAK, which falls to the default branch, as does
                // any stand not listed here.
                switch (setting != null ? setting.Stend : GisGkhExportSetting.StendKind.PPAK)
                {
                    case GisGkhExportSetting.StendKind.SIT1: return "https://sit01.dom.test.gosuslugi.ru:10081";
                    // SIT2 and Basic share a host; Basic differs only in how it authenticates.
                    case GisGkhExportSetting.StendKind.SIT2:
                    case GisGkhExportSetting.StendKind.Basic: return "https://sit02.dom.test.gosuslugi.ru:10081";
                    default: return "https://api.dom.gosuslugi.ru";
                }
            }
        }

        /// <summary>
        /// Basic mode switches both the SOAP and the file requests from the client certificate to
        /// user name and password from the setting.
        /// </summary>
        bool IsBasic { get { return setting != null && setting.Stend == GisGkhExportSetting.StendKind.Basic; } }

        void Log(string message, bool timeStamp = true)
        {
            LogHandler?.Invoke(this, new LogEventArgs { Message = message, IncludeTimeStamp = timeStamp });
        }

        #region Channel

        Binding CreateBinding(Uri uri)
        {
            // SOAP 1.1 envelopes in UTF-8 text.
            var encoding = new TextMessageEncodingBindingElement(MessageVersion.Soap11, System.Text.Encoding.UTF8);
            // An https URI gets the HTTPS transport, and it demands a client certificate only if
            // one is set and the stand is not Basic. An http URI, such as an override from
            // appSettings, uses plain HTTP with no TLS.
            HttpTransportBindingElement transport = uri.Scheme == Uri.UriSchemeHttps
                ? new HttpsTransportBindingElement { RequireClientCertificate = TransportCertificate != null && !IsBasic }
                : new HttpTransportBindingElement();
            // Lifts the default size limit, so that large export responses can be received.
            transport.MaxReceivedMessageSize = int.MaxValue;
            // In Basic mode the HTTP transport authenticates with the user name credentials that
            // Call sets.
            if (IsBasic) transport.AuthenticationScheme = AuthenticationSchemes.Basic;
            // All three timeouts take the same value from Timeout.
            return new CustomBinding(encoding, transport) { SendTimeout = Timeout, ReceiveTimeout = Timeout, OpenTimeout = Timeout };
        }

        TResult Call<TChannel, TResult>(string path, Func<TChannel, TResult> operation)
        {
            // Host has no trailing slash and each path starts with one, so the URI is well formed.
            var uri = new Uri(Host + path);
            var factory = new ChannelFactory<TChannel>(CreateBinding(uri), new EndpointAddress(uri));
            // Certificate and Basic credentials are mutually exclusive, matching CreateBinding.
            if (TransportCertificate != null && !IsBasic) factory.Credentials.ClientCertificate.Certificate = TransportCertificate;
            // IsBasic is true only when setting is non-null, so reading BasicLogin and
            // BasicPassword here cannot hit a null setting.
            if (IsBasic)
            {
                factory.Credentials.UserName.UserName = setting.BasicLogin;
                factory.Credentials.UserName.Password = setting.BasicPassword;
            }
            // A new SigningBehavior per factory, holding this helper so that it can read
            // currentHeader and SigningCertificate when the message goes out.
            factory.Endpoint.EndpointBehaviors.Add(new SigningBehavior(this));
            var channel = factory.CreateChannel();
            try
            {
                // The lambda calls Header<T>() while building the message contract, so
                // currentHeader is set just before BeforeSendRequest runs for this call.
                var result = operation(channel);
                ((IClientChannel)channel).Close();
                return result;
            }
            catch (FaultException ex)
            {
                ((IClientChannel)channel).Abort();
                // The Detail property is looked up by reflection because the generic
                // FaultException type differs per service. A plain FaultException has no Detail,
                // and the original exception is rethrown.
                var detail = ex.GetType().GetProperty("Detail")?.GetValue(ex, null);
                if (detail == null) throw;
                // The message reads "code: text", with ErrorMessage preferred over Description.
                // For example, a detail with ErrorCode "A" and Description "B" gives "A: B". A
                // missing property leaves its part empty. The fault stays available as the inner
                // exception.
                throw new Exception(string.Format("{0}: {1}", GetPropertyValue<string>(detail, "ErrorCode"), GetPropertyValue<string>(detail, "ErrorMessage") ?? GetPropertyValue<string>(detail, "Description")), ex);
            }
            catch
            {
                ((IClientChannel)channel).Abort();
                // Any other failure aborts the channel and is rethrown unchanged.
                throw;
            }
            finally
            {
                // Runs after the channel has been closed or aborted, and releases the factory
                // without waiting on it.
                factory.Abort();
            }
        }

        /// <summary>The header of the call being sent (written by SigningBehavior with XmlSerializer).</summary>
        object currentHeader;

        /// <summary>Request header of a service namespace: date, message GUID and the sender.</summary>
        T Header<T>() where T : new()
        {
            // The new() constraint lets each service namespace's own header type be created here.
            var header = new T();
            // Read by SigningBehavior during this same call. A second Header call before sending
            // would replace it.
            currentHeader = header;
            // Local time, not UTC.
            SetPropertyValue(header, "Date", DateTime.Now);
            SetPropertyValue(header, "MessageGUID", GenerateGUID());
            // Only header types with a sender choice have this property. For others, nothing but
            // Date and MessageGUID is set, whatever SenderID holds.
            var choice = header.GetType().GetProperty("ItemElementName");
            if (choice != null && !string.IsNullOrEmpty(SenderID))
            {
                SetPropertyValue(header, "Item", SenderID);
                // Parses on the property's own enum type, so each service's choice enum needs a
                // member named orgPPAGUID, or Enum.Parse throws.
                choice.SetValue(header, Enum.Parse(choice.PropertyType, "orgPPAGUID"), null);
            }
            return header;
        }

        /// <summary>Marks a request body as the element to sign.</summary>
        static T Signed<T>(T request)
        {
            // Mutates the caller's object and returns it: after the call, the request keeps Id set
            // to SignedId. A type without a writable Id is silently left as it is.
            SetPropertyValue(request, "Id", SignedId);
            return request;
        }

        #endregion

        #region Signing

        /// <summary>
        /// Acts as both the endpoint behaviour and the client message inspector;
        /// ApplyClientBehavior registers the instance itself.
        /// </summary>
        class SigningBehavior : IEndpointBehavior, IClientMessageInspector
        {
            readonly ServiceHelper helper;
            public SigningBehavior(ServiceHelper helper) { this.helper = helper; }
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { clientRuntime.MessageInspectors.Add(this); }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
            public void Validate(ServiceEndpoint endpoint) { }
            public void AfterReceiveReply(ref Message reply, object correlationState) { }

            /// <summary>
            /// Runs on every outgoing request of the factory, and returns null because no
            /// correlation state is needed in AfterReceiveReply.
            /// </summary>
            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                // The request header is written with XmlSerializer, as the service's schema has it
                // (Mono's WCF writes message-contract headers with the data contract serializer).
                for (int i = request.Headers.Count - 1; i >= 0; i--)
                {
                    // The header is removed and reinserted at the same index, so the order of the
                    // headers stays unchanged.
                    var header = request.Headers[i];
                    // Only the request header names in the base namespace are rewritten, and only
                    // when Header<T> has recorded a header object.
                    if (helper.currentHeader != null && header.Namespace == BaseNamespace && (header.Name == "RequestHeader" || header.Name == "ISRequestHeader"))
                    {
                        request.Headers.RemoveAt(i);
                        request.Headers.Insert(i, new XmlSerializerHeader(header.Name, header.Namespace, helper.currentHeader));
                    }
                }
                // Without a signing certificate, the request goes out with its header replaced but
                // with no signature.
                if (helper.SigningCertificate == null) return null;
                // Whitespace is kept so that the document that is signed keeps the text nodes of
                // the original message.
                var doc = new XmlDocument { PreserveWhitespace = true };
                using (var ms = new MemoryStream())
                {
                    // Writing the message consumes it, which is why a new Message is built from
                    // the XML afterwards.
                    using (var writer = XmlWriter.Create(ms)) request.WriteMessage(writer);
                    ms.Position = 0;
                    doc.Load(ms);
                }
                // XPath takes the first element whose Id attribute equals SignedId; any later
                // match is not signed.
                var signed = doc.SelectSingleNode("//*[@Id='" + SignedId + "']") as XmlElement;
                // A request with no signed element (getState) is sent as it was read.
                if (signed != null) signed.InsertBefore(SignElement(doc, signed, helper.SigningCertificate), signed.FirstChild);
                // Rebuilds the message from the XML text with the same SOAP version. int.MaxValue
                // is the limit on header size.
                var copy = Message.CreateMessage(XmlReader.Create(new StringReader(doc.OuterXml)), int.MaxValue, request.Version);
                // Copies the message properties so the transport still sees what was set on the
                // original request.
                copy.Properties.CopyProperties(request.Properties);
                // Replaces the caller's message through the ref parameter; the rebuilt copy is
                // what gets sent.
                request = copy;
                return null;
            }
        }

        /// <summary>
        /// Namespace of the request headers that SigningBehavior looks for.
        /// </summary>
        const string BaseNamespace = "http://dom.gosuslugi.ru/schema/integration/base/";

        /// <summary>
        /// A message header whose contents are written by XmlSerializer from the object that
        /// Header&lt;T&gt; created.
        /// </summary>
        class XmlSerializerHeader : MessageHeader
        {
            readonly string name, ns;
            readonly object value;
            public XmlSerializerHeader(string name, string ns, object value) { this.name = name; this.ns = ns; this.value = value; }
            public override string Name { get { return name; } }
            public override string Namespace { get { return ns; } }

            /// <summary>
            /// WCF writes the header's own start and end elements around this call. So the value is
            /// serialized into a temporary document under a root with the same name, and only that
            /// root's children are copied out, which avoids a doubled element.
            /// </summary>
            protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                var doc = new XmlDocument();
                using (var w = doc.CreateNavigator().AppendChild())
                    new System.Xml.Serialization.XmlSerializer(value.GetType(), new System.Xml.Serialization.XmlRootAttribute(name) { Namespace = ns }).Serialize(w, value);
                // The temporary root from XmlSerializer is dropped; only its child nodes go into
                // the header.
                foreach (XmlNode child in doc.DocumentElement.ChildNodes) child.WriteTo(writer);
            }
        }

        /// <summary>
        /// Enveloped XML signature of the element with the signing certificate. The GOST R 34.10
        /// provider is not available here, so the signature uses the algorithm of the certificate's
        /// own key (RSA with SHA-256); a GOST key fails with the provider's exception.
        /// </summary>
        internal static XmlElement SignElement(XmlDocument doc, XmlElement element, X509Certificate2 certificate)
        {
            // Signs with the certificate's private key; the signing method is fixed to RSA with
            // SHA-256.
            var signedXml = new SignedXml(doc) { SigningKey = certificate.PrivateKey };
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            // Exclusive canonicalization of SignedInfo, so namespaces declared outside the signed
            // element do not change the signature.
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            // The reference is "#" plus the element's Id, for example "#" + SignedId, which
            // SignedXml resolves through the Id attribute of the element.
            var reference = new Reference("#" + element.GetAttribute("Id")) { DigestMethod = SignedXml.XmlDsigSHA256Url };
            // Needed because the Signature is inserted inside the element it signs. Without this
            // transform, the digest would cover the signature itself.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(reference);
            var keyInfo = new KeyInfo();
            // Puts the certificate into KeyInfo as X509Data, so the receiver gets the public key
            // with the message.
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();
            // BeforeSendRequest inserts the returned Signature element as the first child of the
            // signed element.
            return signedXml.GetXml();
        }

        #endregion

        #region Operations

        /// <summary>
        /// Each path is appended to Host; the SOAP paths begin with '/'.
        /// </summary>
        const string HousePath = "/ext-bus-home-management-service/services/HomeManagement";
        const string HouseAsyncPath = "/ext-bus-home-management-service/services/HomeManagementAsync";
        const string BillsPath = "/ext-bus-bills-service/services/Bills";
        const string PaymentAsyncPath = "/ext-bus-payment-service/services/PaymentAsync";
        const string NsiPath = "/ext-bus-nsi-service/services/Nsi";
        const string NsiCommonPath = "/ext-bus-nsi-common-service/services/NsiCommon";
        const string OrgRegistryPath = "/ext-bus-org-registry-common-service/services/OrgRegistryCommon";
        const string ServicesPath = "/ext-bus-services-service/services/Services";
        /// <summary>
        /// Ends with '/': the file methods append the FileService name and then another '/'.
        /// </summary>
        const string FileStorePath = "/ext-bus-file-store-service/rest/";

        /// <summary>
        /// All operation methods follow one pattern: pick the service path, wrap the request in
        /// Signed, pair it with a fresh header, and unwrap the result member of the response.
        /// </summary>
        public RegOrgCommonService.exportOrgRegistryResult exportOrgRegistry(RegOrgCommonService.exportOrgRegistryRequest request)
        {
            // Registry requests use ISRequestHeader, which carries no sender.
            return Call<RegOrgCommonService.RegOrgPortsType, RegOrgCommonService.exportOrgRegistryResult>(OrgRegistryPath, c => c.exportOrgRegistry(new RegOrgCommonService.exportOrgRegistryRequest1
            { ISRequestHeader = Header<RegOrgCommonService.ISRequestHeader>(), exportOrgRegistryRequest = Signed(request) }).exportOrgRegistryResult);
        }

        public HMS.ImportResult importCharterData(HMS.importCharterRequest request)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importCharterData(new HMS.importCharterDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), importCharterRequest = Signed(request) }).ImportResult);
        }

        public HMS.ImportResult importContractData(HMS.importContractRequestContract[] contracts)
        {
            // The request body is built here from the contracts array, and Signed marks it.
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importContractData(new HMS.importContractDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), importContractRequest = Signed(new HMS.importContractRequest { Contract = contracts }) }).ImportResult);
        }

        public HMS.exportCAChResult exportCAChData(HMS.exportCAChRequest request)
        {
            return Call<HMS.HouseManagementPortsType, HMS.exportCAChResult>(HousePath, c => c.exportCAChData(new HMS.exportCAChDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), exportCAChRequest = Signed(request) }).exportCAChResult);
        }

        public HMS.exportHouseResult exportHouseData(string fiasHouseGuid)
        {
            // Builds a one-field request from the house GUID; the new request object is signed.
            return Call<HMS.HouseManagementPortsType, HMS.exportHouseResult>(HousePath, c => c.exportHouseData(new HMS.exportHouseDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), exportHouseRequest = Signed(new HMS.exportHouseRequest { FIASHouseGuid = fiasHouseGuid }) }).exportHouseResult);
        }

        public HMS.exportAccountResult exportAccountData(string fiasHouseGuid)
        {
            return Call<HMS.HouseManagementPortsType, HMS.exportAccountResult>(HousePath, c => c.exportAccountData(new HMS.exportAccountDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), exportAccountRequest = Signed(new HMS.exportAccountRequest { FIASHouseGuid = fiasHouseGuid }) }).exportAccountResult);
        }

        public HMS.ImportResult importHouseUOData(HMS.importHouseUORequestApartmentHouse house)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importHouseUOData(new HMS.importHouseUODataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), importHouseUORequest = Signed(new HMS.importHouseUORequest { Item = house }) }).ImportResult);
        }

        public HMS.ImportResult importHouseRSOData(HMS.importHouseRSORequestApartmentHouse house)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importHouseRSOData(new HMS.importHouseRSODataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), importHouseRSORequest = Signed(new HMS.importHouseRSORequest { Item = house }) }).ImportResult);
        }

        public HMS.exportMeteringDeviceDataResult exportMeteringDeviceData(HMS.exportMeteringDeviceDataRequest request)
        {
            return Call<HMS.HouseManagementPortsType, HMS.exportMeteringDeviceDataResult>(HousePath, c => c.exportMeteringDeviceData(new HMS.exportMeteringDeviceDataRequest1
            { RequestHeader = Header<HMS.RequestHeader>(), exportMeteringDeviceDataRequest = Signed(request) }).exportMeteringDeviceDataResult);
        }

        public HMS.ImportResult importMeteringDeviceData(HMS.importMeteringDeviceDataRequest request)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importMeteringDeviceData(new HMS.importMeteringDeviceDataRequest1
            { RequestHeader = Header<HMS.RequestHeader>(), importMeteringDeviceDataRequest = Signed(request) }).ImportResult);
        }

        public HMS.exportStatusPublicPropertyContractResult exportStatusPublicPropertyContract(HMS.exportStatusPublicPropertyContractRequest request)
        {
            return Call<HMS.HouseManagementPortsType, HMS.exportStatusPublicPropertyContractResult>(HousePath, c => c.exportStatusPublicPropertyContract(new HMS.exportStatusPublicPropertyContractRequest1
            { RequestHeader = Header<HMS.RequestHeader>(), exportStatusPublicPropertyContractRequest = Signed(request) }).exportStatusPublicPropertyContractResult);
        }

        public HMS.ImportResult importPublicPropertyContract(HMS.importPublicPropertyContractRequest request)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importPublicPropertyContract(new HMS.importPublicPropertyContractRequest1
            { RequestHeader = Header<HMS.RequestHeader>(), importPublicPropertyContractRequest = Signed(request) }).ImportResult);
        }

        public HMS.ImportResult importAccountData(HMS.importAccountRequestAccount[] accounts)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importAccountData(new HMS.importAccountDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), importAccountRequest = Signed(new HMS.importAccountRequest { Account = accounts }) }).ImportResult);
        }

        public HMS.ImportResult importVotingProtocol(HMS.importVotingProtocolRequestProtocol protocol)
        {
            return Call<HMS.HouseManagementPortsType, HMS.ImportResult>(HousePath, c => c.importVotingProtocol(new HMS.importVotingProtocolRequest1
            { RequestHeader = Header<HMS.RequestHeader>(), importVotingProtocolRequest = Signed(new HMS.importVotingProtocolRequest { Protocol = protocol }) }).ImportResult);
        }

        public HMS.exportVotingProtocolResult exportVotingProtocolData(string fiasHouseGuid)
        {
            return Call<HMS.HouseManagementPortsType, HMS.exportVotingProtocolResult>(HousePath, c => c.exportVotingProtocol(new HMS.exportVotingProtocolRequest1
            { RequestHeader = Header<HMS.RequestHeader>(), exportVotingProtocolRequest = Signed(new HMS.exportVotingProtocolRequest { FIASHouseGuid = fiasHouseGuid }) }).exportVotingProtocolResult);
        }

        /// <summary>Supply resource contracts of the provider; null arguments leave the criteria out.</summary>
        public HMS.exportSupplyResourceContractResult exportSupplyResourceContractData(string contractRootGUID, string contractGUID)
        {
            // The request object is built before Call, and the lambda passes it through Signed
            // when it runs.
            var request = new HMS.exportSupplyResourceContractRequest { ContractRootGUID = contractRootGUID, ContractGUID = contractGUID };
            return Call<HMS.HouseManagementPortsType, HMS.exportSupplyResourceContractResult>(HousePath, c => c.exportSupplyResourceContractData(new HMS.exportSupplyResourceContractDataRequest
            { RequestHeader = Header<HMS.RequestHeader>(), exportSupplyResourceContractRequest = Signed(request) }).exportSupplyResourceContractResult);
        }

        /// <summary>
        /// Returns only the acknowledgement. The result comes from HouseManagementServiceWaitAsync
        /// with that acknowledgement.
        /// </summary>
        public HMSA.AckRequest exportCAChDataAsync(HMSA.exportCAChAsyncRequest request)
        {
            return Call<HMSA.HouseManagementPortsTypeAsync, HMSA.AckRequest>(HouseAsyncPath, c => c.exportCAChData(new HMSA.exportCAChDataRequest
            { RequestHeader = Header<HMSA.RequestHeader>(), exportCAChAsyncRequest = Signed(request) }).AckRequest);
        }

        /// <summary>Polls getState until the asynchronous request is processed (RequestState 3).</summary>
        public HMSA.getStateResult HouseManagementServiceWaitAsync(HMSA.AckRequest ack)
        {
            // A null ack or a null Ack inside it throws here, before any poll is made.
            var messageGuid = ack.Ack.MessageGUID;
            while (true)
            {
                // Each poll opens a new channel with a fresh header and a new MessageGUID. The
                // getState body is not passed through Signed, so it is not signed.
                var state = Call<HMSA.HouseManagementPortsTypeAsync, HMSA.getStateResult>(HouseAsyncPath, c => c.getState(new HMSA.getStateRequest1
                { RequestHeader = Header<HMSA.RequestHeader>(), getStateRequest = new HMSA.getStateRequest { MessageGUID = messageGuid } }).getStateResult);
                // States 1 or 2 mean another wait. Only 3 returns, so a request that never reaches
                // 3 is polled without end. An exception from Call ends the loop and propagates to
                // the caller.
                if (state.RequestState == 3) return state;
                // Logged without a time stamp on every wait.
                Log("   Ожидание обработки запроса " + messageGuid + "...", false);
                // The interval between polls is five seconds plus the time of the call itself.
                Thread.Sleep(TimeSpan.FromSeconds(5));
            }
        }

        public BillsService.exportPaymentDocumentResult exportPaymentDocumentData(BillsService.exportPaymentDocumentRequest request)
        {
            return Call<BillsService.BillsPortsType, BillsService.exportPaymentDocumentResult>(BillsPath, c => c.exportPaymentDocumentData(new BillsService.exportPaymentDocumentDataRequest
            { RequestHeader = Header<BillsService.RequestHeader>(), exportPaymentDocumentRequest = Signed(request) }).exportPaymentDocumentResult);
        }

        public BillsService.ImportResult importPaymentDocumentData(BillsService.importPaymentDocumentRequest request)
        {
            return Call<BillsService.BillsPortsType, BillsService.ImportResult>(BillsPath, c => c.importPaymentDocumentData(new BillsService.importPaymentDocumentDataRequest
            { RequestHeader = Header<BillsService.RequestHeader>(), importPaymentDocumentRequest = Signed(request) }).ImportResult);
        }

        public BillsService.exportNotificationsOfOrderExecutionResult exportNotificationsOfOrderExecution(BillsService.exportNotificationsOfOrderExecutionRequestSupplierIDs supplierIDs)
        {
            return Call<BillsService.BillsPortsType, BillsService.exportNotificationsOfOrderExecutionResult>(BillsPath, c => c.exportNotificationsOfOrderExecution(new BillsService.exportNotificationsOfOrderExecutionRequest1
            { RequestHeader = Header<BillsService.RequestHeader>(), exportNotificationsOfOrderExecutionRequest = Signed(new BillsService.exportNotificationsOfOrderExecutionRequest { SupplierIDs = supplierIDs }) }).exportNotificationsOfOrderExecutionResult);
        }

        public BillsService.ImportResult importAcknowledgment(BillsService.importAcknowledgmentRequestAcknowledgmentRequestInfo[] requestInfo)
        {
            return Call<BillsService.BillsPortsType, BillsService.ImportResult>(BillsPath, c => c.importAcknowledgment(new BillsService.importAcknowledgmentRequest1
            { RequestHeader = Header<BillsService.RequestHeader>(), importAcknowledgmentRequest = Signed(new BillsService.importAcknowledgmentRequest { AcknowledgmentRequestInfo = requestInfo }) }).ImportResult);
        }

        /// <summary>
        /// The returned Ack.MessageGUID is what the caller puts into the getStateRequest for
        /// GetStatePaymentAsync.
        /// </summary>
        public PaymentServiceAsync.AckRequest importSupplierNotificationsOfOrderExecution(PaymentServiceAsync.importSupplierNotificationsOfOrderExecutionRequest request)
        {
            return Call<PaymentServiceAsync.PaymentPortsTypeAsync, PaymentServiceAsync.AckRequest>(PaymentAsyncPath, c => c.importSupplierNotificationsOfOrderExecution(new PaymentServiceAsync.importSupplierNotificationsOfOrderExecutionRequest1
            { RequestHeader = Header<PaymentServiceAsync.RequestHeader>(), importSupplierNotificationsOfOrderExecutionRequest = Signed(request) }).AckRequest);
        }

        /// <summary>Polls getState of the payment service until the request is processed (RequestState 3).</summary>
        public PaymentServiceAsync.getStateResult GetStatePaymentAsync(PaymentServiceAsync.getStateRequest request)
        {
            while (true)
            {
                // The same getStateRequest object is sent on every poll, with a new header each
                // time.
                var state = Call<PaymentServiceAsync.PaymentPortsTypeAsync, PaymentServiceAsync.getStateResult>(PaymentAsyncPath, c => c.getState(new PaymentServiceAsync.getStateRequest1
                { RequestHeader = Header<PaymentServiceAsync.RequestHeader>(), getStateRequest = request }).getStateResult);
                // Same rule as HouseManagementServiceWaitAsync: only state 3 returns, with no
                // limit on the number of polls.
                if (state.RequestState == 3) return state;
                Log("   Ожидание обработки запроса " + request.MessageGUID + "...", false);
                Thread.Sleep(TimeSpan.FromSeconds(5));
            }
        }

        public NsiService.exportNsiItemResult exportDataProviderNsiItem(NsiService.exportDataProviderNsiItemRequest request)
        {
            return Call<NsiService.NsiPortsType, NsiService.exportNsiItemResult>(NsiPath, c => c.exportDataProviderNsiItem(new NsiService.exportDataProviderNsiItemRequest1
            { RequestHeader = Header<NsiService.RequestHeader>(), exportDataProviderNsiItemRequest = Signed(request) }).exportNsiItemResult);
        }

        public NsiService.exportNsiPagingItemResult exportDataProviderNsiPagingItem(NsiService.exportDataProviderNsiPagingItemRequest request)
        {
            return Call<NsiService.NsiPortsType, NsiService.exportNsiPagingItemResult>(NsiPath, c => c.exportDataProviderNsiPagingItem(new NsiService.exportDataProviderNsiPagingItemRequest1
            { RequestHeader = Header<NsiService.RequestHeader>(), exportDataProviderNsiPagingItemRequest = Signed(request) }).exportNsiPagingItemResult);
        }

        public NsiService.ImportResult importAdditionalServices(NsiService.importAdditionalServicesRequest request)
        {
            return Call<NsiService.NsiPortsType, NsiService.ImportResult>(NsiPath, c => c.importAdditionalServices(new NsiService.importAdditionalServicesRequest1
            { RequestHeader = Header<NsiService.RequestHeader>(), importAdditionalServicesRequest = Signed(request) }).ImportResult);
        }

        public NsiService.ImportResult importMunicipalServices(NsiService.importMunicipalServicesRequest request)
        {
            return Call<NsiService.NsiPortsType, NsiService.ImportResult>(NsiPath, c => c.importMunicipalServices(new NsiService.importMunicipalServicesRequest1
            { RequestHeader = Header<NsiService.RequestHeader>(), importMunicipalServicesRequest = Signed(request) }).ImportResult);
        }

        public NsiService.ImportResult importOrganizationWorks(NsiService.importOrganizationWorksRequest request)
        {
            return Call<NsiService.NsiPortsType, NsiService.ImportResult>(NsiPath, c => c.importOrganizationWorks(new NsiService.importOrganizationWorksRequest1
            { RequestHeader = Header<NsiService.RequestHeader>(), importOrganizationWorksRequest = Signed(request) }).ImportResult);
        }

        /// <summary>
        /// NsiCommon requests use an ISRequestHeader of their own namespace, created through the
        /// same Header&lt;T&gt; pattern.
        /// </summary>
        public NsiCommonService.exportNsiItemResult exportNsiItem(NsiCommonService.exportNsiItemRequest request)
        {
            return Call<NsiCommonService.NsiPortsType, NsiCommonService.exportNsiItemResult>(NsiCommonPath, c => c.exportNsiItem(new NsiCommonService.exportNsiItemRequest1
            { ISRequestHeader = Header<NsiCommonService.ISRequestHeader>(), exportNsiItemRequest = Signed(request) }).exportNsiItemResult);
        }

        public ServicesService.exportWorkingListResult exportWorkingList(ServicesService.exportWorkingListRequest request)
        {
            return Call<ServicesService.ServicesPortsType, ServicesService.exportWorkingListResult>(ServicesPath, c => c.exportWorkingList(new ServicesService.exportWorkingListRequest1
            { RequestHeader = Header<ServicesService.RequestHeader>(), exportWorkingListRequest = Signed(request) }).exportWorkingListResult);
        }

        public ServicesService.exportWorkingPlanResult exportWorkingPlan(ServicesService.exportWorkingPlanRequest request)
        {
            return Call<ServicesService.ServicesPortsType, ServicesService.exportWorkingPlanResult>(ServicesPath, c => c.exportWorkingPlan(new ServicesService.exportWorkingPlanRequest1
            { RequestHeader = Header<ServicesService.RequestHeader>(), exportWorkingPlanRequest = Signed(request) }).exportWorkingPlanResult);
        }

        public ServicesService.ImportResult importWorkingList(ServicesService.importWorkingListRequest request)
        {
            return Call<ServicesService.ServicesPortsType, ServicesService.ImportResult>(ServicesPath, c => c.importWorkingList(new ServicesService.importWorkingListRequest1
            { RequestHeader = Header<ServicesService.RequestHeader>(), importWorkingListRequest = Signed(request) }).ImportResult);
        }

        public ServicesService.ImportResult importWorkingPlan(ServicesService.importWorkingPlanRequest request)
        {
            return Call<ServicesService.ServicesPortsType, ServicesService.ImportResult>(ServicesPath, c => c.importWorkingPlan(new ServicesService.importWorkingPlanRequest1
            { RequestHeader = Header<ServicesService.RequestHeader>(), importWorkingPlanRequest = Signed(request) }).ImportResult);
        }

        #endregion

        #region Files

        /// <summary>
        /// Builds a raw HTTP request for the file store with the same credential rules as Call: a
        /// client certificate unless Basic, or Basic credentials.
        /// </summary>
        HttpWebRequest FileRequest(string url, string method)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // Timeout converted to whole milliseconds: one minute gives 60000.
            request.Timeout = (int)Timeout.TotalMilliseconds;
            if (TransportCertificate != null && !IsBasic) request.ClientCertificates.Add(TransportCertificate);
            if (IsBasic) request.Credentials = new NetworkCredential(setting.BasicLogin, setting.BasicPassword);
            // The data provider is sent only when it is set; an empty value leaves the header out.
            if (!string.IsNullOrEmpty(Dataprovider)) request.Headers["X-Upload-OrgPPAGUID"] = Dataprovider;
            return request;
        }

        /// <summary>Uploads a file to the file store; returns the attachment GUID the store gives.</summary>
        public string UploadFile(FileService fileService, string filePath)
        {
            // The enum name is used as written in the URL, so the lowercase names homemanagement
            // and agreements form the path segment.
            var request = FileRequest(Host + FileStorePath + fileService + "/", "PUT");
            // Only the file name, without its directory, escaped so that non-ASCII names survive
            // in an HTTP header.
            request.Headers["X-Upload-Filename"] = Uri.EscapeDataString(Path.GetFileName(filePath));
            // Reads the whole file into memory and sends it in one PUT with an exact
            // Content-Length.
            var data = File.ReadAllBytes(filePath);
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // The store's id comes back in a response header. GetResponse has already thrown a
                // WebException for an error status, so a missing header here means a success
                // response without an id.
                var guid = response.Headers["X-Upload-UploadID"];
                if (string.IsNullOrEmpty(guid)) throw new Exception("Сервер файлов не вернул идентификатор файла: " + filePath);
                return guid;
            }
        }

        /// <summary>Downloads an attachment of the file store into the stream.</summary>
        public void DownloadFile(FileService fileService, string attachmentGuid, Stream target)
        {
            // The "?getfile" query on the attachment URL asks the store for the file content.
            var request = FileRequest(Host + FileStorePath + fileService + "/" + attachmentGuid + "?getfile", "GET");
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
                stream.CopyTo(target);
        }

        /// <summary>
        /// Hash of a file for AttachmentHASH: GOST R 34.11-94 (BouncyCastle digest), lower-case hex.
        /// </summary>
        public static string ComputeGostHashHex(Stream stream)
        {
            // The GOST R 34.11-94 digest from BouncyCastle produces 32 bytes, so the result is 64
            // hex characters.
            var digest = new Org.BouncyCastle.Crypto.Digests.Gost3411Digest();
            // Reads in 80 KB chunks from the stream's current position to its end; the caller
            // positions the stream beforehand.
            var buffer = new byte[81920];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0) digest.BlockUpdate(buffer, 0, read);
            var hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            // Each byte becomes two lowercase hex digits, for example 0x0A becomes "0a".
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        #endregion

        #region Reflection helpers

        public static string GenerateGUID()
        {
            // The default "D" format: 36 lowercase characters with hyphens.
            return Guid.NewGuid().ToString();
        }

        /// <summary>Value of a public property, or default(T) when the object or property is missing.</summary>
        public static T GetPropertyValue<T>(object obj, string propertyName)
        {
            // A null object gives a null property, so the method returns default(T) instead of
            // throwing. Only public instance properties are found.
            var property = obj?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null) return default(T);
            var value = property.GetValue(obj, null);
            // Only an exact type match is returned. An int value read as string, for example,
            // gives null rather than a conversion.
            return value is T ? (T)value : default(T);
        }

        /// <summary>Sets a public property if the object has it.</summary>
        public static void SetPropertyValue(object obj, string propertyName, object value)
        {
            var property = obj?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            // Does nothing if the property is missing or read-only. A value of the wrong type
            // makes SetValue throw.
            if (property != null && property.CanWrite) property.SetValue(obj, value, null);
        }

        /// <summary>Creates the value of a class-typed property, sets it on the object and returns it.</summary>
        public static object CreateInstance(object obj, string propertyName)
        {
            // Unlike the two helpers above, this throws on a missing property. A null object
            // throws a NullReferenceException.
            var property = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null) throw new Exception(string.Format("У типа {0} нет свойства {1}", obj.GetType().Name, propertyName));
            // The property type needs a public parameterless constructor. Any value already in the
            // property is replaced.
            var value = Activator.CreateInstance(property.PropertyType);
            property.SetValue(obj, value, null);
            return value;
        }

        #endregion
    }
}
