namespace Nevron.Draw.Licensing
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
	public partial class NLicenseParameters
	{
		public ENProduct Product;
		public string UserName;
		public string Password;
		public string VersionNumber;
		public ENLicenseType LicenseType;
		public long MachineId;
		public string SecurityCode;
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
	public partial class NLicenseParametersNoContact
	{
		public ENProduct Product;
		public string AccountName;
		public string VersionNumber;
		public ENLicenseType LicenseType;
		public long MachineId;
		public string SecurityCode;
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
	public partial class NVersion
	{
		public string Name;
		public System.DateTime ReleaseDate;
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.2.4.17")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mydraw.com/")]
	public partial class NLicenseCounter
	{
		public ENLicenseType LicenseType;
		public string Version;
		public int Count;
	}
}
