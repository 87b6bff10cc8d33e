/*
 * Wraps a SOAP licensing service in a typed client and defines the XML-serialized types exchanged
 * with it. NLicensing derives from SoapHttpClientProtocol. Each service operation has a blocking
 * method that calls Invoke and casts the returned object array. It also has an Async pair that
 * calls InvokeAsync and later raises a per-operation Completed event carrying a typed EventArgs.
 * NLicenseParameters is the shared request payload, NVersion and NLicenseCounter are response
 * shapes, and the enums travel by member name. The client reads its address once, in its
 * constructor, from the Settings class at the end, and a localhost check decides whether default
 * Windows credentials start switched on.
 */
namespace Nevron.Nov.Office.Draw.Licensing {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public partial class NLicenseParameters {
        
        /// <summary>
        /// Like any enum field it starts at zero, so an unassigned Product is sent as the enum's
        /// first member rather than left out of the request.
        /// </summary>
        private ENProduct productField;
        
        private string userNameField;
        
        private string passwordField;
        
        /// <summary>
        /// The version travels as free text; nothing on the client parses it or compares it with
        /// NVersion.Name.
        /// </summary>
        private string versionNumberField;
        
        /// <summary>
        /// Left unset it is Lite, value 0. ENActivationResult.Lite has value 3 (Professional 4,
        /// Enterprise 5), so convert between the two enums by member name, never by casting the
        /// number.
        /// </summary>
        private ENLicenseType licenseTypeField;
        
        /// <summary>
        /// A value type, so it is always written into the request XML; a machine id never assigned
        /// goes out as 0 rather than being omitted.
        /// </summary>
        private long machineIdField;

        /// <summary>
        /// The same code also goes as a separate first argument to GetAvailableLicenses,
        /// GetLatestVersion and GetLatestBuildVersionForProduct, which take no parameters object.
        /// </summary>
        private string securityCodeField;

        /// <remarks/>
        public ENProduct Product
        {
            get
            {
                return this.productField;
            }
            set
            {
                this.productField = value;
            }
        }

        /// <remarks/>
        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        public string VersionNumber
        {
            get
            {
                return this.versionNumberField;
            }
            set
            {
                this.versionNumberField = value;
            }
        }

        /// <remarks/>
        public ENLicenseType LicenseType
        {
            get
            {
                return this.licenseTypeField;
            }
            set
            {
                this.licenseTypeField = value;
            }
        }

        /// <remarks/>
        public long MachineId
        {
            get
            {
                return this.machineIdField;
            }
            set
            {
                this.machineIdField = value;
            }
        }

        /// <remarks/>
        public string SecurityCode {
            get {
                return this.securityCodeField;
            }
            set {
                this.securityCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENActivationResult {
        
        /// <remarks/>
        Failed,
        
        /// <remarks/>
        FailedInvalidUserName,
        
        /// <remarks/>
        FailedInvalidPassword,
        
        /// <remarks/>
        Lite,
        
        /// <remarks/>
        Professional,
        
        /// <remarks/>
        Enterprise,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENLicenseType {
        
        /// <remarks/>
        Lite,
        
        /// <remarks/>
        Professional,
        
        /// <remarks/>
        Enterprise,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENProduct {
        
        /// <remarks/>
        MyDrawWindows,
        
        /// <remarks/>
        MyDrawMac,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="NLicensingSoap", Namespace="http://mydraw.com/")]
    public partial class NLicensing : global::System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// One callback per operation, created on the first asynchronous call to that operation and
        /// reused after that. Each points at the matching On...OperationCompleted method, which
        /// turns the base-class result into the typed event.
        /// </summary>
        private System.Threading.SendOrPostCallback ActivateOperationCompleted;

        private System.Threading.SendOrPostCallback GetCurrentLicenseOperationCompleted;

        private System.Threading.SendOrPostCallback DeactivateOperationCompleted;

        private System.Threading.SendOrPostCallback IsLicensedOperationCompleted;

        private System.Threading.SendOrPostCallback GetAvailableLicensesOperationCompleted;

        private System.Threading.SendOrPostCallback GetLatestVersionOperationCompleted;

        private System.Threading.SendOrPostCallback GetLatestBuildVersionForProductOperationCompleted;

        private System.Threading.SendOrPostCallback GetVersionsOperationCompleted;

        /// <summary>
        /// False only while the constructor itself has turned default credentials on for a local
        /// address. Any assignment through the UseDefaultCredentials property below sets it true,
        /// and that stops the Url setter from undoing a caller's choice.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public NLicensing() {
            // Assigning through the hiding Url property runs its setter. base.Url is still null or
            // empty at this point, so the setter's local check is false and it only stores the
            // address.
            this.Url = global::Nevron.Nov.Office.Draw.Properties.Settings.Default.MyDraw_Licensing_NLicensing;
            // Example: host localhost on port 8080 counts as local and turns on default
            // credentials. Host localhost on port 80, or on the default https port 443, counts as
            // remote, as does any other host name.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // This goes through the hiding UseDefaultCredentials setter, which marks the value
                // as explicit. The next line must come after it to clear that mark, so a later
                // move to a remote address can still turn the credentials off.
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // A client that starts on a remote address is treated as explicitly set, so the
                // Url setter never changes its credentials.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // Credentials are turned off only when all three conditions hold: the current
                // address is local, the constructor rather than a caller turned them on, and the
                // new address is not local. Example: built for localhost port 8080 and then
                // pointed at a remote host, UseDefaultCredentials becomes false; had the caller
                // set it, it would be kept.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes the base property directly, so the explicit flag stays false.
                    // Pointing back to a local address later does not turn the credentials on
                    // again; only the constructor does that.
                    base.UseDefaultCredentials = false;
                }
                // Stored after the check, because the check needs the old address in base.Url.
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Any caller assignment, true or false, pins the value against later Url changes.
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ActivateCompletedEventHandler ActivateCompleted;
        
        /// <remarks/>
        public event GetCurrentLicenseCompletedEventHandler GetCurrentLicenseCompleted;
        
        /// <remarks/>
        public event DeactivateCompletedEventHandler DeactivateCompleted;
        
        /// <remarks/>
        public event IsLicensedCompletedEventHandler IsLicensedCompleted;
        
        /// <remarks/>
        public event GetAvailableLicensesCompletedEventHandler GetAvailableLicensesCompleted;
        
        /// <remarks/>
        public event GetLatestVersionCompletedEventHandler GetLatestVersionCompleted;
        
        /// <remarks/>
        public event GetLatestBuildVersionForProductCompletedEventHandler GetLatestBuildVersionForProductCompleted;
        
        /// <remarks/>
        public event GetVersionsCompletedEventHandler GetVersionsCompleted;
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/Activate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult Activate(NLicenseParameters licenseParameters, string machineDescription) {
            // Invoke serializes the arguments in the wrapped document-literal form given by the
            // attribute above, blocks until the response arrives, and returns the response parts
            // in order. Child elements are named after the parameters, so renaming a parameter
            // changes the XML sent. Transport errors and SOAP faults come out of this call as
            // exceptions, not as an ENActivationResult.
            object[] results = this.Invoke("Activate", new object[] {
                        licenseParameters,
                        machineDescription});
            // Element 0 is the return value. It was already parsed from its member name during
            // deserialization, so the cast only unboxes it.
            return ((ENActivationResult)(results[0]));
        }
        
        /// <remarks/>
        public void ActivateAsync(NLicenseParameters licenseParameters, string machineDescription) {
            // Passes null as userState, so the call carries no caller-chosen token for CancelAsync
            // or for telling completions apart in the event handler.
            this.ActivateAsync(licenseParameters, machineDescription, null);
        }
        
        /// <remarks/>
        public void ActivateAsync(NLicenseParameters licenseParameters, string machineDescription, object userState) {
            // Created on first use and then kept for the client's lifetime, so every ActivateAsync
            // call shares one delegate.
            if ((this.ActivateOperationCompleted == null)) {
                this.ActivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateOperationCompleted);
            }
            // Returns immediately. The completion is posted through the SynchronizationContext
            // captured when the call started, so in a Windows Forms app called from the UI thread
            // the handler runs on that thread.
            this.InvokeAsync("Activate", new object[] {
                        licenseParameters,
                        machineDescription}, this.ActivateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call ends, whether it succeeded, failed or was cancelled.
        /// </summary>
        private void OnActivateOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without notice.
            if ((this.ActivateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is handed over unread; it is only cast when a handler reads
                // Result, after the error and cancel check.
                this.ActivateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetCurrentLicense", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult GetCurrentLicense(NLicenseParameters licenseParameters, string machineDescription) {
            // Sends the same two arguments and expects the same result enum as Activate. On the
            // client side only the operation name and SOAP action differ.
            object[] results = this.Invoke("GetCurrentLicense", new object[] {
                        licenseParameters,
                        machineDescription});
            return ((ENActivationResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetCurrentLicenseAsync(NLicenseParameters licenseParameters, string machineDescription) {
            this.GetCurrentLicenseAsync(licenseParameters, machineDescription, null);
        }
        
        /// <remarks/>
        public void GetCurrentLicenseAsync(NLicenseParameters licenseParameters, string machineDescription, object userState) {
            // Same lazy, one-time callback setup as for Activate.
            if ((this.GetCurrentLicenseOperationCompleted == null)) {
                this.GetCurrentLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentLicenseOperationCompleted);
            }
            this.InvokeAsync("GetCurrentLicense", new object[] {
                        licenseParameters,
                        machineDescription}, this.GetCurrentLicenseOperationCompleted, userState);
        }
        
        private void OnGetCurrentLicenseOperationCompleted(object arg) {
            // Without a GetCurrentLicenseCompleted subscriber the result and any error are
            // discarded.
            if ((this.GetCurrentLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurrentLicenseCompleted(this, new GetCurrentLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/Deactivate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult Deactivate(NLicenseParameters licenseParameters, string description) {
            // The second argument is named description, not machineDescription, so it goes out as
            // an element with that name. Its position in the array decides which parameter it
            // fills.
            object[] results = this.Invoke("Deactivate", new object[] {
                        licenseParameters,
                        description});
            return ((ENActivationResult)(results[0]));
        }
        
        /// <remarks/>
        public void DeactivateAsync(NLicenseParameters licenseParameters, string description) {
            this.DeactivateAsync(licenseParameters, description, null);
        }
        
        /// <remarks/>
        public void DeactivateAsync(NLicenseParameters licenseParameters, string description, object userState) {
            // Created once and reused for every DeactivateAsync call.
            if ((this.DeactivateOperationCompleted == null)) {
                this.DeactivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeactivateOperationCompleted);
            }
            this.InvokeAsync("Deactivate", new object[] {
                        licenseParameters,
                        description}, this.DeactivateOperationCompleted, userState);
        }
        
        private void OnDeactivateOperationCompleted(object arg) {
            // A missing subscriber means a failed deactivation goes unnoticed by the caller.
            if ((this.DeactivateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeactivateCompleted(this, new DeactivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/IsLicensed", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsLicensed(NLicenseParameters licenseParameters) {
            // Sends only the parameters object, with no machine description. The single result
            // part is a boolean.
            object[] results = this.Invoke("IsLicensed", new object[] {
                        licenseParameters});
            // Unboxes element 0 as bool; a response lacking it fails during deserialization or
            // here rather than returning false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsLicensedAsync(NLicenseParameters licenseParameters) {
            this.IsLicensedAsync(licenseParameters, null);
        }
        
        /// <remarks/>
        public void IsLicensedAsync(NLicenseParameters licenseParameters, object userState) {
            // Lazy one-time creation, as for the other operations.
            if ((this.IsLicensedOperationCompleted == null)) {
                this.IsLicensedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsLicensedOperationCompleted);
            }
            this.InvokeAsync("IsLicensed", new object[] {
                        licenseParameters}, this.IsLicensedOperationCompleted, userState);
        }
        
        private void OnIsLicensedOperationCompleted(object arg) {
            if ((this.IsLicensedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsLicensedCompleted(this, new IsLicensedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetAvailableLicenses", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public NLicenseCounter[] GetAvailableLicenses(string securityCode, ENProduct product, string userName) {
            // Takes the security code, product and user name as separate arguments in this order
            // instead of an NLicenseParameters object. Their positions and names must match the
            // service's request element.
            object[] results = this.Invoke("GetAvailableLicenses", new object[] {
                        securityCode,
                        product,
                        userName});
            // Each item pairs a licence type with a count. The IsNullable=false item rule means
            // items are read as plain elements, not as xsi:nil entries.
            return ((NLicenseCounter[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAvailableLicensesAsync(string securityCode, ENProduct product, string userName) {
            this.GetAvailableLicensesAsync(securityCode, product, userName, null);
        }
        
        /// <remarks/>
        public void GetAvailableLicensesAsync(string securityCode, ENProduct product, string userName, object userState) {
            // Created on first use and reused by later calls.
            if ((this.GetAvailableLicensesOperationCompleted == null)) {
                this.GetAvailableLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableLicensesOperationCompleted);
            }
            this.InvokeAsync("GetAvailableLicenses", new object[] {
                        securityCode,
                        product,
                        userName}, this.GetAvailableLicensesOperationCompleted, userState);
        }
        
        private void OnGetAvailableLicensesOperationCompleted(object arg) {
            // Without a subscriber the counters, or the error, are dropped.
            if ((this.GetAvailableLicensesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableLicensesCompleted(this, new GetAvailableLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetLatestVersion", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NVersion GetLatestVersion(string securityCode, ENProduct productName) {
            // productName is an ENProduct despite its name and is sent as the member name. The
            // response is one NVersion part.
            object[] results = this.Invoke("GetLatestVersion", new object[] {
                        securityCode,
                        productName});
            // An NVersion whose release date was absent from the response keeps DateTime.MinValue.
            return ((NVersion)(results[0]));
        }
        
        /// <remarks/>
        public void GetLatestVersionAsync(string securityCode, ENProduct productName) {
            this.GetLatestVersionAsync(securityCode, productName, null);
        }
        
        /// <remarks/>
        public void GetLatestVersionAsync(string securityCode, ENProduct productName, object userState) {
            // Same one-time callback setup as the other operations.
            if ((this.GetLatestVersionOperationCompleted == null)) {
                this.GetLatestVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestVersionOperationCompleted);
            }
            this.InvokeAsync("GetLatestVersion", new object[] {
                        securityCode,
                        productName}, this.GetLatestVersionOperationCompleted, userState);
        }
        
        private void OnGetLatestVersionOperationCompleted(object arg) {
            if ((this.GetLatestVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestVersionCompleted(this, new GetLatestVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetLatestBuildVersionForProduct", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLatestBuildVersionForProduct(string securityCode, ENProduct productName) {
            // Same inputs as GetLatestVersion, but the result is a bare string.
            object[] results = this.Invoke("GetLatestBuildVersionForProduct", new object[] {
                        securityCode,
                        productName});
            // Returned as it arrives; nothing here parses or checks the build version text.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetLatestBuildVersionForProductAsync(string securityCode, ENProduct productName) {
            this.GetLatestBuildVersionForProductAsync(securityCode, productName, null);
        }
        
        /// <remarks/>
        public void GetLatestBuildVersionForProductAsync(string securityCode, ENProduct productName, object userState) {
            // Lazily created once per client.
            if ((this.GetLatestBuildVersionForProductOperationCompleted == null)) {
                this.GetLatestBuildVersionForProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestBuildVersionForProductOperationCompleted);
            }
            this.InvokeAsync("GetLatestBuildVersionForProduct", new object[] {
                        securityCode,
                        productName}, this.GetLatestBuildVersionForProductOperationCompleted, userState);
        }
        
        private void OnGetLatestBuildVersionForProductOperationCompleted(object arg) {
            if ((this.GetLatestBuildVersionForProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestBuildVersionForProductCompleted(this, new GetLatestBuildVersionForProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetVersions", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("eligibleVersion")]
        public NVersion GetVersions(NLicenseParameters licenseParameters, out NVersion latestVersion) {
            // The response carries two parts, matched by position. Element 0 is the
            // eligibleVersion element, named by the return attribute above, and element 1 is the
            // latestVersion out value.
            object[] results = this.Invoke("GetVersions", new object[] {
                        licenseParameters});
            // The out value is set before returning. If Invoke throws, the method exits and
            // latestVersion is never assigned.
            latestVersion = ((NVersion)(results[1]));
            return ((NVersion)(results[0]));
        }
        
        /// <remarks/>
        public void GetVersionsAsync(NLicenseParameters licenseParameters) {
            this.GetVersionsAsync(licenseParameters, null);
        }
        
        /// <remarks/>
        public void GetVersionsAsync(NLicenseParameters licenseParameters, object userState) {
            // Lazily created once per client, like the other callbacks.
            if ((this.GetVersionsOperationCompleted == null)) {
                this.GetVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionsOperationCompleted);
            }
            this.InvokeAsync("GetVersions", new object[] {
                        licenseParameters}, this.GetVersionsOperationCompleted, userState);
        }
        
        private void OnGetVersionsOperationCompleted(object arg) {
            if ((this.GetVersionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event arguments receive the whole two-part array and expose both parts.
                this.GetVersionsCompleted(this, new GetVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Cancels the pending asynchronous call started with this userState. A cancelled call
            // still raises its Completed event, with Cancelled set, if a handler is attached.
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty returns false before parsing, which matters because the Url setter
            // calls this on the still-empty base address during construction.
            if ((url == null)
                        || (url == string.Empty)) {
                return false;
            }
            // The Uri constructor throws on a relative or malformed string. A bad configured
            // address therefore makes the NLicensing constructor throw.
            System.Uri validUrl = new System.Uri(url);
            if (((validUrl.Port >= 1024) 
                        && (string.Compare(validUrl.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public partial class NVersion {
        
        private string nameField;
        
        /// <summary>
        /// A value type, so a response without a release date leaves DateTime.MinValue here.
        /// </summary>
        private System.DateTime releaseDateField;

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ReleaseDate {
            get {
                return this.releaseDateField;
            }
            set {
                this.releaseDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public partial class NLicenseCounter {
        
        private ENLicenseType licenseTypeField;
        
        /// <summary>
        /// Zero when the response omits the count.
        /// </summary>
        private int countField;

        /// <remarks/>
        public ENLicenseType LicenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                this.licenseTypeField = value;
            }
        }

        /// <remarks/>
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ActivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The raw response parts passed on by the client's completion handler; they are read only
        /// through Result.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only code in this assembly, here the client's completion handlers, creates
        /// these arguments.
        /// </summary>
        internal ActivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ENActivationResult Result {
            get {
                // Throws if the call failed or was cancelled: a TargetInvocationException wrapping
                // Error, or an InvalidOperationException. Handlers should test Error and Cancelled
                // before reading Result.
                this.RaiseExceptionIfNecessary();
                // Element 0 is the operation's return value.
                return ((ENActivationResult)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void GetCurrentLicenseCompletedEventHandler(object sender, GetCurrentLicenseCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCurrentLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetCurrentLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ENActivationResult Result {
            get {
                // Throws for a failed or cancelled call before the results array is touched.
                this.RaiseExceptionIfNecessary();
                return ((ENActivationResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void DeactivateCompletedEventHandler(object sender, DeactivateCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeactivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DeactivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ENActivationResult Result {
            get {
                // Test Error and Cancelled first; reading Result after a failed deactivation
                // throws.
                this.RaiseExceptionIfNecessary();
                return ((ENActivationResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void IsLicensedCompletedEventHandler(object sender, IsLicensedCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IsLicensedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal IsLicensedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                // Checks for an error or cancellation before unboxing, so a failed call throws
                // instead of returning false.
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void GetAvailableLicensesCompletedEventHandler(object sender, GetAvailableLicensesCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAvailableLicensesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetAvailableLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public NLicenseCounter[] Result {
            get {
                // Throws on a failed or cancelled call; otherwise element 0 holds the counter
                // array.
                this.RaiseExceptionIfNecessary();
                return ((NLicenseCounter[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void GetLatestVersionCompletedEventHandler(object sender, GetLatestVersionCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLatestVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetLatestVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public NVersion Result {
            get {
                // Checks for an error or cancellation first, then returns element 0.
                this.RaiseExceptionIfNecessary();
                return ((NVersion)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void GetLatestBuildVersionForProductCompletedEventHandler(object sender, GetLatestBuildVersionForProductCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLatestBuildVersionForProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetLatestBuildVersionForProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Throws for a failed or cancelled call; otherwise returns the unparsed build
                // string.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    public delegate void GetVersionsCompletedEventHandler(object sender, GetVersionsCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetVersionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public NVersion Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 is the eligibleVersion part, the same value the blocking GetVersions
                // returns.
                return ((NVersion)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public NVersion latestVersion {
            get {
                // This check guards the second part as well, so both properties throw on a failed
                // call.
                this.RaiseExceptionIfNecessary();
                // Element 1 is the out parameter, the position the blocking GetVersions reads
                // latestVersion from. The lower-case property name follows that parameter.
                return ((NVersion)(this.results[1]));
            }
        }
    }
}

namespace Nevron.Nov.Office.Draw.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so its reads and writes are thread-safe. The
        /// instance is created when the Settings type is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped, so the property has no setter and the value stays fixed for the run.
        /// A value in the application's configuration file overrides the default in the attribute.
        /// The WebServiceUrl marker identifies it as a service address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://licensing.example/NLicensing.asmx")]
        public string MyDraw_Licensing_NLicensing {
            get {
                // Read by key through the base indexer. The key must match the property name, and
                // the cast assumes a string is stored.
                return ((string)(this["MyDraw_Licensing_NLicensing"]));
            }
        }
    }
}
