/*
 * Generated application settings holding one application-scoped value, the licensing web service's
 * address. The value is read through the shared Default instance.
 */
namespace Nevron.Draw.Licensing.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that it can be used from several threads. Default
        /// always returns this one wrapped instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The licensing service's address; a value in the program's configuration file overrides
        /// the default in the attribute.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://licensing.example/NLicensing.asmx")]
        public string Nevron_Draw_Licensing_NLicensing {
            get {
                // The indexer looks the value up by its exact property name. A string that does
                // not match a declared setting fails the lookup instead of returning null.
                return ((string)(this["Nevron_Draw_Licensing_NLicensing"]));
            }
        }
    }
}
