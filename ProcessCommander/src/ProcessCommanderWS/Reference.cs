/*
 * Calls the remote update and activation service over SOAP. The constructor picks the endpoint.
 * CheckUnits and Activate block until the reply arrives, while CheckUnitsAsync returns at once and
 * later raises CheckUnitsCompleted. On that asynchronous path, InvokeAsync calls
 * OnCheckUnitsOperationCompleted, which wraps the raw result array in
 * CheckUnitsCompletedEventArgs. Reading that object's Result throws the call's error instead of
 * returning a value.
 */
namespace ProcessCommander.ProcessCommanderWS {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    /// <summary>
    /// Client proxy of the update and activation web service (as wsdl.exe generates it); the URL
    /// comes from the appSetting ProcessCommanderServicesUrl.
    /// </summary>
    [WebServiceBinding(Name = "ProcessCommanderServicesSoap", Namespace = "http://tempuri.org/")]
    public class ProcessCommanderServices : SoapHttpClientProtocol {

        private System.Threading.SendOrPostCallback CheckUnitsOperationCompleted;

        public event CheckUnitsCompletedEventHandler CheckUnitsCompleted;

        public ProcessCommanderServices() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["ProcessCommanderServicesUrl"];
            // A missing appSetting gives null, so the built-in address is used; a setting that is
            // present, even an empty one, is taken as the URL.
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            } else {
                this.Url = "http://alviren.example/ProcessCommanderServices.asmx";
            }
        }

        /// <summary>
        /// Answers the descriptor addresses of the units newer than the given "code;version" entries.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/CheckUnits", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] CheckUnits(int userId, string serial, string[] units, string version) {
            // Invoke sends the arguments in this order as the SOAP parameters and returns the
            // reply's values, of which the first is the array of addresses.
            object[] results = this.Invoke("CheckUnits", new object[] { userId, serial, units, version });
            return ((string[])(results[0]));
        }

        public void CheckUnitsAsync(int userId, string serial, string[] units, string version) {
            // The callback is created on the first asynchronous call and reused by every later
            // one.
            if ((this.CheckUnitsOperationCompleted == null)) {
                this.CheckUnitsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUnitsOperationCompleted);
            }
            // The null user state becomes the UserState of the completed event's arguments.
            this.InvokeAsync("CheckUnits", new object[] { userId, serial, units, version }, this.CheckUnitsOperationCompleted, null);
        }

        private void OnCheckUnitsOperationCompleted(object arg) {
            // With no subscriber the finished call's result is dropped.
            if ((this.CheckUnitsCompleted != null)) {
                // The callback receives the InvokeCompletedEventArgs of the finished call, and its
                // Results, Error, Cancelled and UserState are passed on unchanged.
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CheckUnitsCompleted(this, new CheckUnitsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Answers the activation code, or -1 when activation is refused.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int Activate(int userId, string serial) {
            object[] results = this.Invoke("Activate", new object[] { userId, serial });
            // The first result is the return value, unboxed to int.
            return ((int)(results[0]));
        }
    }

    public delegate void CheckUnitsCompletedEventHandler(object sender, CheckUnitsCompletedEventArgs e);

    public class CheckUnitsCompletedEventArgs : AsyncCompletedEventArgs {

        /// <summary>
        /// The raw result array of the call, where element 0 holds the answer.
        /// </summary>
        private object[] results;

        internal CheckUnitsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string[] Result {
            get {
                // Throws when the call failed or was cancelled, so Result gives a value only after
                // a successful call.
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
