using System;
using System.Reflection;

namespace Pro.Common.Versioning
{
	/// <summary>
	/// Version information of the running program.
	/// </summary>
	public static class VersionInfo
	{
		/// <summary>
		/// The version of the program's entry assembly, or 0.0.0.0 when there is none.
		/// </summary>
		public static Version AppVersion { get; } = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0, 0, 0);
	}
}
