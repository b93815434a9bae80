/*
 * Wraps one instance of the native ProCore library and exposes its C entry points as managed
 * methods. The nested __Internal struct mirrors the native object's memory layout and holds the
 * DllImport declarations. The outer class stores the object's native address in __Instance. Each
 * instance method adds __PointerAdjustment to that address, converts its arguments (delegates to
 * function pointers, wrapper objects to their native addresses, bool to 1 or 0, ref values to
 * pinned pointers) and returns the native result unchanged. __CreateInstance either wraps an
 * existing address or copies an __Internal value into owned unmanaged memory registered in
 * NativeToManagedMap; Dispose undoes that registration and allocation.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;
    
    /// <summary>
    /// Implements IDisposable so that owned unmanaged memory is freed deterministically, with the
    /// finalizer as a fallback. Every public wrapper needs __Instance to hold a live native
    /// address. After Dispose it is IntPtr.Zero, so the wrappers must not be called on a disposed
    /// object.
    /// </summary>
    public unsafe class ProCoreInstanceBase : IDisposable
    {
        
        /// <summary>
        /// Explicit layout with a fixed Size of 296 bytes makes sizeof(__Internal) exactly 296
        /// whatever the field types would otherwise add up to. __CopyValue uses that size for its
        /// allocation. Changing Size or any FieldOffset changes how many bytes are copied and where
        /// native code finds each field, so both must match the native structure byte for byte.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 296)]
        public struct __Internal
        {
            /// <summary>
            /// The creation parameters are embedded by value at the start of the block. Because
            /// impl begins at 288, bytes 0 to 287 are reserved for this nested struct, and its own
            /// layout must fit in that space.
            /// </summary>
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProCoreInstanceCreateInfo.__Internal createInfo;
            
            /// <summary>
            /// Native pointer stored at byte 288. On a 64-bit process it fills bytes 288 to 295,
            /// which ends exactly at the declared size of 296. Managed code in this class never
            /// reads or writes it, so its value comes from the copied struct or from native code.
            /// </summary>
            [FieldOffset(288)]
            internal global::System.IntPtr impl;
            
            /// <summary>
            /// All imports use the Cdecl convention, where the caller clears the arguments from the
            /// stack, so each parameter list must match the exported C function exactly in count,
            /// order and width. A mismatch is not detected at compile time and corrupts the call.
            /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk on .NET
            /// Framework.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proCreateInstance")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult CreateInstance(global::System.IntPtr createInfo, global::System.IntPtr installPath, global::System.IntPtr proCore);
            
            /// <summary>
            /// Returns nothing, so a failure during native teardown cannot be reported back to
            /// managed code. It is reached only through the protected DestroyInstance wrapper.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proDestroyInstance")]
            internal static extern void DestroyInstance(global::System.IntPtr instance);
            
            /// <summary>
            /// The callback is a raw function pointer and userData an opaque pointer; managed code
            /// passes both through without interpreting them. This userData-then-callback order is
            /// shared by most enumeration and registration imports here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnumerateDevices")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnumerateDevices(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Takes the same four arguments as the removal import below. deviceType, userData and
            /// the callback pointer are all available to the native side when a later removal is
            /// made.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proAddDeviceChangedCallback")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult AddDeviceChangedCallback(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Receives deviceType, userData and the callback pointer, the same shape as the
            /// registration import above.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proRemoveDeviceChangedCallback")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult RemoveDeviceChangedCallback(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Same userData-then-callback shape as EnumerateDevices, but without a device type
            /// filter.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnumerateClockSources")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnumerateClockSources(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Clock source data is passed as a pointer plus an int byte count. The native side
            /// reads at most what the count allows, so the count must describe the buffer at that
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSetClockSource")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SetClockSource(global::System.IntPtr instance, global::System.IntPtr clockSourceData, int clockSourceDataSize);
            
            /// <summary>
            /// Registration takes userData and a callback, but the matching removal below takes
            /// only userData.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proAddClockSourceChangedCallback")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult AddClockSourceChangedCallback(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Only userData is passed. userData is therefore the only value the native side
            /// receives to tell which clock source registration to drop.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proRemoveClockSourceChangedCallback")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult RemoveClockSourceChangedCallback(global::System.IntPtr instance, global::System.IntPtr userData);
            
            /// <summary>
            /// handle is an unsigned 64-bit value, the same type AcquireTriggerHandle returns. The
            /// serialized workspace is a pointer with an int byte length, and clientData is an
            /// opaque pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerWorkspace")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerWorkspace(global::System.IntPtr instance, ulong handle, global::System.IntPtr serializedWorkspace, int serializedWorkspaceSize, global::System.IntPtr clientData);
            
            /// <summary>
            /// ProScreenType is passed by value as the enum's underlying integer, so the enum's
            /// width and numeric values must agree with the native definition.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proShowOutputs")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ShowOutputs(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProScreenType screenTypes);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proHideOutputs")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult HideOutputs(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProScreenType screenTypes);
            
            /// <summary>
            /// renderID is a raw pointer. The managed wrapper passes it without conversion, unlike
            /// the ProUUID-typed parameters elsewhere that are unwrapped through their __Instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proShowIdentificationOverlay")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ShowIdentificationOverlay(global::System.IntPtr instance, global::System.IntPtr renderID);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proHideIdentificationOverlays")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult HideIdentificationOverlays(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proIdentifyOutputs")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult IdentifyOutputs(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proIdentifyScreens")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult IdentifyScreens(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proIdentifyLook")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult IdentifyLook(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proDisableIdentification")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult DisableIdentification(global::System.IntPtr instance);
            
            /// <summary>
            /// The stage message crosses as a single pointer with no length, so its format and
            /// termination are defined entirely by the native side.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSendStageMessage")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SendStageMessage(global::System.IntPtr instance, global::System.IntPtr stageMessage);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proHideStageMessage")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult HideStageMessage(global::System.IntPtr instance);
            
            /// <summary>
            /// Returns a raw view pointer rather than a ProResult. Success is not reported through
            /// a status code, and the pointer is what DestroyRenderView later takes.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proCreateRenderView")]
            internal static extern global::System.IntPtr CreateRenderView(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProRenderViewType type, global::System.IntPtr parentView);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proDestroyRenderView")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult DestroyRenderView(global::System.IntPtr instance, global::System.IntPtr view);
            
            /// <summary>
            /// The screen ID arrives as a pointer. The managed wrapper fills it from a ProUUID
            /// object's native address, or with zero when that object is null.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSetSidebarPreviewScreenID")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SetSidebarPreviewScreenID(global::System.IntPtr instance, global::System.IntPtr screenID);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSetForegroundMediaAudioBehavior")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SetForegroundMediaAudioBehavior(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProContentDestination contentDestination, global::ProPresenterCore.ProCore.Interop.ProForegroundMediaAudioBehavior foregroundMediaAudioBehavior);
            
            /// <summary>
            /// The argument order here is callback then userData, the reverse of the other
            /// enumeration imports. The managed wrapper follows the same order.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnumerateAvailableCodecs")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableCodecs(global::System.IntPtr instance, global::System.IntPtr callback, global::System.IntPtr userData);
            
            /// <summary>
            /// errorCode is an int pointer, so the native function can store a detail code in
            /// caller memory in addition to the ProResult it returns.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStartScreenCapture")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StartScreenCapture(global::System.IntPtr instance, global::System.IntPtr serializedStream, int serializedSize, int* errorCode);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStopScreenCapture")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StopScreenCapture(global::System.IntPtr instance, global::System.IntPtr streamID);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStopLocalScreenCapture")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StopLocalScreenCapture(global::System.IntPtr instance, global::System.IntPtr streamID);
            
            /// <summary>
            /// C has no fixed boolean width, so the flag crosses as a 32-bit unsigned int. The
            /// wrappers map true to 1 and false to 0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiSetPreserveFiles")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiSetPreserveFiles(global::System.IntPtr instance, uint shouldPreserve);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiSetProcessLocation")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiSetProcessLocation(global::System.IntPtr instance, global::System.IntPtr location);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiSetAccessToken")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiSetAccessToken(global::System.IntPtr instance, global::System.IntPtr token);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiBeginPluginRemoval")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiBeginPluginRemoval(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiBeginUpdate")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiBeginUpdate(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiEndUpdate")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiEndUpdate(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiRefreshDestinationGroups")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiRefreshDestinationGroups(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiAbortRemoteStream")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiAbortRemoteStream(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiPrepareForShutdown")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiPrepareForShutdown(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiAbortFileUpload")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiAbortFileUpload(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiEnumerateEncoderProfiles")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiEnumerateEncoderProfiles(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proResiEnumerateDestinationGroups")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ResiEnumerateDestinationGroups(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// The settings document is passed as bytes plus a length. The same pointer-and-size
            /// pattern is used by the audio input, clear group and video input updates.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proUpdateAudioSettings")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult UpdateAudioSettings(global::System.IntPtr instance, global::System.IntPtr serializedSettingsDocument, int serializedSize);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proUpdateAudioInputs")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult UpdateAudioInputs(global::System.IntPtr instance, global::System.IntPtr serializedInputsDocument, int serializedSize);
            
            /// <summary>
            /// inputIndex is a plain int, and nothing on the managed side checks its range before
            /// the call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStartMonitoringAudioInput")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StartMonitoringAudioInput(global::System.IntPtr instance, int inputIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStopMonitoringAudioInput")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StopMonitoringAudioInput(global::System.IntPtr instance, int inputIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proUpdateClearGroups")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult UpdateClearGroups(global::System.IntPtr instance, global::System.IntPtr serializedClearGroupsDocument, int serializedSize);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStartMonitoringVideoInputAudio")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StartMonitoringVideoInputAudio(global::System.IntPtr instance, int inputIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proStopMonitoringVideoInputAudio")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult StopMonitoringVideoInputAudio(global::System.IntPtr instance, int inputIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proPreviewVideoInput")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult PreviewVideoInput(global::System.IntPtr instance, int inputIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proUpdateVideoInputs")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult UpdateVideoInputs(global::System.IntPtr instance, global::System.IntPtr serializedInputsDocument, int serializedSize);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proUpdateNDIFinderSettings")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult UpdateNDIFinderSettings(global::System.IntPtr instance, global::System.IntPtr settings);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proLinkAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult LinkAction(global::System.IntPtr instance, global::System.IntPtr protoDataIn, int bytesIn);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proLinkActionRegisterCallback")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult LinkActionRegisterCallback(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Returns a bare ulong instead of a ProResult. This value type is what the handle and
            /// trigger parameters of the Trigger imports take.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proAcquireTriggerHandle")]
            internal static extern ulong AcquireTriggerHandle(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerActivateWithHandle")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerActivateWithHandle(global::System.IntPtr instance, ulong handle);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerActivateWithId")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerActivateWithId(global::System.IntPtr instance, int clientId, double renderTime);
            
            /// <summary>
            /// Eight arguments: a handle, a client id, two pointer/size pairs (the action and the
            /// trigger options) and an opaque clientData pointer. Each size must correspond to its
            /// own buffer, and the pairs must not be swapped.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerPrerollAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerPrerollAction(global::System.IntPtr instance, ulong handle, int clientId, global::System.IntPtr actionBuffer, int actionSize, global::System.IntPtr triggerOptionsBuffer, int triggerOptionsSize, global::System.IntPtr clientData);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerPrerollCue")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerPrerollCue(global::System.IntPtr instance, ulong handle, int clientId, global::System.IntPtr cueBuffer, int cueSize, global::System.IntPtr triggerOptionsBuffer, int triggerOptionsSize, global::System.IntPtr clientData);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerTestPattern")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerTestPattern(global::System.IntPtr instance, ulong handle, global::System.IntPtr clientData);
            
            /// <summary>
            /// Both enums are passed by value as their underlying integers, so their numeric values
            /// must stay aligned with the native enums.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerClearLayerAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerClearLayerAction(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProContentDestination contentDestination, global::ProPresenterCore.ProCore.Interop.ProLayerIndex layerIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerClearSlotAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerClearSlotAction(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProContentDestination contentDestination, global::ProPresenterCore.ProCore.Interop.ProLayerIndex layerIndex, global::System.IntPtr slotID);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerClearAllAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerClearAllAction(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerBuildIndex")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerBuildIndex(global::System.IntPtr instance, ulong trigger, global::System.IntPtr slideID, int buildIndex);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerSlideElementUpdate")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerSlideElementUpdate(global::System.IntPtr instance, ulong trigger, global::System.IntPtr slideID, global::System.IntPtr elementID);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerSlideOnStageOnlyAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerSlideOnStageOnlyAction(global::System.IntPtr instance, uint stageOnly);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proTriggerLogo")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult TriggerLogo(global::System.IntPtr instance, ulong handle, global::System.IntPtr actionBuffer, int actionSize);
            
            /// <summary>
            /// port is a pointer to a 16-bit value, so the native function reads and may write the
            /// caller's variable directly.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetStartListener")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetStartListener(global::System.IntPtr instance, ushort* port);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetStopListener")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetStopListener(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetSetServiceConfig")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetSetServiceConfig(global::System.IntPtr instance, global::System.IntPtr config);
            
            /// <summary>
            /// Three separate callback pointers share one userData value. Any of them may be zero,
            /// since the wrapper maps a null delegate to IntPtr.Zero.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetSetWSCallbacks")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetSetWSCallbacks(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr connectedCallback, global::System.IntPtr disconnectedCallback, global::System.IntPtr messageCallback);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetWSCloseClient")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetWSCloseClient(global::System.IntPtr instance, ulong clientHandle);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetWSSendClient")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetWSSendClient(global::System.IntPtr instance, ulong clientHandle, global::System.IntPtr messageData);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetSendNetworkAPIMessage")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetSendNetworkAPIMessage(global::System.IntPtr instance, global::System.IntPtr messageData);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetSetNetworkMessageData")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetSetNetworkMessageData(global::System.IntPtr instance, global::System.IntPtr messageData, int packetSize);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proNetSetConfigurationData")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult NetSetConfigurationData(global::System.IntPtr instance, global::System.IntPtr configurationData, int configurationDataSize);
            
            /// <summary>
            /// Both file paths are raw pointers, so string encoding and termination are the
            /// caller's responsibility; no string marshalling happens here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proMigrateDocument")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult MigrateDocument(global::System.IntPtr instance, global::System.IntPtr oldFilePath, global::System.IntPtr newFilePath, global::ProPresenterCore.ProCore.Interop.ProMigrationType migrationType);
            
            /// <summary>
            /// Mixes a request buffer with its size, a 32-bit flag, userData and a callback
            /// pointer, in that exact order.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proGetMediaMetadata")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult GetMediaMetadata(global::System.IntPtr instance, global::System.IntPtr metadataRequestInfo, int metadataRequestInfoSize, uint isImport, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// cropInsets is the native address of a ProInsets object. thumbnailWidth and
            /// thumbnailHeight are plain ints passed unchanged.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proGetPreviewSnapshot")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult GetPreviewSnapshot(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProRenderViewType previewType, int thumbnailWidth, int thumbnailHeight, global::System.IntPtr cropInsets, global::System.IntPtr userData, global::System.IntPtr callback);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnumerateAvailableNDIModes")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableNDIModes(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnumerateAvailableTransitions")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableTransitions(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnumerateAvailableEffects")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableEffects(global::System.IntPtr instance, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Ten arguments. The transition data is a pointer plus packetSize, the two source
            /// images are native object addresses, width, height and frameCount are ints, and
            /// userData and the callback come last.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proGenerateTransitionImages")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult GenerateTransitionImages(global::System.IntPtr instance, global::System.IntPtr transitionData, int packetSize, global::System.IntPtr srcImageA, global::System.IntPtr srcImageB, int width, int height, int frameCount, global::System.IntPtr userData, global::System.IntPtr callback);
            
            /// <summary>
            /// Image and text are each a pointer with a width and a height, but no byte count. The
            /// buffer extents are implied by the dimensions according to native rules.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnableWatermark")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnableWatermark(global::System.IntPtr instance, global::System.IntPtr imageData, int imageWidth, int imageHeight, global::System.IntPtr textData, int textWidth, int textHeight);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proDisableWatermark")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult DisableWatermark(global::System.IntPtr instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSetOnScreenStatsVisible")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SetOnScreenStatsVisible(global::System.IntPtr instance, uint isVisible);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSetBlackmagicRenderGroupEnable")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SetBlackmagicRenderGroupEnable(global::System.IntPtr instance, uint isEnabled);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proInspectAction")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult InspectAction(global::System.IntPtr instance, global::System.IntPtr actionBuffer, int actionBufferSize);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proControlTransport")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult ControlTransport(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProLayerIndex layerIndex, global::System.IntPtr actionBuffer, int actionBufferSize);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proCancelAutoAdvance")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult CancelAutoAdvance(global::System.IntPtr instance, global::ProPresenterCore.ProCore.Interop.ProLayerIndex layer);
            
            /// <summary>
            /// frameRate crosses as a 32-bit float and deviceID as a raw pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proCreateTimecodeCapture")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult CreateTimecodeCapture(global::System.IntPtr instance, global::System.IntPtr deviceID, int numChannels, int sampleChannel, float frameRate);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proDestroyTimecodeCapture")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult DestroyTimecodeCapture(global::System.IntPtr instance);
            
            /// <summary>
            /// Both outputs are pointers into caller memory: a double for the time and an int for
            /// the state.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proGetTimecodeTime")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult GetTimecodeTime(global::System.IntPtr instance, double* time, int* state);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proEnableTimecodeMonitor")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult EnableTimecodeMonitor(global::System.IntPtr instance, uint enable);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("ProCore.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="proSetTimecodeMonitorLevel")]
            internal static extern global::ProPresenterCore.ProCore.Interop.ProResult SetTimecodeMonitorLevel(global::System.IntPtr instance, float level);
        }
        
        /// <summary>
        /// Address of the native object that every wrapper passes on, after adding
        /// __PointerAdjustment. IntPtr.Zero means there is no object: either the constructor
        /// received null or Dispose has run. Dispose checks for that value to stay idempotent.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Byte offset added to __Instance on every native call. It defaults to zero, in which case
        /// each call passes __Instance itself. A derived type can set it so calls target a
        /// sub-object at that offset.
        /// </summary>
        protected int __PointerAdjustment;
        /// <summary>
        /// Shared map from native address to managed wrapper, safe for concurrent access. Within
        /// this class an entry is added by the private constructor that copies an __Internal, and
        /// it is removed by Dispose. Being static, it keeps registered wrappers reachable until
        /// they are disposed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProCoreInstanceBase> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProCoreInstanceBase>();
        
        protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only when this object allocated the memory at __Instance itself. It decides whether
        /// Dispose calls Marshal.FreeHGlobal, so setting it for memory owned elsewhere would free
        /// memory this object never allocated.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Wraps an address that already exists without copying it. The resulting object does not
        /// own the memory and is not added to NativeToManagedMap. A zero address yields an object
        /// whose __Instance stays IntPtr.Zero.
        /// </summary>
        internal static ProCoreInstanceBase __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProCoreInstanceBase((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the struct into fresh unmanaged memory through the private constructor. The
        /// result owns that copy and registers it in NativeToManagedMap, so later changes to the
        /// caller's struct value do not reach it.
        /// </summary>
        internal static ProCoreInstanceBase __CreateInstance(ProCoreInstanceBase.__Internal native, bool skipVTables = false)
        {
            return new ProCoreInstanceBase(native, skipVTables);
        }
        
        /// <summary>
        /// Produces an owned unmanaged copy of a struct value. The returned pointer must eventually
        /// be released with Marshal.FreeHGlobal, which Dispose does because the calling constructor
        /// marks the object as the owner.
        /// </summary>
        private static void* __CopyValue(ProCoreInstanceBase.__Internal native)
        {
            // The allocation is sizeof(__Internal), which the explicit layout fixes at 296 bytes.
            // AllocHGlobal throws OutOfMemoryException if it fails, so no null pointer reaches the
            // copy below.
            var ret = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProCoreInstanceBase.__Internal));
            *(global::ProPresenterCore.ProCore.Interop.ProCoreInstanceBase.__Internal*) ret = native;
            // The struct is written in one blittable assignment of all 296 bytes, which the
            // explicit layout allows. The pointer returned is the start of the copy.
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Chains to the protected constructor with the copied block, so __Instance is set before
        /// the two statements below run.
        /// </summary>
        private ProCoreInstanceBase(ProCoreInstanceBase.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the block as owned so that Dispose frees it. This is set only on this path and
            // not on the wrap-an-address path.
            __ownsNativeInstance = true;
            // Registers under the unadjusted address, which is the same key Dispose later removes.
            // An existing entry for the same address is overwritten rather than duplicated.
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Only records the address; it neither copies nor takes ownership. Derived types can call
        /// it and then set __ownsNativeInstance themselves.
        /// </summary>
        protected ProCoreInstanceBase(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at its default of IntPtr.Zero. The object then
            // counts as already disposed, and Dispose returns at once.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }
        
        /// <summary>
        /// Runs only if Dispose was never called, because Dispose() suppresses finalization. It
        /// frees owned memory that would otherwise be lost.
        /// </summary>
        ~ProCoreInstanceBase()
        {
            Dispose(disposing: false);
        }
        
        /// <summary>
        /// Deterministic cleanup entry point. Calling it more than once is harmless because
        /// Dispose(bool) does nothing once __Instance is zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            // Dispose(true) has already released everything the finalizer would, so finalization
            // is suppressed to avoid a second pass and to let the object be collected sooner.
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The same steps run whether it is called from Dispose() or the finalizer; the disposing
        /// flag is not consulted. Derived types override this virtual method to add their own
        /// cleanup. It releases only the managed-side registration and owned memory; the native
        /// ProCore object is torn down only by DestroyInstance.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            // Guards against repeated calls and against objects built from a null pointer. Without
            // it, a second call would try to free IntPtr.Zero or an already freed block.
            if (__Instance == IntPtr.Zero)
                return;
            ProCoreInstanceBase __dummy;
            // Removal happens before the memory is freed, so no other thread can look up a wrapper
            // whose memory is gone. TryRemove simply returns false for objects that were never
            // registered, such as those wrapping an existing address.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Frees only memory from __CopyValue. A wrapper built around an address it does not
            // own leaves that memory alone.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing marks the object as disposed for the guard above. A later DestroyInstance or
            // wrapper call would pass only __PointerAdjustment as the address, so any native
            // teardown must happen before Dispose.
            __Instance = IntPtr.Zero;
        }
        
        /// <summary>
        /// Asks the native library to tear down the object at the adjusted address. It does not
        /// clear __Instance, remove the map entry or free owned memory, so Dispose is still needed
        /// afterwards, and this call must come first while __Instance is still valid.
        /// </summary>
        protected void DestroyInstance()
        {
            // proDestroyInstance returns void, so this method cannot report failure and returns
            // nothing either.
            ProCoreInstanceBase.__Internal.DestroyInstance((__Instance + __PointerAdjustment));
        }
        
        /// <summary>
        /// Enumerates devices of one type through a managed callback. A null callback becomes a
        /// zero function pointer. Otherwise the callback delegate must stay referenced until the
        /// native side will no longer call it, because GetFunctionPointerForDelegate does not keep
        /// the delegate alive.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult EnumerateDevices(global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType, global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateDevicesCallback callback)
        {
            // A function pointer made from a delegate is valid only while that delegate is
            // reachable. A lambda created inline and not stored elsewhere can be collected once
            // nothing references it.
            var __arg3 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            // userData passes through untouched. deviceType and the pointer go in the native
            // parameter order: instance, deviceType, userData, callback.
            var __ret = ProCoreInstanceBase.__Internal.EnumerateDevices((__Instance + __PointerAdjustment), deviceType, userData, __arg3);
            return __ret;
        }
        
        /// <summary>
        /// Registers a callback that can fire long after this method returns, so the caller must
        /// keep the callback delegate in a field or similar for as long as the registration lasts.
        /// Otherwise the native side may call into a collected delegate.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult AddDeviceChangedCallback(global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType, global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProDeviceChangedCallback callback)
        {
            var __arg3 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.AddDeviceChangedCallback((__Instance + __PointerAdjustment), deviceType, userData, __arg3);
            return __ret;
        }
        
        /// <summary>
        /// Converts the given delegate to a function pointer again and passes it with deviceType
        /// and userData. Which registration gets removed is decided by native matching of those
        /// values.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult RemoveDeviceChangedCallback(global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType, global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProDeviceChangedCallback callback)
        {
            var __arg3 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.RemoveDeviceChangedCallback((__Instance + __PointerAdjustment), deviceType, userData, __arg3);
            return __ret;
        }
        
        /// <summary>
        /// Same conversion as EnumerateDevices, with no device type argument. A null callback
        /// passes zero.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult EnumerateClockSources(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateClockSourcesCallback callback)
        {
            var __arg2 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.EnumerateClockSources((__Instance + __PointerAdjustment), userData, __arg2);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the buffer pointer and byte count unchanged. The wrapper neither copies nor
        /// validates the buffer, so it must stay valid and at least clockSourceDataSize bytes long
        /// for the duration of the call.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult SetClockSource(global::System.IntPtr clockSourceData, int clockSourceDataSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.SetClockSource((__Instance + __PointerAdjustment), clockSourceData, clockSourceDataSize);
            return __ret;
        }
        
        /// <summary>
        /// The callback can be invoked after return, so the delegate must be kept alive until
        /// RemoveClockSourceChangedCallback has been called with the same userData.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult AddClockSourceChangedCallback(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProClockSourceChangedCallback callback)
        {
            var __arg2 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.AddClockSourceChangedCallback((__Instance + __PointerAdjustment), userData, __arg2);
            return __ret;
        }
        
        /// <summary>
        /// Only userData reaches the native side. Removing a registration therefore relies on
        /// passing the userData value used when adding it.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult RemoveClockSourceChangedCallback(global::System.IntPtr userData)
        {
            var __ret = ProCoreInstanceBase.__Internal.RemoveClockSourceChangedCallback((__Instance + __PointerAdjustment), userData);
            return __ret;
        }
        
        /// <summary>
        /// handle is forwarded as is; this is typically a value from AcquireTriggerHandle, since
        /// that method returns the same type. The workspace bytes are not copied, so
        /// serializedWorkspace must cover serializedWorkspaceSize bytes during the call.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerWorkspace(ulong handle, global::System.IntPtr serializedWorkspace, int serializedWorkspaceSize, global::System.IntPtr clientData)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerWorkspace((__Instance + __PointerAdjustment), handle, serializedWorkspace, serializedWorkspaceSize, clientData);
            return __ret;
        }
        
        /// <summary>
        /// screenTypes is passed as the enum's raw integer. If ProScreenType is a flags enum,
        /// combined values pass through intact because no conversion takes place.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ShowOutputs(global::ProPresenterCore.ProCore.Interop.ProScreenType screenTypes)
        {
            var __ret = ProCoreInstanceBase.__Internal.ShowOutputs((__Instance + __PointerAdjustment), screenTypes);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult HideOutputs(global::ProPresenterCore.ProCore.Interop.ProScreenType screenTypes)
        {
            var __ret = ProCoreInstanceBase.__Internal.HideOutputs((__Instance + __PointerAdjustment), screenTypes);
            return __ret;
        }
        
        /// <summary>
        /// renderID is a raw pointer here, not a ProUUID wrapper, so the caller supplies the native
        /// address directly.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ShowIdentificationOverlay(global::System.IntPtr renderID)
        {
            var __ret = ProCoreInstanceBase.__Internal.ShowIdentificationOverlay((__Instance + __PointerAdjustment), renderID);
            return __ret;
        }
        
        /// <summary>
        /// Takes no arguments besides the instance. The result is the native status unchanged.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult HideIdentificationOverlays()
        {
            var __ret = ProCoreInstanceBase.__Internal.HideIdentificationOverlays((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult IdentifyOutputs()
        {
            var __ret = ProCoreInstanceBase.__Internal.IdentifyOutputs((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult IdentifyScreens()
        {
            var __ret = ProCoreInstanceBase.__Internal.IdentifyScreens((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult IdentifyLook()
        {
            var __ret = ProCoreInstanceBase.__Internal.IdentifyLook((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult DisableIdentification()
        {
            var __ret = ProCoreInstanceBase.__Internal.DisableIdentification((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult SendStageMessage(global::System.IntPtr stageMessage)
        {
            var __ret = ProCoreInstanceBase.__Internal.SendStageMessage((__Instance + __PointerAdjustment), stageMessage);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult HideStageMessage()
        {
            var __ret = ProCoreInstanceBase.__Internal.HideStageMessage((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// Returns the native view pointer as it comes back, with no status code. Callers must
        /// judge success from the pointer itself and later hand it to DestroyRenderView on this
        /// same instance.
        /// </summary>
        public global::System.IntPtr CreateRenderView(global::ProPresenterCore.ProCore.Interop.ProRenderViewType type, global::System.IntPtr parentView)
        {
            var __ret = ProCoreInstanceBase.__Internal.CreateRenderView((__Instance + __PointerAdjustment), type, parentView);
            return __ret;
        }
        
        /// <summary>
        /// Passes the view pointer back to the native side. Using the pointer after this call, or
        /// destroying it twice, is governed by native rules; the wrapper keeps no record of views.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult DestroyRenderView(global::System.IntPtr view)
        {
            var __ret = ProCoreInstanceBase.__Internal.DestroyRenderView((__Instance + __PointerAdjustment), view);
            return __ret;
        }
        
        /// <summary>
        /// Takes a ProUUID wrapper but sends only its native address. The ProUUID must not be
        /// disposed before this call completes.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult SetSidebarPreviewScreenID(global::ProPresenterCore.ProCore.Interop.ProUUID screenID)
        {
            // A null ProUUID becomes IntPtr.Zero, so the native function receives a null pointer
            // rather than a managed exception being thrown here.
            var __arg0 = screenID is null ? global::System.IntPtr.Zero : screenID.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.SetSidebarPreviewScreenID((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult SetForegroundMediaAudioBehavior(global::ProPresenterCore.ProCore.Interop.ProContentDestination contentDestination, global::ProPresenterCore.ProCore.Interop.ProForegroundMediaAudioBehavior foregroundMediaAudioBehavior)
        {
            var __ret = ProCoreInstanceBase.__Internal.SetForegroundMediaAudioBehavior((__Instance + __PointerAdjustment), contentDestination, foregroundMediaAudioBehavior);
            return __ret;
        }
        
        /// <summary>
        /// The parameter order is callback then userData, unlike the sibling enumeration wrappers,
        /// and it is kept that way to line up with the native signature. Swapping the arguments at
        /// a call site would not compile because the types differ.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableCodecs(global::ProPresenterCore.ProCore.Interop.ProScreenCaptureCodecCallback callback, global::System.IntPtr userData)
        {
            var __arg0 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.EnumerateAvailableCodecs((__Instance + __PointerAdjustment), __arg0, userData);
            return __ret;
        }
        
        /// <summary>
        /// errorCode is a ref parameter so the native function can write a detail code straight
        /// into the caller's variable. After return the caller reads both the ProResult and
        /// errorCode.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult StartScreenCapture(global::System.IntPtr serializedStream, int serializedSize, ref int errorCode)
        {
            // Pinning the caller's int keeps its address fixed while native code may write to it.
            // The pointer is valid only inside this block, so the native side must not keep it
            // after returning.
            fixed (int* __errorCode2 = &errorCode)
            {
                var __arg2 = __errorCode2;
                var __ret = ProCoreInstanceBase.__Internal.StartScreenCapture((__Instance + __PointerAdjustment), serializedStream, serializedSize, __arg2);
                return __ret;
            }
        }
        
        /// <summary>
        /// A null streamID becomes a zero pointer. Otherwise the ProUUID's native address is
        /// passed, and the object must stay undisposed during the call.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult StopScreenCapture(global::ProPresenterCore.ProCore.Interop.ProUUID streamID)
        {
            var __arg0 = streamID is null ? global::System.IntPtr.Zero : streamID.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.StopScreenCapture((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Same unwrapping as StopScreenCapture but calls the local variant. The two stop calls are
        /// separate native entry points, so stopping one kind does not imply stopping the other in
        /// managed code.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult StopLocalScreenCapture(global::ProPresenterCore.ProCore.Interop.ProUUID streamID)
        {
            var __arg0 = streamID is null ? global::System.IntPtr.Zero : streamID.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.StopLocalScreenCapture((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Converts a managed bool to the native 32-bit flag: true becomes 1, false becomes 0.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiSetPreserveFiles(bool shouldPreserve)
        {
            // The explicit 1/0 mapping matters because the native parameter is a uint, not a
            // marshalled bool. Any other encoding would need to match what the native side tests.
            var __arg0 = shouldPreserve ? (uint) 1 : (uint) 0;
            var __ret = ProCoreInstanceBase.__Internal.ResiSetPreserveFiles((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// location is a raw pointer, typically to a string, that the caller has already
        /// marshalled. The wrapper does no string conversion or freeing.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiSetProcessLocation(global::System.IntPtr location)
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiSetProcessLocation((__Instance + __PointerAdjustment), location);
            return __ret;
        }
        
        /// <summary>
        /// The token pointer passes through untouched. Its encoding and lifetime are the caller's
        /// concern, and the wrapper does not copy or clear it.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiSetAccessToken(global::System.IntPtr token)
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiSetAccessToken((__Instance + __PointerAdjustment), token);
            return __ret;
        }
        
        /// <summary>
        /// This and the following Resi methods take only the instance and return the native status
        /// unchanged.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiBeginPluginRemoval()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiBeginPluginRemoval((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// ResiBeginUpdate and ResiEndUpdate are separate calls. The wrapper does not track or
        /// enforce pairing, so any required order between them is checked, if at all, by the native
        /// side.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiBeginUpdate()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiBeginUpdate((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiEndUpdate()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiEndUpdate((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiRefreshDestinationGroups()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiRefreshDestinationGroups((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiAbortRemoteStream()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiAbortRemoteStream((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiPrepareForShutdown()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiPrepareForShutdown((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiAbortFileUpload()
        {
            var __ret = ProCoreInstanceBase.__Internal.ResiAbortFileUpload((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// Converts the callback to a function pointer, or to zero when null, and forwards userData
        /// first, matching the native order. The delegate must stay reachable for as long as native
        /// code may call it.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiEnumerateEncoderProfiles(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateResiEncoderProfiles callback)
        {
            var __arg1 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.ResiEnumerateEncoderProfiles((__Instance + __PointerAdjustment), userData, __arg1);
            return __ret;
        }
        
        /// <summary>
        /// Same conversion and lifetime rule as ResiEnumerateEncoderProfiles, for the destination
        /// group list.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ResiEnumerateDestinationGroups(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateResiDestinationGroups callback)
        {
            var __arg1 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.ResiEnumerateDestinationGroups((__Instance + __PointerAdjustment), userData, __arg1);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the settings document pointer and its byte size. The wrapper does not check
        /// that serializedSize matches the buffer, so a wrong size leads the native side to read
        /// the wrong span.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult UpdateAudioSettings(global::System.IntPtr serializedSettingsDocument, int serializedSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.UpdateAudioSettings((__Instance + __PointerAdjustment), serializedSettingsDocument, serializedSize);
            return __ret;
        }
        
        /// <summary>
        /// Same pointer-and-size contract as UpdateAudioSettings, for the audio input document.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult UpdateAudioInputs(global::System.IntPtr serializedInputsDocument, int serializedSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.UpdateAudioInputs((__Instance + __PointerAdjustment), serializedInputsDocument, serializedSize);
            return __ret;
        }
        
        /// <summary>
        /// inputIndex is not range-checked here. An index of -1 or one past the last input reaches
        /// the native side unchanged, and the outcome shows only in the returned ProResult.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult StartMonitoringAudioInput(int inputIndex)
        {
            var __ret = ProCoreInstanceBase.__Internal.StartMonitoringAudioInput((__Instance + __PointerAdjustment), inputIndex);
            return __ret;
        }
        
        /// <summary>
        /// Takes the same index as StartMonitoringAudioInput. No managed state records which inputs
        /// are being monitored.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult StopMonitoringAudioInput(int inputIndex)
        {
            var __ret = ProCoreInstanceBase.__Internal.StopMonitoringAudioInput((__Instance + __PointerAdjustment), inputIndex);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the clear groups document as bytes plus size, without copying, so the buffer
        /// must stay valid for the call.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult UpdateClearGroups(global::System.IntPtr serializedClearGroupsDocument, int serializedSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.UpdateClearGroups((__Instance + __PointerAdjustment), serializedClearGroupsDocument, serializedSize);
            return __ret;
        }
        
        /// <summary>
        /// Same unchecked int index as the audio input monitoring calls, for audio carried on a
        /// video input.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult StartMonitoringVideoInputAudio(int inputIndex)
        {
            var __ret = ProCoreInstanceBase.__Internal.StartMonitoringVideoInputAudio((__Instance + __PointerAdjustment), inputIndex);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult StopMonitoringVideoInputAudio(int inputIndex)
        {
            var __ret = ProCoreInstanceBase.__Internal.StopMonitoringVideoInputAudio((__Instance + __PointerAdjustment), inputIndex);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the index unchanged. Selecting an input for preview is handled entirely by
        /// native code.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult PreviewVideoInput(int inputIndex)
        {
            var __ret = ProCoreInstanceBase.__Internal.PreviewVideoInput((__Instance + __PointerAdjustment), inputIndex);
            return __ret;
        }
        
        /// <summary>
        /// Same pointer-and-size contract as the other document updates, for video inputs.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult UpdateVideoInputs(global::System.IntPtr serializedInputsDocument, int serializedSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.UpdateVideoInputs((__Instance + __PointerAdjustment), serializedInputsDocument, serializedSize);
            return __ret;
        }
        
        /// <summary>
        /// Passes the native address of the settings object, or zero when it is null. The settings
        /// object must remain undisposed until the call returns.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult UpdateNDIFinderSettings(global::ProPresenterCore.ProCore.Interop.ProNDIFinderSettings settings)
        {
            var __arg0 = settings is null ? global::System.IntPtr.Zero : settings.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.UpdateNDIFinderSettings((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// protoDataIn and bytesIn form one buffer. For example, a 64-byte serialized message
        /// passes its pointer and 64.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult LinkAction(global::System.IntPtr protoDataIn, int bytesIn)
        {
            var __ret = ProCoreInstanceBase.__Internal.LinkAction((__Instance + __PointerAdjustment), protoDataIn, bytesIn);
            return __ret;
        }
        
        /// <summary>
        /// Registers a callback that outlives this call, so the caller must hold a reference to the
        /// delegate for as long as native code may call it.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult LinkActionRegisterCallback(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProLinkCallback callback)
        {
            var __arg1 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.LinkActionRegisterCallback((__Instance + __PointerAdjustment), userData, __arg1);
            return __ret;
        }
        
        /// <summary>
        /// Returns the native handle value as a ulong, with no ProResult, so there is no separate
        /// failure status here.
        /// </summary>
        public ulong AcquireTriggerHandle()
        {
            var __ret = ProCoreInstanceBase.__Internal.AcquireTriggerHandle((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// Activates using a ulong handle, the type AcquireTriggerHandle produces. The wrapper
        /// forwards it without checking that it came from this instance.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerActivateWithHandle(ulong handle)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerActivateWithHandle((__Instance + __PointerAdjustment), handle);
            return __ret;
        }
        
        /// <summary>
        /// clientId and renderTime go through as an int and a double with no conversion or range
        /// check.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerActivateWithId(int clientId, double renderTime)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerActivateWithId((__Instance + __PointerAdjustment), clientId, renderTime);
            return __ret;
        }
        
        /// <summary>
        /// Seven arguments pass straight through after the instance. The action and trigger options
        /// are two separate pointer/size pairs, and each size must describe its own buffer, for
        /// example 120 bytes of action and 16 bytes of options.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerPrerollAction(ulong handle, int clientId, global::System.IntPtr actionBuffer, int actionSize, global::System.IntPtr triggerOptionsBuffer, int triggerOptionsSize, global::System.IntPtr clientData)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerPrerollAction((__Instance + __PointerAdjustment), handle, clientId, actionBuffer, actionSize, triggerOptionsBuffer, triggerOptionsSize, clientData);
            return __ret;
        }
        
        /// <summary>
        /// Same shape as TriggerPrerollAction, with a cue buffer in place of the action buffer.
        /// Both buffers must stay valid until the call returns, since nothing is copied.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerPrerollCue(ulong handle, int clientId, global::System.IntPtr cueBuffer, int cueSize, global::System.IntPtr triggerOptionsBuffer, int triggerOptionsSize, global::System.IntPtr clientData)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerPrerollCue((__Instance + __PointerAdjustment), handle, clientId, cueBuffer, cueSize, triggerOptionsBuffer, triggerOptionsSize, clientData);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the handle and an opaque clientData pointer. clientData is not read or freed on
        /// the managed side.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerTestPattern(ulong handle, global::System.IntPtr clientData)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerTestPattern((__Instance + __PointerAdjustment), handle, clientData);
            return __ret;
        }
        
        /// <summary>
        /// Both enums cross as their underlying integers. Clearing a layer involves no managed-side
        /// state.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerClearLayerAction(global::ProPresenterCore.ProCore.Interop.ProContentDestination contentDestination, global::ProPresenterCore.ProCore.Interop.ProLayerIndex layerIndex)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerClearLayerAction((__Instance + __PointerAdjustment), contentDestination, layerIndex);
            return __ret;
        }
        
        /// <summary>
        /// Like TriggerClearLayerAction, with an extra slot ID unwrapped from a ProUUID. A null
        /// slot ID passes zero.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerClearSlotAction(global::ProPresenterCore.ProCore.Interop.ProContentDestination contentDestination, global::ProPresenterCore.ProCore.Interop.ProLayerIndex layerIndex, global::ProPresenterCore.ProCore.Interop.ProUUID slotID)
        {
            var __arg3 = slotID is null ? global::System.IntPtr.Zero : slotID.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.TriggerClearSlotAction((__Instance + __PointerAdjustment), contentDestination, layerIndex, __arg3);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerClearAllAction()
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerClearAllAction((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// A null slideID passes zero. buildIndex is an unchecked int, so a negative value reaches
        /// the native side as is.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerBuildIndex(ulong trigger, global::ProPresenterCore.ProCore.Interop.ProUUID slideID, int buildIndex)
        {
            var __arg1 = slideID is null ? global::System.IntPtr.Zero : slideID.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.TriggerBuildIndex((__Instance + __PointerAdjustment), trigger, __arg1, buildIndex);
            return __ret;
        }
        
        /// <summary>
        /// Each ProUUID is unwrapped on its own: either may be null and becomes zero independently
        /// of the other. Both objects must stay undisposed during the call.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerSlideElementUpdate(ulong trigger, global::ProPresenterCore.ProCore.Interop.ProUUID slideID, global::ProPresenterCore.ProCore.Interop.ProUUID elementID)
        {
            var __arg1 = slideID is null ? global::System.IntPtr.Zero : slideID.__Instance;
            var __arg2 = elementID is null ? global::System.IntPtr.Zero : elementID.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.TriggerSlideElementUpdate((__Instance + __PointerAdjustment), trigger, __arg1, __arg2);
            return __ret;
        }
        
        /// <summary>
        /// stageOnly is mapped to the 32-bit flag as 1 for true and 0 for false.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerSlideOnStageOnlyAction(bool stageOnly)
        {
            var __arg0 = stageOnly ? (uint) 1 : (uint) 0;
            var __ret = ProCoreInstanceBase.__Internal.TriggerSlideOnStageOnlyAction((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the handle and the action buffer with its size. The buffer is not copied.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult TriggerLogo(ulong handle, global::System.IntPtr actionBuffer, int actionSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.TriggerLogo((__Instance + __PointerAdjustment), handle, actionBuffer, actionSize);
            return __ret;
        }
        
        /// <summary>
        /// port is passed by reference, so the native function receives the address of the caller's
        /// variable. It reads whatever value the caller put there, and anything it stores there is
        /// visible to the caller after return.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetStartListener(ref ushort port)
        {
            // The ushort is pinned only for the duration of the call. Native code must not keep
            // the pointer, because the variable may move or go out of scope once the block ends.
            fixed (ushort* __port0 = &port)
            {
                var __arg0 = __port0;
                var __ret = ProCoreInstanceBase.__Internal.NetStartListener((__Instance + __PointerAdjustment), __arg0);
                return __ret;
            }
        }
        
        /// <summary>
        /// Takes only the instance. The wrapper keeps no record of whether a listener was started.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetStopListener()
        {
            var __ret = ProCoreInstanceBase.__Internal.NetStopListener((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// Passes the configuration object's native address, or zero for null. The object must
        /// outlive the call.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetSetServiceConfig(global::ProPresenterCore.ProCore.Interop.ProNetServiceConfig config)
        {
            var __arg0 = config is null ? global::System.IntPtr.Zero : config.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.NetSetServiceConfig((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Each of the three delegates is converted on its own, so any of them may be null and
        /// becomes a zero pointer. All non-null delegates must stay referenced as long as the
        /// native side can invoke them, because the function pointers do not keep them alive.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetSetWSCallbacks(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProWSConnectedCallback connectedCallback, global::ProPresenterCore.ProCore.Interop.ProWSDisconnectedCallback disconnectedCallback, global::ProPresenterCore.ProCore.Interop.ProWSMessageCallback messageCallback)
        {
            // The three conversions are independent. Passing null for only the message callback,
            // for example, still registers the connect and disconnect pointers.
            var __arg1 = connectedCallback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(connectedCallback);
            var __arg2 = disconnectedCallback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(disconnectedCallback);
            var __arg3 = messageCallback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(messageCallback);
            var __ret = ProCoreInstanceBase.__Internal.NetSetWSCallbacks((__Instance + __PointerAdjustment), userData, __arg1, __arg2, __arg3);
            return __ret;
        }
        
        /// <summary>
        /// clientHandle is a ulong identifying a connected client. The wrapper forwards it without
        /// checking it against any managed list.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetWSCloseClient(ulong clientHandle)
        {
            var __ret = ProCoreInstanceBase.__Internal.NetWSCloseClient((__Instance + __PointerAdjustment), clientHandle);
            return __ret;
        }
        
        /// <summary>
        /// Unwraps the message data object to its native address, or zero when it is null. The
        /// object must stay undisposed until the call returns.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetWSSendClient(ulong clientHandle, global::ProPresenterCore.ProCore.Interop.ProWSMessageData messageData)
        {
            var __arg1 = messageData is null ? global::System.IntPtr.Zero : messageData.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.NetWSSendClient((__Instance + __PointerAdjustment), clientHandle, __arg1);
            return __ret;
        }
        
        /// <summary>
        /// Same unwrapping as NetWSSendClient, but without a client handle.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetSendNetworkAPIMessage(global::ProPresenterCore.ProCore.Interop.ProWSMessageData messageData)
        {
            var __arg0 = messageData is null ? global::System.IntPtr.Zero : messageData.__Instance;
            var __ret = ProCoreInstanceBase.__Internal.NetSendNetworkAPIMessage((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// messageData and packetSize form one buffer. The size is in bytes and is not checked
        /// against the buffer.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetSetNetworkMessageData(global::System.IntPtr messageData, int packetSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.NetSetNetworkMessageData((__Instance + __PointerAdjustment), messageData, packetSize);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the configuration buffer and its byte size unchanged, without copying.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult NetSetConfigurationData(global::System.IntPtr configurationData, int configurationDataSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.NetSetConfigurationData((__Instance + __PointerAdjustment), configurationData, configurationDataSize);
            return __ret;
        }
        
        /// <summary>
        /// Both paths are raw pointers that the caller has already marshalled. The wrapper does not
        /// convert or free them, and migrationType crosses as its enum integer.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult MigrateDocument(global::System.IntPtr oldFilePath, global::System.IntPtr newFilePath, global::ProPresenterCore.ProCore.Interop.ProMigrationType migrationType)
        {
            var __ret = ProCoreInstanceBase.__Internal.MigrateDocument((__Instance + __PointerAdjustment), oldFilePath, newFilePath, migrationType);
            return __ret;
        }
        
        /// <summary>
        /// isImport becomes 1 or 0. The request buffer and its size pass through, and the callback
        /// is converted to a function pointer that must stay alive until native code is done with
        /// it.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult GetMediaMetadata(global::System.IntPtr metadataRequestInfo, int metadataRequestInfoSize, bool isImport, global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProMediaMetadataRequestCallback callback)
        {
            // The bool is encoded before the call because the native parameter is a 32-bit uint.
            var __arg2 = isImport ? (uint) 1 : (uint) 0;
            var __arg4 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.GetMediaMetadata((__Instance + __PointerAdjustment), metadataRequestInfo, metadataRequestInfoSize, __arg2, userData, __arg4);
            return __ret;
        }
        
        /// <summary>
        /// cropInsets is unwrapped to its native address, or zero when null. The callback delegate
        /// must stay reachable until the native side has delivered the snapshot, which can happen
        /// after this method returns.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult GetPreviewSnapshot(global::ProPresenterCore.ProCore.Interop.ProRenderViewType previewType, int thumbnailWidth, int thumbnailHeight, global::ProPresenterCore.ProCore.Interop.ProInsets cropInsets, global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProMediaSnapshotRequestCallback callback)
        {
            var __arg3 = cropInsets is null ? global::System.IntPtr.Zero : cropInsets.__Instance;
            var __arg5 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.GetPreviewSnapshot((__Instance + __PointerAdjustment), previewType, thumbnailWidth, thumbnailHeight, __arg3, userData, __arg5);
            return __ret;
        }
        
        /// <summary>
        /// Same userData-then-callback conversion as the other enumerators. A null callback becomes
        /// zero.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableNDIModes(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateNDIModesCallback callback)
        {
            var __arg1 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.EnumerateAvailableNDIModes((__Instance + __PointerAdjustment), userData, __arg1);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableTransitions(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateTransitionsCallback callback)
        {
            var __arg1 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.EnumerateAvailableTransitions((__Instance + __PointerAdjustment), userData, __arg1);
            return __ret;
        }
        
        public global::ProPresenterCore.ProCore.Interop.ProResult EnumerateAvailableEffects(global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProEnumerateEffectsCallback callback)
        {
            var __arg1 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.EnumerateAvailableEffects((__Instance + __PointerAdjustment), userData, __arg1);
            return __ret;
        }
        
        /// <summary>
        /// The two source images are unwrapped independently, and either may be null and become
        /// zero. transitionData is forwarded with packetSize, and width, height and frameCount go
        /// through unchanged as ints. The callback delegate must remain referenced while frames may
        /// still be delivered.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult GenerateTransitionImages(global::System.IntPtr transitionData, int packetSize, global::ProPresenterCore.ProCore.Interop.ProClientImageTransfer srcImageA, global::ProPresenterCore.ProCore.Interop.ProClientImageTransfer srcImageB, int width, int height, int frameCount, global::System.IntPtr userData, global::ProPresenterCore.ProCore.Interop.ProTransitionImagesCallback callback)
        {
            var __arg4 = srcImageA is null ? global::System.IntPtr.Zero : srcImageA.__Instance;
            var __arg5 = srcImageB is null ? global::System.IntPtr.Zero : srcImageB.__Instance;
            var __arg9 = callback == null ? global::System.IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(callback);
            var __ret = ProCoreInstanceBase.__Internal.GenerateTransitionImages((__Instance + __PointerAdjustment), transitionData, packetSize, __arg4, __arg5, width, height, frameCount, userData, __arg9);
            return __ret;
        }
        
        /// <summary>
        /// Passes image and text buffers with their pixel dimensions only. No byte counts are
        /// given, so each buffer must be large enough for its stated width and height in the layout
        /// native code expects.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult EnableWatermark(global::System.IntPtr imageData, int imageWidth, int imageHeight, global::System.IntPtr textData, int textWidth, int textHeight)
        {
            var __ret = ProCoreInstanceBase.__Internal.EnableWatermark((__Instance + __PointerAdjustment), imageData, imageWidth, imageHeight, textData, textWidth, textHeight);
            return __ret;
        }
        
        /// <summary>
        /// Takes only the instance. It does not free the buffers passed to EnableWatermark, which
        /// remain the caller's to manage.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult DisableWatermark()
        {
            var __ret = ProCoreInstanceBase.__Internal.DisableWatermark((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// The visibility flag crosses as 1 or 0.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult SetOnScreenStatsVisible(bool isVisible)
        {
            var __arg0 = isVisible ? (uint) 1 : (uint) 0;
            var __ret = ProCoreInstanceBase.__Internal.SetOnScreenStatsVisible((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Encodes isEnabled as 1 or 0 for the native uint parameter.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult SetBlackmagicRenderGroupEnable(bool isEnabled)
        {
            var __arg0 = isEnabled ? (uint) 1 : (uint) 0;
            var __ret = ProCoreInstanceBase.__Internal.SetBlackmagicRenderGroupEnable((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// Forwards the action buffer pointer and its byte size without copying.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult InspectAction(global::System.IntPtr actionBuffer, int actionBufferSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.InspectAction((__Instance + __PointerAdjustment), actionBuffer, actionBufferSize);
            return __ret;
        }
        
        /// <summary>
        /// The layer index crosses as its enum integer, followed by the action buffer and its size.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult ControlTransport(global::ProPresenterCore.ProCore.Interop.ProLayerIndex layerIndex, global::System.IntPtr actionBuffer, int actionBufferSize)
        {
            var __ret = ProCoreInstanceBase.__Internal.ControlTransport((__Instance + __PointerAdjustment), layerIndex, actionBuffer, actionBufferSize);
            return __ret;
        }
        
        /// <summary>
        /// layer is forwarded as an enum integer. No managed state tracks auto-advance.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult CancelAutoAdvance(global::ProPresenterCore.ProCore.Interop.ProLayerIndex layer)
        {
            var __ret = ProCoreInstanceBase.__Internal.CancelAutoAdvance((__Instance + __PointerAdjustment), layer);
            return __ret;
        }
        
        /// <summary>
        /// deviceID is a raw pointer and the numeric arguments go through unchecked. For example,
        /// sampleChannel 3 with numChannels 2 still reaches the native side, and any rejection
        /// shows only in the ProResult.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult CreateTimecodeCapture(global::System.IntPtr deviceID, int numChannels, int sampleChannel, float frameRate)
        {
            var __ret = ProCoreInstanceBase.__Internal.CreateTimecodeCapture((__Instance + __PointerAdjustment), deviceID, numChannels, sampleChannel, frameRate);
            return __ret;
        }
        
        /// <summary>
        /// Takes only the instance. The wrapper does not track whether a capture exists, so
        /// repeated or unmatched calls are judged natively.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult DestroyTimecodeCapture()
        {
            var __ret = ProCoreInstanceBase.__Internal.DestroyTimecodeCapture((__Instance + __PointerAdjustment));
            return __ret;
        }
        
        /// <summary>
        /// Both outputs are ref parameters written through pointers, so the caller sees the native
        /// time and state in its own variables after return.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult GetTimecodeTime(ref double time, ref int state)
        {
            // The double is pinned for the whole call. The inner block pins the int too, so both
            // addresses stay fixed together while the native function runs.
            fixed (double* __time0 = &time)
            {
                var __arg0 = __time0;
                // The nested fixed is needed because a single fixed statement declares pointers of
                // one type only, and here the types differ (double* and int*).
                fixed (int* __state1 = &state)
                {
                    var __arg1 = __state1;
                    var __ret = ProCoreInstanceBase.__Internal.GetTimecodeTime((__Instance + __PointerAdjustment), __arg0, __arg1);
                    return __ret;
                }
            }
        }
        
        /// <summary>
        /// enable is encoded as 1 or 0.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult EnableTimecodeMonitor(bool enable)
        {
            var __arg0 = enable ? (uint) 1 : (uint) 0;
            var __ret = ProCoreInstanceBase.__Internal.EnableTimecodeMonitor((__Instance + __PointerAdjustment), __arg0);
            return __ret;
        }
        
        /// <summary>
        /// level is passed as a 32-bit float with no clamping on the managed side.
        /// </summary>
        public global::ProPresenterCore.ProCore.Interop.ProResult SetTimecodeMonitorLevel(float level)
        {
            var __ret = ProCoreInstanceBase.__Internal.SetTimecodeMonitorLevel((__Instance + __PointerAdjustment), level);
            return __ret;
        }
        
        /// <summary>
        /// Static and protected, so only this class or derived types can start native creation. It
        /// calls the native creator with the create info's native address, the raw installPath
        /// pointer and the target wrapper's native address. It does not touch NativeToManagedMap or
        /// __ownsNativeInstance.
        /// </summary>
        protected static ProResult CreateInstance(global::ProPresenterCore.ProCore.Interop.ProCoreInstanceCreateInfo createInfo, global::System.IntPtr installPath, global::ProPresenterCore.ProCore.Interop.ProCoreInstanceBase proCore)
        {
            // A null create info becomes a zero pointer. Otherwise its native address is passed,
            // so the ProCoreInstanceCreateInfo must stay undisposed during the call.
            var __arg0 = createInfo is null ? global::System.IntPtr.Zero : createInfo.__Instance;
            // proCore supplies the native address the creator receives. That wrapper must already
            // hold a valid block, for example one from the __Internal-copying path, or the native
            // side receives the address stored in it, which is zero if none.
            var __arg2 = proCore is null ? global::System.IntPtr.Zero :proCore.__Instance;
            // Unlike the instance wrappers, __PointerAdjustment is not added here, because this
            // static method has no instance of its own. proCore's __Instance is passed as it is.
            ProResult __ret = ProCoreInstanceBase.__Internal.CreateInstance(__arg0, installPath, __arg2);
            return __ret;
        }
    }
}
