using ProPresenterCore.ProCore.Interop.Triggering.Types;

namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     A class which represents and update event coming from a timer
	/// </summary>
	public class TimerUpdateInfo : ResourceUpdateInfo
	{
		/// <summary>
		///     The trigger which was updated
		/// </summary>
		public TriggerAddress Trigger { get; }

		/// <summary>
		/// The trigger is built from the native record at construction; the object is not tied to
		/// later native changes.
		/// </summary>
		internal unsafe TimerUpdateInfo(ProTimerUpdateInfo.__Internal* native)
		{
			Trigger = new TriggerAddress(native->updatingTrigger);
		}
	}
}
