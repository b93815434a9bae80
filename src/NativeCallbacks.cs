using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ProPresenterCore.ProCore.Interop
{
	// Cdecl callbacks that the engine calls. Each delegate instance must be kept alive for as long
	// as the engine holds its function pointer.

	/// <summary>
	/// Reports an engine message of the given kind.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProMessageCallback(ProMessageType messageType, [MarshalAs(UnmanagedType.LPUTF8Str)] string message, IntPtr userData);

	/// <summary>
	/// Reports an analytic event with fieldCount ProAnalyticProperty records at fields.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProAnalyticCallback([MarshalAs(UnmanagedType.LPUTF8Str)] string eventName, IntPtr fields, int fieldCount, IntPtr userData);

	/// <summary>
	/// Hands over a ProTriggerTransfer record for the trigger at the ProTriggerAddress record.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProTriggerTransferCallback(IntPtr triggerAddress, IntPtr transfer, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProOperationStateChangedCallback(IntPtr triggerAddress, ProOperationState operationState, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProResourceStateChangedCallback(IntPtr resourceAddress, ProResourceState resourceState, IntPtr updateInfo, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProTransportStatusChangedCallback(IntPtr resourceAddress, IntPtr transportStatus, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProAudioInputStatusChangedCallback(IntPtr inputStatus, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProScreenCaptureStatusChangedCallback(IntPtr status, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProCloseDisplayButtonClickedCallback(ProScreenType screenType, IntPtr userData);

	/// <summary>
	/// Hands over size bytes of a serialized communication action.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProCommunicationCallback(IntPtr communicationData, uint size, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProVideoInputStatusChangedCallback(IntPtr inputStatus, IntPtr userData);

	/// <summary>
	/// Hands over size bytes of a serialized audio input action.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProAudioInputActionCallback(IntPtr audioInputData, uint size, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProResiCallback(IntPtr transfer, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProImageRequestCallback(IntPtr transfer, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProStopTimelineCallback(ProContentDestination destination, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateResiDestinationGroups(IntPtr destinationGroup, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateResiEncoderProfiles(IntPtr encoderProfile, IntPtr userData);

	/// <summary>
	/// A nonzero result accepts the connection.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe delegate uint ProWSConnectedCallback(ulong clientHandle, IntPtr matchCriteria, ProNetworkEndpointType endpoint, void** clientUserData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProWSDisconnectedCallback(ulong clientHandle, ProNetworkEndpointType endpoint, IntPtr clientUserData, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProDeviceChangedCallback(IntPtr userData);

	/// <summary>
	/// Hands over one device record, valid only during the call.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateDevicesCallback(IntPtr device, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateNDIModesCallback(IntPtr videoMode, IntPtr userData);

	/// <summary>
	/// Hands over effectDataSize bytes of a serialized effect.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateEffectsCallback(IntPtr effectData, int effectDataSize, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateTransitionsCallback(IntPtr transitionData, int transitionDataSize, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProEnumerateClockSourcesCallback(IntPtr clockSourceData, int clockSourceDataSize, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProClockSourceChangedCallback(IntPtr userData);

	/// <summary>
	/// Hands over the serialized metadata response and the BGRA pixels of the generated bitmap.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProMediaMetadataRequestCallback(IntPtr response, int responseSize, IntPtr bitmap, IntPtr userData);

	/// <summary>
	/// Hands over width times height BGRA pixels.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProMediaSnapshotRequestCallback(IntPtr bitmap, int width, int height, IntPtr userData);

	/// <summary>
	/// Hands over the BGRA frames back to back in one buffer of imageBufferSize bytes.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProTransitionImagesCallback(IntPtr images, int imageBufferSize, IntPtr userData);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe delegate void ProScreenCaptureCodecCallback(ProScreenCaptureCodec* codecs, int codecCount, IntPtr userData);

	/// <summary>
	/// Hands over bytesOut bytes of a serialized link message.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProLinkCallback(IntPtr protoDataOut, int bytesOut, IntPtr userData);

	/// <summary>
	/// Renders a slide element; the engine calls pixelCopy once per segment.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe delegate void ProSlideElementTransferFunc(IntPtr transfer, float offsetX, float offsetY, int width, int height, IntPtr pixelCopy, int segmentCount, int* segmentSizes, IntPtr pixelCopyUserData);

	/// <summary>
	/// Copies one segment's pixels into the engine's buffer at pixels.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public delegate void ProSlideElementPixelCopyCallback(IntPtr pixelCopyUserData, int pixelWidth, int pixelHeight, int pixelStride, int segmentIndex, IntPtr pixels);
}
