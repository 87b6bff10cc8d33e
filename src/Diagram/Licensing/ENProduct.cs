using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Nevron.Nov.Diagram.Licensing
{
	[Serializable]
	[XmlTypeAttribute(Namespace="http://licensing.example/")]
	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	public enum ENProduct {
		
		/// <exclude/>
		MyDrawWindows,
		
		/// <exclude/>
		MyDrawMac,
		
		/// <exclude/>
		MyDraw,
		
		/// <exclude/>
		SRMyDraw,
	}
}
