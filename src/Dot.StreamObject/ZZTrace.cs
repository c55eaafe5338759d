using System;
using System.Diagnostics;

namespace Dot.StreamObject
{
	/// <summary>
	/// The trace: Debug lines go to the trace listeners while IXLELIN_DEBUG_LOG is true; errors always go to standard error.
	/// </summary>
	public class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cText)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Trace.WriteLine(cFile + ": " + cText);
			}
		}

		public static void Error(string cFile, Exception objException)
		{
			Error(cFile, objException.ToString());
		}

		public static void Error(string cFile, string cText)
		{
			Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + cFile + ": " + cText);
		}
	}
}
