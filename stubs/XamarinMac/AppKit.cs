// Stand-in for Apple's AppKit namespace, written for the Mac program's callers only: the
// application and its delegate, windows, views, menus, images, alerts, text fields and the save
// panel. Objects keep what is set on them; nothing is drawn. Alerts and save panels have no user
// here: they answer through the static handlers NSAlert.ModalResponse and NSSavePanel.ChosenPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	[Flags]
	public enum NSWindowStyle
	{
		Titled = 1,
		Closable = 2,
		Miniaturizable = 4,
		Resizable = 8
	}

	public enum NSBackingStore
	{
		Buffered = 2
	}

	public enum NSCellStateValue
	{
		Off = 0,
		On = 1
	}

	public enum NSAlertStyle
	{
		Warning = 0,
		Critical = 2
	}

	public class NSResponder : NSObject
	{
	}

	public class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching(NSNotification notification)
		{
		}

		public virtual bool OpenFile(NSApplication sender, string filename)
		{
			return false;
		}

		public virtual bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender)
		{
			return false;
		}

		public virtual NSMenu ApplicationDockMenu(NSApplication sender)
		{
			return null;
		}
	}

	public class NSApplication : NSResponder
	{
		private readonly List<NSWindow> m_Windows = new List<NSWindow>();

		private NSApplication()
		{
		}

		public static NSApplication SharedApplication { get; } = new NSApplication();

		/// <summary>Nothing to set up: there is no Objective-C runtime to load.</summary>
		public static void Init()
		{
		}

		public NSApplicationDelegate Delegate { get; set; }

		/// <summary>The window last made key, or null when it was closed.</summary>
		public NSWindow KeyWindow { get; private set; }

		public NSMenu MainMenu { get; set; }

		/// <summary>Whether Hide was called.</summary>
		public bool IsHidden { get; private set; }

		/// <summary>Whether HideOtherApplications was called.</summary>
		public bool OtherApplicationsHidden { get; private set; }

		/// <summary>The open windows, in the order they were opened.</summary>
		public NSWindow[] Windows
		{
			get { return m_Windows.ToArray(); }
		}

		/// <summary>
		/// Does what the system does at launch: hands each file named on the command line to the
		/// delegate's OpenFile, then calls its DidFinishLaunching. There is no event loop, so it then returns.
		/// </summary>
		public void Run()
		{
			string[] files = Environment.GetCommandLineArgs().Skip(1).ToArray();

			foreach (string file in files)
			{
				Delegate.OpenFile(this, file);
			}

			Delegate.DidFinishLaunching(new NSNotification(this));

			// There is no screen: the windows are shown as lines of text.
			foreach (NSWindow window in Windows)
			{
				Console.WriteLine("Window " + window.WindowNumber + ": " + window.Title);
			}
		}

		public void Hide(NSObject sender)
		{
			IsHidden = true;
		}

		public void HideOtherApplications(NSObject sender)
		{
			OtherApplicationsHidden = true;
		}

		/// <summary>The open window with that number, or null.</summary>
		public NSWindow WindowWithWindowNumber(nint windowNumber)
		{
			return m_Windows.FirstOrDefault(window => window.WindowNumber == windowNumber);
		}

		internal void OpenWindow(NSWindow window)
		{
			if (!m_Windows.Contains(window))
				m_Windows.Add(window);
		}

		internal bool IsOpen(NSWindow window)
		{
			return m_Windows.Contains(window);
		}

		internal void CloseWindow(NSWindow window)
		{
			m_Windows.Remove(window);
			if (KeyWindow == window)
				KeyWindow = null;
		}

		internal void SetKeyWindow(NSWindow window)
		{
			KeyWindow = window;
		}
	}

	public class NSWindowDelegate : NSObject
	{
		public virtual void DidBecomeKey(NSNotification notification)
		{
		}

		public virtual void WillClose(NSNotification notification)
		{
		}

		public virtual bool WindowShouldClose(NSObject sender)
		{
			return true;
		}
	}

	/// <summary>A window: it is open (registered with the application) from its creation until it is closed.</summary>
	public class NSWindow : NSResponder
	{
		private static nint s_LastWindowNumber;

		public NSWindow()
			: this(new CGRect(0, 0, 0, 0), NSWindowStyle.Titled, NSBackingStore.Buffered, false)
		{
		}

		public NSWindow(CGRect contentRect, NSWindowStyle style, NSBackingStore backing, bool defer)
		{
			WindowNumber = ++s_LastWindowNumber;
			Frame = contentRect;
			NSApplication.SharedApplication.OpenWindow(this);
		}

		/// <summary>Unique per window; the first window gets 1.</summary>
		public nint WindowNumber { get; }

		public string Title { get; set; } = string.Empty;

		public CGRect Frame { get; private set; }

		public bool IsZoomed { get; set; }

		public CGSize MinSize { get; set; }

		public NSView ContentView { get; set; }

		public NSWindowDelegate Delegate { get; set; }

		public bool IsKeyWindow
		{
			get { return NSApplication.SharedApplication.KeyWindow == this; }
		}

		public void SetFrame(CGRect frameRect, bool display)
		{
			Frame = frameRect;
		}

		/// <summary>Nothing is drawn here.</summary>
		public void Display()
		{
		}

		/// <summary>
		/// Opens the window again if it was closed and makes it the application's key window; when it
		/// was not key before, tells the delegate that it became key.
		/// </summary>
		public void MakeKeyAndOrderFront(NSObject sender)
		{
			NSApplication application = NSApplication.SharedApplication;
			bool wasKey = IsKeyWindow;

			application.OpenWindow(this);
			application.SetKeyWindow(this);

			if (!wasKey)
				Delegate?.DidBecomeKey(new NSNotification(this));
		}

		/// <summary>Tells the delegate that the window will close, then closes it; a closed window is left alone.</summary>
		public void Close()
		{
			NSApplication application = NSApplication.SharedApplication;
			if (!application.IsOpen(this))
				return;

			Delegate?.WillClose(new NSNotification(this));
			application.CloseWindow(this);
		}

		/// <summary>Closes the window unless its delegate refuses.</summary>
		public void PerformClose(NSObject sender)
		{
			if (Delegate == null || Delegate.WindowShouldClose(this))
				Close();
		}
	}

	public class NSView : NSResponder
	{
		public NSView()
		{
		}

		public NSView(CGRect frameRect)
		{
			Frame = frameRect;
		}

		public CGRect Frame { get; set; }
	}

	public class NSTextField : NSView
	{
		public NSTextField(CGRect frameRect)
			: base(frameRect)
		{
		}

		public string PlaceholderString { get; set; }

		public string StringValue { get; set; } = string.Empty;
	}

	public class NSButton : NSView
	{
		public string Title { get; set; } = string.Empty;
	}

	public class NSImage : NSObject
	{
		/// <summary>An image from the stream; nothing here draws it, so its bytes are not kept.</summary>
		public static NSImage FromStream(Stream stream)
		{
			return new NSImage();
		}
	}

	public class NSMenuItem : NSObject
	{
		public NSMenuItem()
		{
		}

		public NSMenuItem(string title)
		{
			Title = title;
		}

		/// <summary>A new separator item each time.</summary>
		public static NSMenuItem SeparatorItem
		{
			get { return new NSMenuItem { IsSeparatorItem = true }; }
		}

		public bool IsSeparatorItem { get; private set; }

		public string Title { get; set; } = string.Empty;

		public nint Tag { get; set; }

		public NSCellStateValue State { get; set; }

		public NSMenu Submenu { get; set; }

		public NSImage Image { get; set; }

		public event EventHandler Activated;

		internal void RaiseActivated()
		{
			Activated?.Invoke(this, EventArgs.Empty);
		}
	}

	public class NSMenu : NSObject
	{
		private readonly List<NSMenuItem> m_Items = new List<NSMenuItem>();

		public NSMenu()
		{
		}

		public NSMenu(string title)
		{
		}

		public nint Count
		{
			get { return m_Items.Count; }
		}

		public NSMenuItem[] Items
		{
			get { return m_Items.ToArray(); }
		}

		public void AddItem(NSMenuItem newItem)
		{
			m_Items.Add(newItem);
		}

		/// <summary>Inserts the item at the index (0 to Count).</summary>
		public void InsertItem(NSMenuItem newItem, nint index)
		{
			m_Items.Insert(checked((int)index), newItem);
		}

		public void RemoveItem(NSMenuItem item)
		{
			m_Items.Remove(item);
		}

		/// <summary>The first item with that tag, or null.</summary>
		public NSMenuItem ItemWithTag(nint tag)
		{
			return m_Items.FirstOrDefault(item => item.Tag == tag);
		}

		/// <summary>Chooses the item at the index: raises its Activated event with the item as sender.</summary>
		public void PerformActionForItem(nint index)
		{
			m_Items[checked((int)index)].RaiseActivated();
		}
	}

	/// <summary>
	/// An alert. RunModal answers through the static ModalResponse handler; without one it answers
	/// 1000, the first button (buttons are numbered 1000, 1001, 1002 in the order they were added).
	/// </summary>
	public class NSAlert : NSObject
	{
		private readonly List<NSButton> m_Buttons = new List<NSButton>();

		/// <summary>Answers RunModal for every alert, in place of a user; null answers 1000.</summary>
		public static Func<NSAlert, nint> ModalResponse { get; set; }

		public NSAlertStyle AlertStyle { get; set; }

		public string MessageText { get; set; } = string.Empty;

		public string InformativeText { get; set; } = string.Empty;

		public NSView AccessoryView { get; set; }

		public NSButton[] Buttons
		{
			get { return m_Buttons.ToArray(); }
		}

		public NSButton AddButton(string title)
		{
			NSButton button = new NSButton { Title = title };
			m_Buttons.Add(button);
			return button;
		}

		public nint RunModal()
		{
			Func<NSAlert, nint> response = ModalResponse;
			return response != null ? response(this) : 1000;
		}
	}

	/// <summary>
	/// A save panel. RunModal answers through the static ChosenPath handler: when it gives a path,
	/// RunModal returns 1 and Url holds that path; otherwise it returns 0 (cancelled) and Url is null.
	/// </summary>
	public class NSSavePanel : NSObject
	{
		private NSSavePanel()
		{
		}

		/// <summary>Chooses the path for every save panel, in place of a user; null or an empty path cancels.</summary>
		public static Func<NSSavePanel, string> ChosenPath { get; set; }

		/// <summary>A new panel each time.</summary>
		public static NSSavePanel SavePanel
		{
			get { return new NSSavePanel(); }
		}

		public string Title { get; set; }

		public string NameFieldStringValue { get; set; }

		public string[] AllowedFileTypes { get; set; }

		public NSUrl Url { get; private set; }

		public nint RunModal()
		{
			Func<NSSavePanel, string> chosenPath = ChosenPath;
			string path = chosenPath != null ? chosenPath(this) : null;

			if (string.IsNullOrEmpty(path))
			{
				Url = null;
				return 0;
			}

			Url = NSUrl.FromFilename(path);
			return 1;
		}
	}
}
