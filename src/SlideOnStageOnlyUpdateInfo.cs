namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     A class which represents the 'is stage only' value of a given slide
	/// </summary>
	public class SlideOnStageOnlyUpdateInfo : ResourceUpdateInfo
	{
		/// <summary>
		///     Whether or not this slide is only for the stage display
		/// </summary>
		public bool StageOnly { get; }

		/// <summary>
		/// Copies the flag out once; the object does not track later native changes.
		/// </summary>
		internal unsafe SlideOnStageOnlyUpdateInfo(ProSlideOnStageDisplayOnlyUpdateInfo.__Internal* native)
		{
			// Any nonzero native value counts as stage only.
			StageOnly = native->stageOnly != 0;
		}
	}
}
