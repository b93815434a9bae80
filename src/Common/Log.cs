using System.Diagnostics;

namespace Pro.Common.Logging
{
	/// <summary>
	/// Writes the interop layer's errors to the trace listeners of the running program.
	/// </summary>
	public static class Log
	{
		public static void Error(string message)
		{
			Trace.TraceError(message);
		}

		/// <summary>
		/// Logs an error that the caller cannot recover from; the format takes the arguments as
		/// string.Format does.
		/// </summary>
		public static void FatalError(string format, params object[] args)
		{
			Trace.TraceError("FATAL: " + string.Format(format, args));
		}
	}
}
