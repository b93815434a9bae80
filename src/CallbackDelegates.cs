/*
 * Delegate signatures for callbacks that report audio input status, a close-display click for a
 * screen type, image request transfers, operation state at a trigger address, and analytics
 * events.
 */
using System;
using ProPresenterCore.ProCore.Interop.Triggering.Transfers;

namespace ProPresenterCore.ProCore.Interop
{
    public delegate void AudioInputStatusChangedDelegate(ProAudioInputStatus audioInputStatus);

    public delegate void CloseDisplayButtonClickedDelegate(ProScreenType screenType);

    public delegate void ImageRequestTransferDelegate(ImageRequestTransfer imageRequestTransfer);

    public delegate void OperationStateChangedDelegate(Triggering.Types.TriggerAddress address,
        ProOperationState operationState);

    public delegate void AnalyticsCallbackDelegate(String name, (String Key, String Value)[] properties);
}
