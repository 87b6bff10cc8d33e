using System.Reflection;


namespace Nevron.Nov.Internal
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class DiagramResources {
		
		private static global::System.Resources.ResourceManager s_ResourceManager;
		
		private static global::System.Globalization.CultureInfo s_Culture;
		
		internal DiagramResources() {
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(s_ResourceManager, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nevron.Nov.Diagram.Properties.Resources", typeof(DiagramResources).Assembly);
					s_ResourceManager = temp;
				}
				return s_ResourceManager;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return s_Culture;
			}
			set {
				s_Culture = value;
			}
		}
	}
}
