/*
 * A drawing command action that binds NMacDiagramControl.HideOthersCommand to hiding every other
 * running application through AppKit's shared NSApplication. Its schema is registered under the
 * drawing command action schema.
 */
using System.IO;

using Nevron.Nov;
using Nevron.Nov.Barcode;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Nov.Diagram.Layout;
using Nevron.Nov.Diagram.Print;
using Nevron.Nov.Diagram.Serialization;
using Nevron.Nov.Diagram.Shapes;
using Nevron.Nov.Dom;
using Nevron.Nov.Effects;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Serialization;
using Nevron.Nov.Text;
using Nevron.Nov.UI;

using AppKit;
using Foundation;

namespace Nevron.Nov.Internal
{
	internal class NMacHideOthersCommandAction : NDrawingCommandAction
	{
		public static readonly NSchema NMacHideOthersCommandActionSchema = NSchema.Create(typeof(NMacHideOthersCommandAction), NDrawingCommandAction.NDrawingCommandActionSchema);

		public NMacHideOthersCommandAction()
		{
		}

		public override NCommand GetCommand()
		{
			return NMacDiagramControl.HideOthersCommand;
		}

		public override void Execute(NNode target, object parameter)
		{
			// The target node and parameter are not used. The current key window is passed only as
			// the sender, and this application stays visible.
			AppKit.NSApplication.SharedApplication.HideOtherApplications(AppKit.NSApplication.SharedApplication.KeyWindow);
		}

		static NMacHideOthersCommandAction()
		{
		}
	}
}
