using System.CodeDom.Compiler;

namespace Nevron.Nov.Diagram.Licensing
{
	/// <exclude/>
	[GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
	public delegate void GetCurrentLicenseCompletedEventHandler(object sender, GetCurrentLicenseCompletedEventArgs e);
}
