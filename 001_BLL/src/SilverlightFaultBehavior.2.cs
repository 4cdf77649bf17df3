/*
 * Adds fault handling to a WCF service. The attribute, placed on a service class, adds an endpoint
 * behaviour to every endpoint, and that behaviour registers a message inspector and an error
 * handler on each endpoint dispatcher. When an operation throws, LdErrorHandler builds a
 * FaultDetail, fills its header from the operation's ErrorHelper attribute, logs it and turns it
 * into a typed fault message. The inspector then sets the outgoing status for fault replies. Both
 * read OperationContext.Current, so they only work during a service call.
 */
using System;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Net;
using System.ServiceModel;
using System.Reflection;
using System.Collections.ObjectModel;

namespace BLL
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SilverlightFaultBehavior : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(System.ServiceModel.Description.ServiceDescription serviceDescription, System.ServiceModel.ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<System.ServiceModel.Description.ServiceEndpoint> endpoints, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceDescription serviceDescription, System.ServiceModel.ServiceHostBase serviceHostBase)
        {
            foreach (ServiceEndpoint endpoint in serviceDescription.Endpoints)
            {
                endpoint.Behaviors.Add(new SilverlightFaultEndpointBehavior());
            }
        }

        public void Validate(System.ServiceModel.Description.ServiceDescription serviceDescription, System.ServiceModel.ServiceHostBase serviceHostBase)
        {

        }

        #region Nested type: SilverlightFaultEndpointBehavior

        private class SilverlightFaultEndpointBehavior : IEndpointBehavior
        {
            public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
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

            #region Nested type: SilverlightFaultMessageInspector

            private class SilverlightFaultMessageInspector : IDispatchMessageInspector
            {
                /// <summary>
                /// Returning null means BeforeSendReply gets no correlation state, and it does not
                /// use any.
                /// </summary>
                public object AfterReceiveRequest(ref Message request, System.ServiceModel.IClientChannel channel, InstanceContext instanceContext)
                {
                    return null;
                }

                public void BeforeSendReply(ref Message reply, object correlationState)
                {
                    // Only fault replies are changed. The response property sets the HTTP status
                    // to 200 in place of the fault status WCF would send, so the fault body
                    // reaches the client.
                    if (reply != null && reply.IsFault)
                    {
                        var property = new HttpResponseMessageProperty();
                        property.StatusCode = HttpStatusCode.OK;
                        reply.Properties[HttpResponseMessageProperty.Name] = property;
                    }
                }
            }

            #endregion
        }

        #endregion


        public class LdErrorHandler : IErrorHandler
        {
            /// <summary>
            /// Returning true tells WCF the error is handled, so the session and instance context
            /// are not aborted. Logging happens in ProvideFault instead.
            /// </summary>
            public bool HandleError(Exception error)
            {
                return true;
            }

            public void ProvideFault(Exception vException, MessageVersion version, ref Message fault)
            {

                FaultDetail _faultDetail = null;
                MessageHeaders _currenthead = OperationContext.Current.IncomingMessageHeaders;
                UserSC _user = AppUser.GetUserObj();

                FaultException faultException = null;
                // Exceptions that are not already a CustomException are wrapped, so every fault
                // carries a FaultDetail.
                CustomException _customException = vException as CustomException;
                try
                {
                    if (_customException == null)
                        _customException = new CustomException(vException);

                    _faultDetail = _customException.FaultDetail;

                    // A "Default" header or a Normal exception type is replaced by the operation's
                    // ErrorHelper text from GetCustomErrorString.
                    if (_faultDetail.Header == "Default" || _faultDetail.ExceptionType == ExceptionType.Normal)
                    {
                        _faultDetail.Header = GetCustomErrorString();
                    }

                    // Failed-login messages and Information-type faults go to the client without
                    // being logged.
                    if (_faultDetail.Details != "Invalid Username or Password. Please try again." && _faultDetail.ExceptionType != ExceptionType.Information)//Exclude Invalid Username or Password Not to Log
                        ErrorBLL.Log(_faultDetail.Header, vException, _user);
                }
                catch (Exception _logException)
                {
                    // If logging throws, the fault is still sent, with a warning that includes the
                    // logging exception text in LogError.
                    _faultDetail.LogError = string.Format("-*-*-*-*-*-WARNING-*-*-*-*-*-{0}CANNOT CREATE LOG FILE.PLZ CHECK SERVER PERMISSION SETTINGS{1}[Reason :{2}]{3}", Environment.NewLine, Environment.NewLine, Convert.ToString(_logException), Environment.NewLine);
                }
                faultException = new FaultException<FaultDetail>(_faultDetail);
                MessageFault _messageFault = faultException.CreateMessageFault();
                // The fault message uses the request's message version and the fault exception's
                // action.
                fault = Message.CreateMessage(version, _messageFault, faultException.Action);
            }

            public static string GetCustomErrorString()
            {
                ErrorHelper _errorAttribute = null;
                string _customError = string.Empty;

                var _action = OperationContext.Current.IncomingMessageHeaders.Action;
                // Keeps the text after the last '/' of the request action, so an action ending in
                // "/GetUser" gives "GetUser". That name is then looked up as a public method on
                // the service type.
                string _operatationName = _action.Substring(_action.LastIndexOf("/", StringComparison.OrdinalIgnoreCase) + 1);

                Type _serviceType = OperationContext.Current.Host.Description.ServiceType;

                MethodInfo _methodInfo = null;
                var _operation = OperationContext.Current.Host.Description.Endpoints
                    .SelectMany(e => e.Contract.Operations)
                    .FirstOrDefault(o => o.Messages.Count > 0 && o.Messages[0].Action == _action);
                if (_operation != null && _operation.SyncMethod != null)
                {
                    if (_operation.SyncMethod.DeclaringType.IsInterface && _operation.SyncMethod.DeclaringType.IsAssignableFrom(_serviceType))
                    {
                        var _map = _serviceType.GetInterfaceMap(_operation.SyncMethod.DeclaringType);
                        int _index = Array.IndexOf(_map.InterfaceMethods, _operation.SyncMethod);
                        if (_index >= 0)
                            _methodInfo = _map.TargetMethods[_index];
                    }
                    else if (_operation.SyncMethod.DeclaringType.IsAssignableFrom(_serviceType))
                        _methodInfo = _operation.SyncMethod;
                }
                if (_methodInfo == null)
                    _methodInfo = _serviceType.GetMethods().FirstOrDefault(m => m.Name == _operatationName);

                if (_methodInfo != null)
                    _errorAttribute = (ErrorHelper)_methodInfo.GetCustomAttributes(typeof(ErrorHelper), false).SingleOrDefault();

                // An ErrorHelper with a blank message gives "Error in Function : GetUser", and one
                // with text gives that text. With no attribute, the result stays an empty string.
                if (_errorAttribute != null && string.IsNullOrWhiteSpace(_errorAttribute.ErrorMessage))
                    _customError = "Error in Function : " + (_operatationName);
                else if (_errorAttribute != null)
                    _customError = _errorAttribute.ErrorMessage;
                return _customError;
            }


        }
    }
}
