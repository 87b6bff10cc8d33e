using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Nevron.Nov.Diagram.Licensing
{
	[Serializable]
	[XmlTypeAttribute(Namespace="http://licensing.example/")]
	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	public enum ENActivationResult {
		
		/// <exclude/>
		Failed,
		
		/// <exclude/>
		FailedInvalidUserName,
		
		/// <exclude/>
		FailedInvalidPassword,
		
		/// <exclude/>
		FailedUsernameTaken,
		
		/// <exclude/>
		Lite,
		
		/// <exclude/>
		Professional,
		
		/// <exclude/>
		Enterprise,
		
		/// <exclude/>
		Deleted,
		
		/// <exclude/>
		None,
	}
}
