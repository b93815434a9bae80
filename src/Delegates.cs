/*
 * Declares the callback signatures the interop layer uses to request data and to report changes.
 * The two request delegates name an item by a request source, an identifier type and an identifier
 * string, and return a cue or a bool. The others return nothing and carry either one value or an
 * address with its state or transfer.
 */
using Pro.SerializationInterop;
using Pro.SerializationInterop.RVProtoData;
using static Pro.SerializationInterop.RVProtoData.Action.Types;

namespace ProPresenterCore.ProCore.Interop
{
	public delegate Cue RequestCueDataDelegate(ProDataRequestSource source, ProDataRequestIdentifierType type, string identifier);

	public delegate bool SelectItemDelegate(ProDataRequestSource source, ProDataRequestIdentifierType type, string identifier);

	public delegate void SendCommunicationDelegate(CommunicationType communication);

	public delegate void UpdateAudioInputDelegate(AudioInputType audioInput);

	public delegate void StopTimelineCallbackDelegate(ProContentDestination contentDestination);

	public delegate void ResourceStateChangedDelegate(Triggering.Types.ResourceAddress address, ProResourceState resourceState, ResourceUpdateInfo updateInfo);

	public delegate void TriggerTransferDelegate(Triggering.Types.TriggerAddress address, Triggering.Transfers.TriggerTransfer transfer);

	public delegate void TransportStatusChangedDelegate(Triggering.Types.ResourceAddress address, ProTransportStatus transportStatus);

	public delegate void VideoInputStatusChangedDelegate(ProVideoInputStatus videoInputStatus);

	public delegate void ResiTransferDelegate(Resi.Transfer resiTransfer);
	
	public delegate void ScreenCaptureStatusChangedDelegate(ProScreenCaptureStatus recordingStatus);
}
