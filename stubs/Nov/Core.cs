// Stand-in for the diagram framework's core types (namespace Nevron.Nov): promises, the error
// log, localisation, tracing, the licence manager and the module installer. Only the members that
// the programs call are here. The licence manager never reports a licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Nevron.Nov
{
	public delegate void Function();

	public sealed class NUndefined
	{
		public static readonly NUndefined Instance = new NUndefined();
		private NUndefined() { }
	}

	/// <summary>A promise that settles once; callbacks run at once when it has already settled.</summary>
	public class NPromise<T>
	{
		private bool m_Settled;
		private T m_Value;
		private Exception m_Error;
		private readonly List<Action> m_Pending = new List<Action>();

		public static NPromise<T> Create(Action<NPromise<T>> executor)
		{
			NPromise<T> promise = new NPromise<T>();
			try { executor(promise); }
			catch (Exception ex) { promise.Reject(ex); }
			return promise;
		}

		public void Fulfill(T value) { Settle(value, null); }
		public void Reject(Exception error) { Settle(default(T), error ?? new Exception()); }

		public void Then(Action<T> onResolve, Action<Exception> onReject = null)
		{
			Action run = () =>
			{
				if (m_Error == null) onResolve?.Invoke(m_Value);
				else onReject?.Invoke(m_Error);
			};
			if (m_Settled) run();
			else m_Pending.Add(run);
		}

		private void Settle(T value, Exception error)
		{
			if (m_Settled) return;
			m_Settled = true;
			m_Value = value;
			m_Error = error;
			foreach (Action action in m_Pending) action();
			m_Pending.Clear();
		}
	}

	public static class NLoc
	{
		public static string Get(string text) { return text; }
	}

	public static class NTrace
	{
		public static void WriteException(string message, Exception ex)
		{
			Console.Error.WriteLine(message + " " + ex);
		}
	}

	public static class NStringHelpers
	{
		static readonly Regex s_Email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

		public static bool IsValidEmail(this string text) { return text != null && s_Email.IsMatch(text); }
	}

	/// <summary>The error log: a text file that holds every crash report sent so far.</summary>
	public static class NErrorLog
	{
		public static string FilePath = Path.Combine(Path.GetTempPath(), "NovErrorLog.txt");

		/// <summary>Fulfils with the log's text; rejects with KeyNotFoundException while there is no log yet.</summary>
		public static NPromise<string> ReadErrorLog()
		{
			return NPromise<string>.Create(promise =>
			{
				try
				{
					promise.Fulfill(File.ReadAllText(FilePath));
				}
				catch (FileNotFoundException)
				{
					throw new KeyNotFoundException("No error log yet.");
				}
			});
		}

		/// <summary>Fulfils with the log's text, or with null while there is no log yet.</summary>
		public static NPromise<string> hSUd()
		{
			NPromise<string> result = new NPromise<string>();
			ReadErrorLog().Then(result.Fulfill, ex =>
			{
				if (ex is KeyNotFoundException) result.Fulfill(null);
				else result.Reject(ex);
			});
			return result;
		}

		public static void LogError(string error)
		{
			File.AppendAllText(FilePath, error + Environment.NewLine);
		}

		public static string GetExceptionDetails(Exception exception, bool includeStackTrace)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("NOV Application " + NApplicationVersion + " Error Report");
			for (Exception ex = exception; ex != null; ex = ex.InnerException)
			{
				sb.AppendLine("Error: " + ex.GetType().FullName + ": " + ex.Message);
				if (includeStackTrace && ex.StackTrace != null) sb.AppendLine(ex.StackTrace);
			}
			return sb.ToString();
		}

		static string NApplicationVersion { get { return typeof(NErrorLog).Assembly.GetName().Version.ToString(); } }
	}

	public enum ENProductGroup
	{
		Office,
		Draw,
		MyDraw
	}

	public enum ENIntegrationPlatform
	{
		Mac,
		WinForms
	}

	/// <summary>Editions; members shared with the licensing service's licence types carry the same names.</summary>
	public enum ENEditionType
	{
		Trial,
		Purchase,
		MacStore,
		Lite,
		Professional,
		Enterprise
	}

	/// <summary>Activation results; members shared with the licensing service's results carry the same names.</summary>
	public enum ENActivationResult
	{
		NotActivated,
		Failed,
		FailedInvalidUserName,
		FailedInvalidPassword,
		FailedUsernameTaken,
		Lite,
		Professional,
		Enterprise,
		Deleted,
		None
	}

	/// <summary>Grants no licence: there is no key and nothing passes the checks.</summary>
	public class NLicenseManager
	{
		public static readonly NLicenseManager Instance = new NLicenseManager();

		public string ProductKey { get; set; }

		public bool IsLicensed { get { return false; } }

		/// <summary>The machine id sent with licence requests.</summary>
		public long чУг
		{
			get
			{
				long id = 17;
				foreach (char c in Environment.MachineName) id = id * 31 + c;
				return Math.Abs(id);
			}
		}

		/// <summary>Nothing in the stand-in reads the edition.</summary>
		public void SetEditionType(ENEditionType editionType) { }

		public static string GetProductGroupFriendlyText(ENProductGroup productGroup)
		{
			switch (productGroup)
			{
				case ENProductGroup.MyDraw:
				case ENProductGroup.Draw:
					return "Draw";
				default:
					return productGroup.ToString();
			}
		}
	}

	public abstract class NModule
	{
	}

	/// <summary>Installs the modules; the stand-in's modules need no set-up.</summary>
	public static class NNovApplicationInstaller
	{
		public static void Install(ENProductGroup productGroup, params NModule[] modules) { }
	}

	/// <summary>Launch settings by name.</summary>
	public class NIniMap
	{
		readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

		public void Set(string key, string value) { m_Values[key] = value; }

		public string Get(string key)
		{
			string value;
			return m_Values.TryGetValue(key, out value) ? value : null;
		}
	}
}
