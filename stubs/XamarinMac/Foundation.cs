// Stand-in for Apple's Foundation namespace, written for the Mac program's callers only: objects,
// notifications, strings, sets, user defaults, the main bundle, errors, URLs, locales, numbers and
// the number formatter. There is no Objective-C runtime behind it and only one thread.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Foundation
{
	public class NSObject
	{
		/// <summary>Runs the action at once: there is one thread here and no run loop to hand it to.</summary>
		public void InvokeOnMainThread(Action action)
		{
			action();
		}
	}

	public class NSNotification : NSObject
	{
		public NSNotification(NSObject obj)
		{
			Object = obj;
		}

		/// <summary>The object the notification is about.</summary>
		public NSObject Object { get; }
	}

	public class NSString : NSObject
	{
		private readonly string m_Text;

		public NSString(string text)
		{
			m_Text = text;
		}

		public override string ToString()
		{
			return m_Text;
		}
	}

	public class NSSet : NSObject
	{
		private readonly NSObject[] m_Items;

		private NSSet(NSObject[] items)
		{
			m_Items = items;
		}

		public static NSSet MakeNSObjectSet<T>(T[] items) where T : NSObject
		{
			return new NSSet(items.ToArray<NSObject>());
		}

		public T[] ToArray<T>() where T : NSObject
		{
			return m_Items.Cast<T>().ToArray();
		}
	}

	public class NSDictionary : NSObject
	{
	}

	/// <summary>The user's defaults: nothing here reads them, so none are kept.</summary>
	public class NSUserDefaults : NSObject
	{
		private NSUserDefaults()
		{
		}

		public static NSUserDefaults StandardUserDefaults { get; } = new NSUserDefaults();

		public void SetPersistentDomain(NSDictionary domain, string domainName)
		{
		}
	}

	/// <summary>The running program's bundle: its identifier is the entry assembly's name, its path the assembly's folder.</summary>
	public class NSBundle : NSObject
	{
		private NSBundle(string bundleIdentifier, string bundlePath)
		{
			BundleIdentifier = bundleIdentifier;
			BundlePath = bundlePath;
		}

		public static NSBundle MainBundle { get; } = CreateMainBundle();

		public string BundleIdentifier { get; }

		public string BundlePath { get; }

		private static NSBundle CreateMainBundle()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			return new NSBundle(entry.GetName().Name, Path.GetDirectoryName(entry.Location));
		}
	}

	public class NSThread : NSObject
	{
		/// <summary>True: there is one thread here.</summary>
		public static bool IsMain
		{
			get { return true; }
		}
	}

	public class NSException : NSObject
	{
		public NSException(string reason)
		{
			Reason = reason;
		}

		public string Reason { get; }
	}

	public class NSError : NSObject
	{
	}

	public class NSUrl : NSObject
	{
		private NSUrl(string path)
		{
			Path = path;
		}

		public static NSUrl FromFilename(string path)
		{
			return new NSUrl(System.IO.Path.GetFullPath(path));
		}

		public string Path { get; }
	}

	public class NSLocale : NSObject
	{
		public NSLocale(string identifier)
		{
			LocaleIdentifier = identifier;
		}

		/// <summary>The identifier in Apple's form, e.g. "en_US".</summary>
		public string LocaleIdentifier { get; }

		/// <summary>The .NET culture for the identifier ("en_US" gives "en-US").</summary>
		internal CultureInfo GetCulture()
		{
			return CultureInfo.GetCultureInfo(LocaleIdentifier.Replace('_', '-'));
		}
	}

	public class NSNumber : NSObject
	{
		protected NSNumber(decimal value)
		{
			Value = value;
		}

		internal decimal Value { get; }
	}

	public class NSDecimalNumber : NSNumber
	{
		public NSDecimalNumber(decimal value)
			: base(value)
		{
		}
	}

	public enum NSNumberFormatterBehavior
	{
		Version_10_4 = 1040
	}

	public enum NSNumberFormatterStyle
	{
		Currency = 2
	}

	public class NSNumberFormatter : NSObject
	{
		public NSNumberFormatterBehavior FormatterBehavior { get; set; }

		public NSNumberFormatterStyle NumberStyle { get; set; }

		/// <summary>The locale to format in; when null, the current culture.</summary>
		public NSLocale Locale { get; set; }

		/// <summary>Formats the number in the locale's culture: as currency ("C") for the Currency style, plainly otherwise.</summary>
		public string StringFromNumber(NSNumber number)
		{
			CultureInfo culture = Locale != null ? Locale.GetCulture() : CultureInfo.CurrentCulture;
			if (NumberStyle == NSNumberFormatterStyle.Currency)
				return number.Value.ToString("C", culture);

			return number.Value.ToString(culture);
		}
	}
}
