/*
 * Plugs into a WCF client endpoint as a message inspector, so each outgoing request and each
 * incoming reply passes through the optional handler delegates. The dispatch, binding-parameter
 * and validation hooks are empty, so the class acts only on the client side.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ReformaGkhApi
{
    /// <summary>
    /// Client endpoint behaviour that hands every outgoing request and every reply to the two
    /// handlers; a handler may replace the message through its ref parameter.
    /// </summary>
    public class ServiceClientBehavior : IEndpointBehavior, IClientMessageInspector
    {
        public delegate void MessageHandler(ref Message message);

        public MessageHandler RequestMessageHandler { get; set; }
        public MessageHandler ResponseMessageHandler { get; set; }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Registering this instance is what routes requests and replies to the two methods
            // below, so the behaviour must be on the endpoint before the client opens.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // With no handler set, the request goes out unchanged.
            RequestMessageHandler?.Invoke(ref request);
            // AfterReceiveReply gets this null as its correlationState and does not use it.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            ResponseMessageHandler?.Invoke(ref reply);
        }
    }
}
