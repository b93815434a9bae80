namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     Specific update for slide builds
	/// </summary>
	public class SlideBuildIndexUpdateInfo : ResourceUpdateInfo
	{
		/// <summary>
		///     The index of the build item
		/// </summary>
		public int BuildIndex { get; }

		/// <summary>
		/// Copies the value out, so this object does not depend on the native record afterwards.
		/// </summary>
		internal unsafe SlideBuildIndexUpdateInfo(ProSlideBuildIndexUpdateInfo.__Internal* native)
		{
			BuildIndex = native->buildIndex;
		}
	}
}
