using System;

namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     An exception representing a result failure from native code
	/// </summary>
	public class ProResultException : Exception
	{
		/// <summary>
		///     The native result of this exception
		/// </summary>
		public ProResult ProResult { get; }

		/// <summary>
		///     Construct an exception
		/// </summary>
		/// <param name="result">The native result to display</param>
		internal ProResultException(ProResult result)
		{
			// The exception message is left at the base default; callers read ProResult for the
			// failure detail.
			ProResult = result;
		}
	}
}
