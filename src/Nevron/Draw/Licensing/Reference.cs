namespace Nevron.Draw.Licensing {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENProduct {
        
        MyDrawWindows,
        
        MyDrawMac,
        
        MyDraw,
        
        SRMyDraw,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENLicenseType {
        
        Lite,
        
        Professional,
        
        Enterprise,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENActivationAction {
        
        Activate,
        
        Deactivate,
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
    public enum ENActivationResult {
        
        Failed,
        
        FailedInvalidUserName,
        
        FailedInvalidPassword,
        
        FailedUsernameTaken,
        
        Lite,
        
        Professional,
        
        Enterprise,
        
        Deleted,
        
        None,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void BitsDuJourCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void ReportErrorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void SalesOrderISCCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void GetVersionsCompletedEventHandler(object sender, GetVersionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void AuthenticateCompletedEventHandler(object sender, AuthenticateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void ActivateNoContactCompletedEventHandler(object sender, ActivateNoContactCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void DeactivateCompletedEventHandler(object sender, DeactivateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void GetSubscriptionEndDateCompletedEventHandler(object sender, GetSubscriptionEndDateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void CreateOrderBundleHuntCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void GetLatestVersionCompletedEventHandler(object sender, GetLatestVersionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void GetCurrentLicenseCompletedEventHandler(object sender, GetCurrentLicenseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void GetAvailableLicensesCompletedEventHandler(object sender, GetAvailableLicensesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void PayProGlobalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void AvantGateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void DeactivateWithKeyCompletedEventHandler(object sender, DeactivateWithKeyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void ActivateWithKeyCompletedEventHandler(object sender, ActivateWithKeyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
    public delegate void CreateOrderCompletedEventHandler(object sender, CreateOrderCompletedEventArgs e);
}
