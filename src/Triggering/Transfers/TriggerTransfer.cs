/*
 * Base type for trigger transfers exchanged with native code. FromNative reads the type field
 * through a common native header and casts the same pointer to the matching type-specific record
 * before constructing the managed subclass, so each of those records must begin with that header
 * layout. Each subclass reports its kind through TransferType and implements Apply; in
 * TimerTransfer and TestPatternPixelsTransfer, Apply writes managed data back into native memory.
 */
using Pro.SerializationInterop.RVProtoData;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers
{
    public abstract class TriggerTransfer
    {
        public abstract ProTriggerTransferType TransferType { get; }

        /// <summary>
        /// Internal, so only this assembly can run the write-back step; outside callers see only
        /// TransferType and the subclass properties.
        /// </summary>
        internal abstract void Apply();

        /// <summary>
        /// Returns null for any type not listed in the switch, so callers must check the result
        /// before use; a Timer type, for example, yields a TimerTransfer built from the same
        /// pointer recast as ProTimerTransfer.
        /// </summary>
        internal static unsafe TriggerTransfer FromNative(ProTriggerTransfer.__Internal* native)
        {
            // Each case casts the header pointer to its own record type; pairing a case with the
            // wrong cast would read the wrong fields.
            switch (native->type)
            {
                case ProTriggerTransferType.ResolveURL:
                    return new ResolveUrlTransfer((ProResolveURLTransfer.__Internal*)native);

                case ProTriggerTransferType.PresentationColor:
                    return new PresentationColorTransfer((ProPresentationColorTransfer.__Internal*)native);

                case ProTriggerTransferType.SlideElement:
                    return new SlideElementTransfer((ProSlideElementTransfer.__Internal*)native);

                case ProTriggerTransferType.TestPatternPixels:
                    return new TestPatternPixelsTransfer((ProTestPatternPixelsTransfer.__Internal*)native);

                case ProTriggerTransferType.MessageSlide:
                    return new MessageSlideTransfer((ProMessageSlideTransfer.__Internal*)native);

                case ProTriggerTransferType.StageDocument:
                    return new StageDocumentTransfer((ProStageDocumentTransfer.__Internal*)native);

                case ProTriggerTransferType.EffectiveTransition:
                    return new EffectiveTransitionTransfer((ProTransitionTransfer.__Internal*)native);

                case ProTriggerTransferType.PropCue:
                    return new PropCueTransfer((ProPropCueTransfer.__Internal*)native);

                case ProTriggerTransferType.NextCue:
                    return new NextCueTransfer((ProNextCueTransfer.__Internal*)native);

                case ProTriggerTransferType.RemoteStageSlideData:
                    return new RemoteStageSlideDataTransfer((ProRemoteStageSlideDataTransfer.__Internal*)native);

                case ProTriggerTransferType.Look:
                    return new LookTransfer((ProLookTransfer.__Internal*)native);

                case ProTriggerTransferType.MaskSlide:
                    return new MaskSlideTransfer((ProMaskSlideTransfer.__Internal*)native);

                case ProTriggerTransferType.AltSlide:
                    return new AltSlideTransfer((ProAltSlideTransfer.__Internal*)native);

                case ProTriggerTransferType.Timer:
                    return new TimerTransfer((ProTimerTransfer.__Internal*)native);

                case ProTriggerTransferType.CCLISlide:
                    return new CCLISlideTransfer((ProCCLISlideTransfer.__Internal*)native);

                case ProTriggerTransferType.ElementHasText:
                    return new ElementHasTextTransfer((ProElementHasTextTransfer.__Internal*)native);

                case ProTriggerTransferType.PlaylistCue:
                    return new PlaylistCueTransfer((ProPlaylistCueTransfer.__Internal*)native);

                case ProTriggerTransferType.Macro:
                    return new MacroTransfer((ProMacroTransfer.__Internal*)native);

                case ProTriggerTransferType.NewAction:
                    return new NewActionTransfer((ProNewActionTransfer.__Internal*)native);

                case ProTriggerTransferType.StartExternalMonitor:
                    return new StartExternalMonitorTransfer((ProStartMonitoringTransfer.__Internal*)native);

                case ProTriggerTransferType.StopExternalMonitor:
                    return new StopExternalMonitorTransfer((ProStopMonitoringTransfer.__Internal*)native);
            }

            // Reached only when no case matched the type value.
            return null;
        }

    }
}
