/*
 * Installs, as a service attribute, an endpoint behavior on every endpoint that adds two hooks: a
 * message inspector that sends fault replies with HTTP status 200, and an error handler that turns
 * any exception into a FaultException<FaultDetail>. The error handler wraps plain exceptions in
 * CustomException, fills a default header from the ErrorHelper attribute on the called service
 * method, and logs through ErrorBLL with the current AppUser. It reads OperationContext.Current,
 * so it depends on running while a request is dispatched.
 */
using System;
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Model;
using Model.Authentication;
using System.Net;
using System.Reflection;

namespace BLL
{
    public class SilverlightFaultBehavior : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription,  System.ServiceModel.ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ServiceEndpoint serviceEndpoint in serviceDescription.Endpoints)
            {
                serviceEndpoint.Behaviors.Add(new SilverlightFaultEndpointBehavior());
            }
        }
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
        class SilverlightFaultEndpointBehavior : IEndpointBehavior
        {
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
            {
            }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
            {
            }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new SilverlightFaultMessageInspector());
                endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new LdErrorHandler());
            }

            public void Validate(ServiceEndpoint endpoint)
            {
            }
            class SilverlightFaultMessageInspector : IDispatchMessageInspector
            {
                public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
                {
                    return null;
                }
                /// <summary>
                /// A SOAP fault normally goes out with an error status code; replacing the HTTP
                /// response property with status 200 lets the fault body reach the client.
                /// </summary>
                public void BeforeSendReply(ref Message reply, object correlationState)
                {
                    if (reply != null && reply.IsFault)
                    {
                        HttpResponseMessageProperty property = new HttpResponseMessageProperty();
                        property.StatusCode = HttpStatusCode.OK;
                        reply.Properties[HttpResponseMessageProperty.Name] = property;
                    }
                }
            }
        }
        public class LdErrorHandler : IErrorHandler
        {
            /// <summary>
            /// Returning true tells WCF the error is handled, so it does not abort the session and
            /// instance context.
            /// </summary>
            public bool HandleError(Exception error)
            {
                return true;
            }

            /// <summary>
            /// Exceptions that are not CustomException are wrapped so every fault carries a
            /// FaultDetail; a header of "Default" or a Default exception type is replaced by the
            /// operation's ErrorHelper text.
            /// </summary>
            public void ProvideFault(Exception vException, MessageVersion version, ref Message fault)
            {
                FaultDetail faultDetail = null;
                MessageHeaders vMessageheaders = OperationContext.Current.IncomingMessageHeaders;
                UserSC User = AppUser.GetUserObj();
                FaultException wcfFaultException = null;
                CustomException MyFault = vException as CustomException;
                try
                {
                    if (MyFault == null)
                    {
                        MyFault = new CustomException(vException);
                    }

                    faultDetail = MyFault.FaultDetail;
                
                    if (faultDetail.Header == "Default" || faultDetail.ExceptionType == ExceptionType.Default)
                    {
                        faultDetail.Header = GetCustomErrorString();
                    }
                    // Failed-login messages and CustomInformation faults are not logged.
                    if (faultDetail.Details != "Invalid Username or Password. Please try again." && faultDetail.ExceptionType != ExceptionType.CustomInformation)
                        ErrorBLL.Log(faultDetail.Header, vException, User);
                }
                catch (Exception ex)
                {
                    // If logging fails the fault is still sent, carrying a warning with the
                    // logging exception's text in LogError.
                    faultDetail.LogError = string.Format("-*-*-*-*-*-WARNING-*-*-*-*-*-{0}CANNOT CREATE LOG FILE.PLZ CHECK SERVER PERMISSION SETTINGS{1}[Reason :{2}]{3}", Environment.NewLine, Environment.NewLine, Convert.ToString(ex), Environment.NewLine);
                }

                // The fault message uses the incoming message version and the fault exception's
                // own action.
                wcfFaultException = new FaultException<FaultDetail>(faultDetail);
                MessageFault messageFault = wcfFaultException.CreateMessageFault();
                fault = Message.CreateMessage(version, messageFault, wcfFaultException.Action);
            }

            /// <summary>
            /// Takes the last segment of the SOAP action, so "ns/IOrderService/SaveOrder" gives
            /// "SaveOrder", finds that public method on the service type and reads its ErrorHelper
            /// attribute. No attribute gives an empty string; an attribute with a blank message
            /// gives "Error in Function : SaveOrder".
            /// </summary>
            public static string GetCustomErrorString()
            {
                ErrorHelper _ErrorHelper = null;
                string _ErrorMessage = string.Empty;
                string vSoapAction = OperationContext.Current.IncomingMessageHeaders.Action;
                var vFunctionName = vSoapAction.Substring(vSoapAction.LastIndexOf("/", StringComparison.OrdinalIgnoreCase) + 1);
                var serviceType = OperationContext.Current.Host.Description.ServiceType;
                var serviceMethod = serviceType.GetMethod(vFunctionName);
                _ErrorHelper = serviceMethod == null ? null : (ErrorHelper)serviceMethod.GetCustomAttributes(typeof(ErrorHelper), false).SingleOrDefault();

                if (_ErrorHelper != null)
                {
                    if (string.IsNullOrWhiteSpace(_ErrorHelper.ErrorMessage))
                    {
                        _ErrorMessage = "Error in Function : " + vFunctionName;
                    }
                    else
                    {
                        _ErrorMessage = _ErrorHelper.ErrorMessage;
                    }
                }
                return _ErrorMessage;
            }
        }
    }
}
