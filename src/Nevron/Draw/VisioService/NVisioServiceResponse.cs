namespace Nevron.Draw.VisioService
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.1.5.9")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://mydraw.com/")]
    public partial class NVisioServiceResponse
	{
		public string ErrorMessage;
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data;
    }
}
