namespace Nevron.Nov.Internal
{
	/// <summary>
	///  A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	/// <exclude/>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceManager;
		
		private static global::System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		///  Initializes a new instance of the Resources class.
		/// </summary>
		internal Resources()
		{
		}
		
		/// <summary>
		///  Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceManager, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nevron.Nov.Diagram.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceManager = temp;
				}
				return Resources.resourceManager;
			}
		}
		
		/// <summary>
		///  Overrides the current thread's CurrentUICulture property for all
		///  resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}
	}
}
