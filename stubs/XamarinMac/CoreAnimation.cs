// Stand-in for Apple's CoreAnimation namespace, written for the Mac program's callers only.
namespace CoreAnimation
{
	/// <summary>
	/// The Mac program's files import this namespace but use nothing from it; this class only makes
	/// the namespace exist so that their using directives compile.
	/// </summary>
	internal static class NamespaceAnchor
	{
	}
}
