#pragma warning disable 1591

namespace Nevron.Draw.Licensing {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NLicensingSoap", Namespace="http://mydraw.com/")]
    public class NLicensing : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ActivateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeactivateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAvailableLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportErrorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateNoContactOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubscriptionEndDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AvantGateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayProGlobalOperationCompleted;
        
        private System.Threading.SendOrPostCallback BitsDuJourOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesOrderISCOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateOrderBundleHuntOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateWithKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeactivateWithKeyOperationCompleted;
        
        public NLicensing() {
            this.Url = global::Nevron.Draw.Licensing.Properties.Settings.Default.Nevron_Draw_Licensing_NLicensing;
        }
        
        public NLicensing(string url) {
            this.Url = url;
        }
        
        public event ActivateCompletedEventHandler ActivateCompleted;
        
        public event DeactivateCompletedEventHandler DeactivateCompleted;
        
        public event GetCurrentLicenseCompletedEventHandler GetCurrentLicenseCompleted;
        
        public event GetAvailableLicensesCompletedEventHandler GetAvailableLicensesCompleted;
        
        public event GetLatestVersionCompletedEventHandler GetLatestVersionCompleted;
        
        public event GetVersionsCompletedEventHandler GetVersionsCompleted;
        
        public event CreateOrderCompletedEventHandler CreateOrderCompleted;
        
        public event ReportErrorCompletedEventHandler ReportErrorCompleted;
        
        public event ActivateNoContactCompletedEventHandler ActivateNoContactCompleted;
        
        public event AuthenticateCompletedEventHandler AuthenticateCompleted;
        
        public event GetSubscriptionEndDateCompletedEventHandler GetSubscriptionEndDateCompleted;
        
        public event AvantGateCompletedEventHandler AvantGateCompleted;
        
        public event PayProGlobalCompletedEventHandler PayProGlobalCompleted;
        
        public event BitsDuJourCompletedEventHandler BitsDuJourCompleted;
        
        public event SalesOrderISCCompletedEventHandler SalesOrderISCCompleted;
        
        public event CreateOrderBundleHuntCompletedEventHandler CreateOrderBundleHuntCompleted;
        
        public event ActivateWithKeyCompletedEventHandler ActivateWithKeyCompleted;
        
        public event DeactivateWithKeyCompletedEventHandler DeactivateWithKeyCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/Activate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult Activate(NLicenseParameters licenseParameters, string machineDescription) {
            object[] results = this.Invoke("Activate", new object[] {
                        licenseParameters,
                        machineDescription});
            return ((ENActivationResult)(results[0]));
        }
        
        public void ActivateAsync(NLicenseParameters licenseParameters, string machineDescription) {
            this.ActivateAsync(licenseParameters, machineDescription, null);
        }
        
        public void ActivateAsync(NLicenseParameters licenseParameters, string machineDescription, object userState) {
            if ((this.ActivateOperationCompleted == null)) {
                this.ActivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateOperationCompleted);
            }
            this.InvokeAsync("Activate", new object[] {
                        licenseParameters,
                        machineDescription}, this.ActivateOperationCompleted, userState);
        }
        
        private void OnActivateOperationCompleted(object arg) {
            if ((this.ActivateCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ActivateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/Deactivate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult Deactivate(NLicenseParameters licenseParameters, string description) {
            object[] results = this.Invoke("Deactivate", new object[] {
                        licenseParameters,
                        description});
            return ((ENActivationResult)(results[0]));
        }
        
        public void DeactivateAsync(NLicenseParameters licenseParameters, string description) {
            this.DeactivateAsync(licenseParameters, description, null);
        }
        
        public void DeactivateAsync(NLicenseParameters licenseParameters, string description, object userState) {
            if ((this.DeactivateOperationCompleted == null)) {
                this.DeactivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeactivateOperationCompleted);
            }
            this.InvokeAsync("Deactivate", new object[] {
                        licenseParameters,
                        description}, this.DeactivateOperationCompleted, userState);
        }
        
        private void OnDeactivateOperationCompleted(object arg) {
            if ((this.DeactivateCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DeactivateCompleted(this, new DeactivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetCurrentLicense", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult GetCurrentLicense(NLicenseParameters licenseParameters, string machineDescription) {
            object[] results = this.Invoke("GetCurrentLicense", new object[] {
                        licenseParameters,
                        machineDescription});
            return ((ENActivationResult)(results[0]));
        }
        
        public void GetCurrentLicenseAsync(NLicenseParameters licenseParameters, string machineDescription) {
            this.GetCurrentLicenseAsync(licenseParameters, machineDescription, null);
        }
        
        public void GetCurrentLicenseAsync(NLicenseParameters licenseParameters, string machineDescription, object userState) {
            if ((this.GetCurrentLicenseOperationCompleted == null)) {
                this.GetCurrentLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrentLicenseOperationCompleted);
            }
            this.InvokeAsync("GetCurrentLicense", new object[] {
                        licenseParameters,
                        machineDescription}, this.GetCurrentLicenseOperationCompleted, userState);
        }
        
        private void OnGetCurrentLicenseOperationCompleted(object arg) {
            if ((this.GetCurrentLicenseCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetCurrentLicenseCompleted(this, new GetCurrentLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetAvailableLicenses", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public NLicenseCounter[] GetAvailableLicenses(string securityCode, ENProduct product, string userName) {
            object[] results = this.Invoke("GetAvailableLicenses", new object[] {
                        securityCode,
                        product,
                        userName});
            return ((NLicenseCounter[])(results[0]));
        }
        
        public void GetAvailableLicensesAsync(string securityCode, ENProduct product, string userName) {
            this.GetAvailableLicensesAsync(securityCode, product, userName, null);
        }
        
        public void GetAvailableLicensesAsync(string securityCode, ENProduct product, string userName, object userState) {
            if ((this.GetAvailableLicensesOperationCompleted == null)) {
                this.GetAvailableLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableLicensesOperationCompleted);
            }
            this.InvokeAsync("GetAvailableLicenses", new object[] {
                        securityCode,
                        product,
                        userName}, this.GetAvailableLicensesOperationCompleted, userState);
        }
        
        private void OnGetAvailableLicensesOperationCompleted(object arg) {
            if ((this.GetAvailableLicensesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAvailableLicensesCompleted(this, new GetAvailableLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetLatestVersion", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NVersion GetLatestVersion(string securityCode, ENProduct productName) {
            object[] results = this.Invoke("GetLatestVersion", new object[] {
                        securityCode,
                        productName});
            return ((NVersion)(results[0]));
        }
        
        public void GetLatestVersionAsync(string securityCode, ENProduct productName) {
            this.GetLatestVersionAsync(securityCode, productName, null);
        }
        
        public void GetLatestVersionAsync(string securityCode, ENProduct productName, object userState) {
            if ((this.GetLatestVersionOperationCompleted == null)) {
                this.GetLatestVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestVersionOperationCompleted);
            }
            this.InvokeAsync("GetLatestVersion", new object[] {
                        securityCode,
                        productName}, this.GetLatestVersionOperationCompleted, userState);
        }
        
        private void OnGetLatestVersionOperationCompleted(object arg) {
            if ((this.GetLatestVersionCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetLatestVersionCompleted(this, new GetLatestVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetVersions", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("eligibleVersion")]
        public NVersion GetVersions(NLicenseParameters licenseParameters, out NVersion latestVersion) {
            object[] results = this.Invoke("GetVersions", new object[] {
                        licenseParameters});
            latestVersion = ((NVersion)(results[1]));
            return ((NVersion)(results[0]));
        }
        
        public void GetVersionsAsync(NLicenseParameters licenseParameters) {
            this.GetVersionsAsync(licenseParameters, null);
        }
        
        public void GetVersionsAsync(NLicenseParameters licenseParameters, object userState) {
            if ((this.GetVersionsOperationCompleted == null)) {
                this.GetVersionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionsOperationCompleted);
            }
            this.InvokeAsync("GetVersions", new object[] {
                        licenseParameters}, this.GetVersionsOperationCompleted, userState);
        }
        
        private void OnGetVersionsOperationCompleted(object arg) {
            if ((this.GetVersionsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetVersionsCompleted(this, new GetVersionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/CreateOrder", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateOrder(string securityCode, string email, ENProduct productName, int quantity, int source) {
            object[] results = this.Invoke("CreateOrder", new object[] {
                        securityCode,
                        email,
                        productName,
                        quantity,
                        source});
            return ((string)(results[0]));
        }
        
        public void CreateOrderAsync(string securityCode, string email, ENProduct productName, int quantity, int source) {
            this.CreateOrderAsync(securityCode, email, productName, quantity, source, null);
        }
        
        public void CreateOrderAsync(string securityCode, string email, ENProduct productName, int quantity, int source, object userState) {
            if ((this.CreateOrderOperationCompleted == null)) {
                this.CreateOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateOrderOperationCompleted);
            }
            this.InvokeAsync("CreateOrder", new object[] {
                        securityCode,
                        email,
                        productName,
                        quantity,
                        source}, this.CreateOrderOperationCompleted, userState);
        }
        
        private void OnCreateOrderOperationCompleted(object arg) {
            if ((this.CreateOrderCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreateOrderCompleted(this, new CreateOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/ReportError", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReportError(string securityCode, ENProduct product, string content) {
            this.Invoke("ReportError", new object[] {
                        securityCode,
                        product,
                        content});
        }
        
        public void ReportErrorAsync(string securityCode, ENProduct product, string content) {
            this.ReportErrorAsync(securityCode, product, content, null);
        }
        
        public void ReportErrorAsync(string securityCode, ENProduct product, string content, object userState) {
            if ((this.ReportErrorOperationCompleted == null)) {
                this.ReportErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportErrorOperationCompleted);
            }
            this.InvokeAsync("ReportError", new object[] {
                        securityCode,
                        product,
                        content}, this.ReportErrorOperationCompleted, userState);
        }
        
        private void OnReportErrorOperationCompleted(object arg) {
            if ((this.ReportErrorCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ReportErrorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/ActivateNoContact", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult ActivateNoContact(NLicenseParametersNoContact parameters, string machineDescription, ENActivationAction acivationAction) {
            object[] results = this.Invoke("ActivateNoContact", new object[] {
                        parameters,
                        machineDescription,
                        acivationAction});
            return ((ENActivationResult)(results[0]));
        }
        
        public void ActivateNoContactAsync(NLicenseParametersNoContact parameters, string machineDescription, ENActivationAction acivationAction) {
            this.ActivateNoContactAsync(parameters, machineDescription, acivationAction, null);
        }
        
        public void ActivateNoContactAsync(NLicenseParametersNoContact parameters, string machineDescription, ENActivationAction acivationAction, object userState) {
            if ((this.ActivateNoContactOperationCompleted == null)) {
                this.ActivateNoContactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateNoContactOperationCompleted);
            }
            this.InvokeAsync("ActivateNoContact", new object[] {
                        parameters,
                        machineDescription,
                        acivationAction}, this.ActivateNoContactOperationCompleted, userState);
        }
        
        private void OnActivateNoContactOperationCompleted(object arg) {
            if ((this.ActivateNoContactCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ActivateNoContactCompleted(this, new ActivateNoContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/Authenticate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Authenticate(string securityCode, string userName, string password) {
            object[] results = this.Invoke("Authenticate", new object[] {
                        securityCode,
                        userName,
                        password});
            return ((bool)(results[0]));
        }
        
        public void AuthenticateAsync(string securityCode, string userName, string password) {
            this.AuthenticateAsync(securityCode, userName, password, null);
        }
        
        public void AuthenticateAsync(string securityCode, string userName, string password, object userState) {
            if ((this.AuthenticateOperationCompleted == null)) {
                this.AuthenticateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateOperationCompleted);
            }
            this.InvokeAsync("Authenticate", new object[] {
                        securityCode,
                        userName,
                        password}, this.AuthenticateOperationCompleted, userState);
        }
        
        private void OnAuthenticateOperationCompleted(object arg) {
            if ((this.AuthenticateCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.AuthenticateCompleted(this, new AuthenticateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/GetSubscriptionEndDate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetSubscriptionEndDate(string securityCode, string userName, ENProduct productName, long machineId) {
            object[] results = this.Invoke("GetSubscriptionEndDate", new object[] {
                        securityCode,
                        userName,
                        productName,
                        machineId});
            return ((System.DateTime)(results[0]));
        }
        
        public void GetSubscriptionEndDateAsync(string securityCode, string userName, ENProduct productName, long machineId) {
            this.GetSubscriptionEndDateAsync(securityCode, userName, productName, machineId, null);
        }
        
        public void GetSubscriptionEndDateAsync(string securityCode, string userName, ENProduct productName, long machineId, object userState) {
            if ((this.GetSubscriptionEndDateOperationCompleted == null)) {
                this.GetSubscriptionEndDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubscriptionEndDateOperationCompleted);
            }
            this.InvokeAsync("GetSubscriptionEndDate", new object[] {
                        securityCode,
                        userName,
                        productName,
                        machineId}, this.GetSubscriptionEndDateOperationCompleted, userState);
        }
        
        private void OnGetSubscriptionEndDateOperationCompleted(object arg) {
            if ((this.GetSubscriptionEndDateCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetSubscriptionEndDateCompleted(this, new GetSubscriptionEndDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/AvantGate", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AvantGate(int pId, string pCode, string testOrder, int refNo, int quantity, string firstName, string lastName, string email, string company, string phone, string country, string city, string hash) {
            this.Invoke("AvantGate", new object[] {
                        pId,
                        pCode,
                        testOrder,
                        refNo,
                        quantity,
                        firstName,
                        lastName,
                        email,
                        company,
                        phone,
                        country,
                        city,
                        hash});
        }
        
        public void AvantGateAsync(int pId, string pCode, string testOrder, int refNo, int quantity, string firstName, string lastName, string email, string company, string phone, string country, string city, string hash) {
            this.AvantGateAsync(pId, pCode, testOrder, refNo, quantity, firstName, lastName, email, company, phone, country, city, hash, null);
        }
        
        public void AvantGateAsync(int pId, string pCode, string testOrder, int refNo, int quantity, string firstName, string lastName, string email, string company, string phone, string country, string city, string hash, object userState) {
            if ((this.AvantGateOperationCompleted == null)) {
                this.AvantGateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAvantGateOperationCompleted);
            }
            this.InvokeAsync("AvantGate", new object[] {
                        pId,
                        pCode,
                        testOrder,
                        refNo,
                        quantity,
                        firstName,
                        lastName,
                        email,
                        company,
                        phone,
                        country,
                        city,
                        hash}, this.AvantGateOperationCompleted, userState);
        }
        
        private void OnAvantGateOperationCompleted(object arg) {
            if ((this.AvantGateCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.AvantGateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/PayProGlobal", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PayProGlobal() {
            this.Invoke("PayProGlobal", new object[0]);
        }
        
        public void PayProGlobalAsync() {
            this.PayProGlobalAsync(null);
        }
        
        public void PayProGlobalAsync(object userState) {
            if ((this.PayProGlobalOperationCompleted == null)) {
                this.PayProGlobalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayProGlobalOperationCompleted);
            }
            this.InvokeAsync("PayProGlobal", new object[0], this.PayProGlobalOperationCompleted, userState);
        }
        
        private void OnPayProGlobalOperationCompleted(object arg) {
            if ((this.PayProGlobalCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.PayProGlobalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/BitsDuJour", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void BitsDuJour(string securityCode, string email, ENProduct productName, int quantity, string firstName, string lastName) {
            this.Invoke("BitsDuJour", new object[] {
                        securityCode,
                        email,
                        productName,
                        quantity,
                        firstName,
                        lastName});
        }
        
        public void BitsDuJourAsync(string securityCode, string email, ENProduct productName, int quantity, string firstName, string lastName) {
            this.BitsDuJourAsync(securityCode, email, productName, quantity, firstName, lastName, null);
        }
        
        public void BitsDuJourAsync(string securityCode, string email, ENProduct productName, int quantity, string firstName, string lastName, object userState) {
            if ((this.BitsDuJourOperationCompleted == null)) {
                this.BitsDuJourOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBitsDuJourOperationCompleted);
            }
            this.InvokeAsync("BitsDuJour", new object[] {
                        securityCode,
                        email,
                        productName,
                        quantity,
                        firstName,
                        lastName}, this.BitsDuJourOperationCompleted, userState);
        }
        
        private void OnBitsDuJourOperationCompleted(object arg) {
            if ((this.BitsDuJourCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.BitsDuJourCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/SalesOrderISC", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SalesOrderISC(string securityCode, string email, int myDrawWin, int myDrawMac, int source) {
            this.Invoke("SalesOrderISC", new object[] {
                        securityCode,
                        email,
                        myDrawWin,
                        myDrawMac,
                        source});
        }
        
        public void SalesOrderISCAsync(string securityCode, string email, int myDrawWin, int myDrawMac, int source) {
            this.SalesOrderISCAsync(securityCode, email, myDrawWin, myDrawMac, source, null);
        }
        
        public void SalesOrderISCAsync(string securityCode, string email, int myDrawWin, int myDrawMac, int source, object userState) {
            if ((this.SalesOrderISCOperationCompleted == null)) {
                this.SalesOrderISCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSalesOrderISCOperationCompleted);
            }
            this.InvokeAsync("SalesOrderISC", new object[] {
                        securityCode,
                        email,
                        myDrawWin,
                        myDrawMac,
                        source}, this.SalesOrderISCOperationCompleted, userState);
        }
        
        private void OnSalesOrderISCOperationCompleted(object arg) {
            if ((this.SalesOrderISCCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SalesOrderISCCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/CreateOrderBundleHunt", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateOrderBundleHunt(string securityCode, string email, ENProduct productName, int quantity, int source) {
            this.Invoke("CreateOrderBundleHunt", new object[] {
                        securityCode,
                        email,
                        productName,
                        quantity,
                        source});
        }
        
        public void CreateOrderBundleHuntAsync(string securityCode, string email, ENProduct productName, int quantity, int source) {
            this.CreateOrderBundleHuntAsync(securityCode, email, productName, quantity, source, null);
        }
        
        public void CreateOrderBundleHuntAsync(string securityCode, string email, ENProduct productName, int quantity, int source, object userState) {
            if ((this.CreateOrderBundleHuntOperationCompleted == null)) {
                this.CreateOrderBundleHuntOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateOrderBundleHuntOperationCompleted);
            }
            this.InvokeAsync("CreateOrderBundleHunt", new object[] {
                        securityCode,
                        email,
                        productName,
                        quantity,
                        source}, this.CreateOrderBundleHuntOperationCompleted, userState);
        }
        
        private void OnCreateOrderBundleHuntOperationCompleted(object arg) {
            if ((this.CreateOrderBundleHuntCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreateOrderBundleHuntCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/ActivateWithKey", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult ActivateWithKey(string securityCode, string versionNumber, ENLicenseType licenseType, long machineId, string licenseKey) {
            object[] results = this.Invoke("ActivateWithKey", new object[] {
                        securityCode,
                        versionNumber,
                        licenseType,
                        machineId,
                        licenseKey});
            return ((ENActivationResult)(results[0]));
        }
        
        public void ActivateWithKeyAsync(string securityCode, string versionNumber, ENLicenseType licenseType, long machineId, string licenseKey) {
            this.ActivateWithKeyAsync(securityCode, versionNumber, licenseType, machineId, licenseKey, null);
        }
        
        public void ActivateWithKeyAsync(string securityCode, string versionNumber, ENLicenseType licenseType, long machineId, string licenseKey, object userState) {
            if ((this.ActivateWithKeyOperationCompleted == null)) {
                this.ActivateWithKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateWithKeyOperationCompleted);
            }
            this.InvokeAsync("ActivateWithKey", new object[] {
                        securityCode,
                        versionNumber,
                        licenseType,
                        machineId,
                        licenseKey}, this.ActivateWithKeyOperationCompleted, userState);
        }
        
        private void OnActivateWithKeyOperationCompleted(object arg) {
            if ((this.ActivateWithKeyCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.ActivateWithKeyCompleted(this, new ActivateWithKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mydraw.com/DeactivateWithKey", RequestNamespace="http://mydraw.com/", ResponseNamespace="http://mydraw.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ENActivationResult DeactivateWithKey(string securityCode, string versionNumber, ENLicenseType licenseType, long machineId, string licenseKey) {
            object[] results = this.Invoke("DeactivateWithKey", new object[] {
                        securityCode,
                        versionNumber,
                        licenseType,
                        machineId,
                        licenseKey});
            return ((ENActivationResult)(results[0]));
        }
        
        public void DeactivateWithKeyAsync(string securityCode, string versionNumber, ENLicenseType licenseType, long machineId, string licenseKey) {
            this.DeactivateWithKeyAsync(securityCode, versionNumber, licenseType, machineId, licenseKey, null);
        }
        
        public void DeactivateWithKeyAsync(string securityCode, string versionNumber, ENLicenseType licenseType, long machineId, string licenseKey, object userState) {
            if ((this.DeactivateWithKeyOperationCompleted == null)) {
                this.DeactivateWithKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeactivateWithKeyOperationCompleted);
            }
            this.InvokeAsync("DeactivateWithKey", new object[] {
                        securityCode,
                        versionNumber,
                        licenseType,
                        machineId,
                        licenseKey}, this.DeactivateWithKeyOperationCompleted, userState);
        }
        
        private void OnDeactivateWithKeyOperationCompleted(object arg) {
            if ((this.DeactivateWithKeyCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DeactivateWithKeyCompleted(this, new DeactivateWithKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

#pragma warning restore 1591
