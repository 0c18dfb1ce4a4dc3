//------------------------------------------------------------------------------
// Client proxy of the process library web service, in the form wsdl.exe generates
// (SOAP 1.1 document/literal, namespace http://tempuri.org/). The address is the appSetting
// ProcessLibraryServiceUrl of ProcessCommander.exe.config.
//------------------------------------------------------------------------------

namespace ProcessLibrary.ProcessLibraryService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    [System.Web.Services.WebServiceBindingAttribute(Name="ProcessLibraryServiceSoap", Namespace="http://tempuri.org/")]
    public partial class ProcessLibraryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Callback shared by every asynchronous SendRequest; it is created on the first
        /// SendRequestAsync call and reused afterwards.
        /// </summary>
        private System.Threading.SendOrPostCallback SendRequestOperationCompleted;
        
        public ProcessLibraryService() {
            // Only a missing key selects the built-in address below; a key that is present but
            // empty is still used as the URL.
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["ProcessLibraryServiceUrl"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://processlibrary.example/ProcessLibraryService.asmx";
            }
        }
        
        public event SendRequestCompletedEventHandler SendRequestCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendRequest(string type, string processName, string comment) {
            // Blocks until the server answers, and any SOAP or transport fault surfaces as an
            // exception from Invoke. The three values go out as wrapped parameters in this order,
            // which must match the service's signature.
            this.Invoke("SendRequest", new object[] {
                        type,
                        processName,
                        comment});
        }
        
        /// <summary>
        /// Returns at once; the outcome arrives later through SendRequestCompleted, posted by
        /// InvokeAsync to the synchronization context it captured, with a null user state.
        /// </summary>
        public void SendRequestAsync(string type, string processName, string comment) {
            if ((this.SendRequestOperationCompleted == null)) {
                this.SendRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendRequestOperationCompleted);
            }
            this.InvokeAsync("SendRequest", new object[] {
                        type,
                        processName,
                        comment}, this.SendRequestOperationCompleted, null);
        }
        
        private void OnSendRequestOperationCompleted(object arg) {
            // With no handler attached, the completion, including any error it carries, is
            // discarded.
            if ((this.SendRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, the cancel flag and the user state are passed on, because the
                // operation returns no value.
                this.SendRequestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    public delegate void SendRequestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
