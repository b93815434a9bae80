namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	/// The two client images that a transition is rendered between: the outgoing image A and the
	/// incoming image B.
	/// </summary>
	public class TransitionGraphics
	{
		public ProClientImageTransfer aImgTranser;

		public ProClientImageTransfer bImgTranser;
	}
}
