// Stand-in for Apple's Foundation namespace, written for the Mac program's callers only: objects,
// notifications, strings, sets, user defaults, the main bundle, errors, URLs, locales, numbers and
// the number formatter. There is no Objective-C runtime behind it and only one thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Foundation
{
	public class NSObject
	{
		public NSObject()
		{
		}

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
			m_Text = text ?? throw new ArgumentNullException(nameof(text));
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
			if (items == null)
				throw new ArgumentNullException(nameof(items));

			return new NSSet(items.ToArray<NSObject>());
		}

		public T[] ToArray<T>() where T : NSObject
		{
			return m_Items.Cast<T>().ToArray();
		}
	}

	public class NSDictionary : NSObject
	{
		public NSDictionary()
		{
		}
	}

	public class NSUserDefaults : NSObject
	{
		private readonly Dictionary<string, NSDictionary> m_PersistentDomains = new Dictionary<string, NSDictionary>();

		private NSUserDefaults()
		{
		}

		public static NSUserDefaults StandardUserDefaults { get; } = new NSUserDefaults();

		public void SetPersistentDomain(NSDictionary domain, string domainName)
		{
			if (domain == null)
				throw new ArgumentNullException(nameof(domain));
			if (domainName == null)
				throw new ArgumentNullException(nameof(domainName));

			m_PersistentDomains[domainName] = domain;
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
			if (entry != null)
				return new NSBundle(entry.GetName().Name, Path.GetDirectoryName(entry.Location));

			AppDomain domain = AppDomain.CurrentDomain;
			return new NSBundle(Path.GetFileNameWithoutExtension(domain.FriendlyName), domain.BaseDirectory);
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
		public NSException(string name, string reason)
		{
			Name = name;
			Reason = reason;
		}

		public string Name { get; }

		public string Reason { get; }
	}

	public class NSError : NSObject
	{
		public NSError(NSString domain, nint code, string localizedDescription)
		{
			Domain = domain?.ToString();
			Code = code;
			LocalizedDescription = localizedDescription;
		}

		public string Domain { get; }

		public nint Code { get; }

		public string LocalizedDescription { get; }
	}

	public class NSUrl : NSObject
	{
		private NSUrl(string path)
		{
			Path = path;
		}

		public static NSUrl FromFilename(string path)
		{
			if (path == null)
				throw new ArgumentNullException(nameof(path));

			return new NSUrl(System.IO.Path.GetFullPath(path));
		}

		public string Path { get; }
	}

	public class NSLocale : NSObject
	{
		public NSLocale(string identifier)
		{
			LocaleIdentifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
		}

		/// <summary>The identifier in Apple's form, e.g. "en_US" or "de_DE@currency=EUR".</summary>
		public string LocaleIdentifier { get; }

		/// <summary>The .NET culture for the identifier ("en_US" gives "en-US"), or the invariant culture when .NET does not know it.</summary>
		internal CultureInfo GetCulture()
		{
			string name = LocaleIdentifier;
			int at = name.IndexOf('@');
			if (at >= 0)
				name = name.Substring(0, at);

			try
			{
				return CultureInfo.GetCultureInfo(name.Replace('_', '-'));
			}
			catch (CultureNotFoundException)
			{
				return CultureInfo.InvariantCulture;
			}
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

		/// <summary>Reads the number with '.' as the decimal separator, e.g. "4.99".</summary>
		public NSDecimalNumber(string value)
			: base(decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture))
		{
		}
	}

	public enum NSNumberFormatterBehavior
	{
		Default = 0,
		Version_10_4 = 1040
	}

	public enum NSNumberFormatterStyle
	{
		None = 0,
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
			if (number == null)
				return null;

			CultureInfo culture = Locale != null ? Locale.GetCulture() : CultureInfo.CurrentCulture;
			if (NumberStyle == NSNumberFormatterStyle.Currency)
				return number.Value.ToString("C", culture);

			return number.Value.ToString(culture);
		}
	}
}
