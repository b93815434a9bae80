namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     A class which represents updated resource information
	///     This is used to exchange information from an active resource without having to have
	///     a copy of the resource.
	/// </summary>
	public abstract class ResourceUpdateInfo
	{
		/// <summary>
		///     The type that was updated - sometimes many properties are updated at once
		/// </summary>
		public ProResourceUpdateType UpdateType { get; private set; }

		/// <summary>
		/// Builds the managed subtype matching the native type tag; the pointer is reinterpreted as
		/// the specific record, so each case must match its tag.
		/// </summary>
		internal static unsafe ResourceUpdateInfo FromNative(ProResourceUpdateInfo.__Internal* native)
		{
			ResourceUpdateInfo retVal;
			switch (native->type)
			{
				case ProResourceUpdateType.SlideBuildIndex:
					retVal = new SlideBuildIndexUpdateInfo((ProSlideBuildIndexUpdateInfo.__Internal*) native);
					break;
				case ProResourceUpdateType.Timer:
					retVal = new TimerUpdateInfo((ProTimerUpdateInfo.__Internal*) native);
					break;
				case ProResourceUpdateType.AutoAdvance:
					retVal = new AutoAdvancedUpdateInfo((ProAutoAdvanceUpdateInfo.__Internal*) native);
					break;
				case ProResourceUpdateType.SlideOnStageDisplayOnly:
					retVal = new SlideOnStageOnlyUpdateInfo(
						(ProSlideOnStageDisplayOnlyUpdateInfo.__Internal*) native);
					break;
				// Unknown update types yield null, so callers must handle a null result.
				default:
					return null;
			}

			// UpdateType is set after construction because the subtype constructors do not set it.
			retVal.UpdateType = native->type;

			return retVal;
		}
	}
}
