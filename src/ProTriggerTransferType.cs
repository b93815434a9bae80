/*
 * Lists trigger transfer kinds, such as slide content, cues, timers, macros and external monitor
 * start or stop; values number from zero in order.
 */
namespace ProPresenterCore.ProCore.Interop
{
	public enum ProTriggerTransferType
	{
		ResolveURL,
		ClientImage,
		PresentationColor,
		SlideElement,
		TestPatternPixels,
		EffectiveTransition,
		PropCue,
		MessageSlide,
		StageDocument,
		NextCue,
		RemoteStageSlideData,
		Look,
		MaskSlide,
		AltSlide,
		CCLISlide,
		Timer,
		ElementHasText,
		PlaylistCue,
		Macro,
		NewAction,
		StartExternalMonitor,
		StopExternalMonitor
	}
}
