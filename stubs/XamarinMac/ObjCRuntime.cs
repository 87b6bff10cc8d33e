// Stand-in for Apple's ObjCRuntime namespace, written for the Mac program's callers only: the two
// events raised when an exception crosses between managed and Objective-C code. No such boundary
// exists here, so the stand-in never raises them; it only lets the program subscribe.
using System;
using Foundation;

namespace ObjCRuntime
{
	public delegate void MarshalManagedExceptionHandler(object sender, MarshalManagedExceptionEventArgs args);

	public delegate void MarshalObjectiveCExceptionHandler(object sender, MarshalObjectiveCExceptionEventArgs args);

	public class MarshalManagedExceptionEventArgs
	{
		public Exception Exception { get; set; }
	}

	public class MarshalObjectiveCExceptionEventArgs
	{
		public NSException Exception { get; set; }
	}

	public static class Runtime
	{
#pragma warning disable 0067 // never raised: see the comment at the top of the file
		public static event MarshalManagedExceptionHandler MarshalManagedException;

		public static event MarshalObjectiveCExceptionHandler MarshalObjectiveCException;
#pragma warning restore 0067
	}
}
