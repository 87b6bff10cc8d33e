/*
 * Builds the Mac program's drawing command bars. The base builder supplies the menu drop-downs,
 * and the File drop-down is replaced with NMacMyDrawFileMenuBuilder. CreateMenuBar then hands the
 * base menu bar to NMacMyDrawMenuBuilder, which is given the panel switcher that owns this
 * builder.
 */
using System;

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
	internal class NMacDrawUIBuilder : NMacDiagramUIBuilder
	{
		internal NMacDrawUIBuilder(NMacPanelSwitcher owner)
		{
			m_Owner = owner;
		}

		protected override void AddMenuDropDownBuilders(NCommandBuilderCollection<NMenuDropDownBuilder> builders)
		{
			base.AddMenuDropDownBuilders(builders);
			// The builder is looked up by name. When the base added no File builder the index is
			// -1, and the list is left as it is.
			int index = builders.IndexOf(NDiagramCommandBarBuilder.MenuFileName);
			if (index != -1)
			{
				builders[index] = new NMacMyDrawFileMenuBuilder(false);
			}
		}

		public override NMenuBar CreateMenuBar()
		{
			NMenuBar menuBar = base.CreateMenuBar();
			try
			{
				// Any failure while this builder adds to the menu bar is traced rather than
				// thrown, so opening the menu never fails on it.
				new NMacMyDrawMenuBuilder(this.m_Owner).Build(menuBar);
			}
			catch (Exception ex)
			{
				NTrace.WriteException("Failed to build main menu.", ex);
			}
			return null;
		}

		private NMacPanelSwitcher m_Owner;
	}
}
