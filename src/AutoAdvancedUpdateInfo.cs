namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     A class which represents the update state of a given auto-advance property
	/// </summary>
	public class AutoAdvancedUpdateInfo : ResourceUpdateInfo
	{
		/// <summary>
		///     Whether or not the slide will auto-advance at all
		/// </summary>
		public bool WillAutoAdvance { get; }

		/// <summary>
		///     How much of the auto advance has been completed
		/// </summary>
		public float Progress { get; }

		/// <summary>
		///     How much time is remaining until next up
		/// </summary>
		public float TimeRemaining { get; }

		/// <summary>
		/// Values are copied at construction; any nonzero native flag counts as true for
		/// WillAutoAdvance.
		/// </summary>
		internal unsafe AutoAdvancedUpdateInfo(ProAutoAdvanceUpdateInfo.__Internal* native)
		{
			// The native flag is an integer, so any nonzero value means true.
			WillAutoAdvance = native->willAutoAdvance != 0;
			Progress = native->progress;
			TimeRemaining = native->timeRemaining;
		}
	}
}
