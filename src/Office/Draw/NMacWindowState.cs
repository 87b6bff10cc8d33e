using System;
using AppKit;
using CoreGraphics;

using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Office;

#region namespace Nevron.Nov.Office.Draw
namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// Class NMacWindowState.
	/// Inherits <see cref="T:Nevron.Nov.Office.NWindowState" /></summary>
	public class NMacWindowState : NWindowState
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Nevron.Nov.Office.Draw.NMacWindowState" /> class.
		/// </summary>
		public NMacWindowState()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Nevron.Nov.Office.Draw.NMacWindowState" /> class.
		/// </summary>
		/// <param name="window">The window.</param>
		public NMacWindowState(NSWindow window)
		{
			var frame = window.Frame;

			this.FrameRect = new NRectangle(frame.X, frame.Y, frame.Width, frame.Height);
			this.IsZoomed = window.IsZoomed;
		}

		#region NNovDomObject Overrides

		/// <summary>
		/// Registers the schema.
		/// </summary>
		static NMacWindowState()
		{
            NMacWindowStateSchema = NSchema.Create(typeof(NMacWindowState), NWindowStateSchema);

			FrameRectProperty = NMacWindowStateSchema.AddSlot("FrameRect", NDomType.NRectangle, NRectangle.Zero);
			IsZoomedProperty = NMacWindowStateSchema.AddSlot("IsZoomed", NDomType.Boolean, false);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the frame rect.
		/// </summary>
		/// <value>The frame rect.</value>
		public NRectangle FrameRect
		{
			get
			{
				return (NRectangle)this.GetValue(FrameRectProperty);
			}
			set
			{
				this.SetValue(FrameRectProperty, value);
			}
		}
		/// <summary>
		/// Gets or sets whether the window is zoomed.
		/// </summary>
		/// <value>The is zoomed.</value>
		public bool IsZoomed
		{
			get
			{
				return (bool)this.GetValue(IsZoomedProperty);
			}
			set
			{
				SetValueSilent(IsZoomedProperty, value);
			}
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// Sets the window.
		/// </summary>
		/// <param name="window">The window.</param>
		internal void SetWindow(NSWindow window)
		{
			var frameRect = new CGRect((float)this.FrameRect.X,
										(float)this.FrameRect.Y,
										(float)this.FrameRect.Width,
										(float)this.FrameRect.Height);

			window.SetFrame(frameRect, true);
			window.IsZoomed = this.IsZoomed;
		}

		#endregion

		#region Schema
		/// <summary>
		/// Schema for the <see cref="NMacWindowState" /> class.
		/// </summary>
		public readonly static NSchema NMacWindowStateSchema;

		/// <summary>
		/// Represents the <see cref="FrameRect" /> property.
		/// </summary>
		public static readonly NProperty FrameRectProperty;
		/// <summary>
		/// Represents the <see cref="IsZoomed" /> property.
		/// </summary>
		public static readonly NProperty IsZoomedProperty;

		#endregion

	}
}
#endregion
