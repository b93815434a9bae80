/*
 * Wraps a 288-byte native block of engine start-up settings. The block holds a version record, a
 * render mode and stats level, the NDI finder settings, and fifteen callback pointers, each
 * followed by a user-data pointer. Every property reads or writes the block directly through
 * __Instance, so the block must stay allocated while the object is in use. An instance either owns
 * its block and frees it on Dispose or finalization, or wraps memory owned elsewhere. Owning
 * instances are registered in NativeToManagedMap under their block address until they are
 * disposed.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// <para>Instance create information (version, ndi finder options)
    /// to be passed when initializing </para>
    /// </summary>
    public unsafe class ProCoreInstanceCreateInfo : IDisposable
    {
        /// <summary>
        /// Address of the native block. It is IntPtr.Zero after Dispose, or when the pointer
        /// constructor was given null. Every property dereferences it without a check, so none may
        /// be used in that state.
        /// </summary>
        public global::System.IntPtr __Instance { get; protected set; }
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        /// <summary>
        /// Static and concurrent, so it is shared by every instance and thread. The constructors in
        /// this class add an entry only when the instance owns its block, and Dispose removes the
        /// entry before the block is freed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProCoreInstanceCreateInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProCoreInstanceCreateInfo>();
        
        /// <summary>
        /// The explicit layout mirrors the native structure byte for byte. The version record takes
        /// 16 bytes at offset 0 and the two 4-byte enums sit at 16 and 20. The 24-byte finder
        /// settings fill 24 to 47. From 48, fifteen callback/user-data pointer pairs follow, 8
        /// bytes apart, ending at 48 + 30 × 8 = 288.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 288)]
        public struct __Internal
        {
            /// <summary>
            /// Embedded by value. Its 16 bytes end exactly where renderMode begins.
            /// </summary>
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProVersionInformation.__Internal versionInformation;
            
            [FieldOffset(16)]
            internal global::ProPresenterCore.ProCore.Interop.ProCoreRenderMode renderMode;
            
            [FieldOffset(20)]
            internal global::ProPresenterCore.ProCore.Interop.ProCoreRenderStatsLevel renderStatsLevel;
            
            /// <summary>
            /// Embedded by value, not by pointer, which is what lets NdiFinderSettings hand out a
            /// wrapper that points straight into this block.
            /// </summary>
            [FieldOffset(24)]
            internal global::ProPresenterCore.ProCore.Interop.ProNDIFinderSettings.__Internal ndiFinderSettings;
            
            /// <summary>
            /// The first of the fifteen callback slots. Each holds a native function pointer, or
            /// zero for none, and is paired with the user-data slot 8 bytes later. This class
            /// stores user data as given and never interprets it.
            /// </summary>
            [FieldOffset(48)]
            internal global::System.IntPtr messageCallback;
            
            [FieldOffset(56)]
            internal global::System.IntPtr messageCallbackUserData;
            
            [FieldOffset(64)]
            internal global::System.IntPtr analyticCallback;
            
            [FieldOffset(72)]
            internal global::System.IntPtr analyticCallbackUserData;
            
            [FieldOffset(80)]
            internal global::System.IntPtr triggerTransferCallback;
            
            [FieldOffset(88)]
            internal global::System.IntPtr triggerTransferUserData;
            
            [FieldOffset(96)]
            internal global::System.IntPtr operationStateCallback;
            
            [FieldOffset(104)]
            internal global::System.IntPtr operationStateUserData;
            
            [FieldOffset(112)]
            internal global::System.IntPtr resourceStateCallback;
            
            [FieldOffset(120)]
            internal global::System.IntPtr resourceStateUserData;
            
            [FieldOffset(128)]
            internal global::System.IntPtr transportStatusCallback;
            
            [FieldOffset(136)]
            internal global::System.IntPtr transportStatusUserData;
            
            [FieldOffset(144)]
            internal global::System.IntPtr audioInputStatusCallback;
            
            [FieldOffset(152)]
            internal global::System.IntPtr audioInputStatusUserData;
            
            [FieldOffset(160)]
            internal global::System.IntPtr screenCaptureStatusCallback;
            
            [FieldOffset(168)]
            internal global::System.IntPtr screenCaptureStatusUserData;
            
            [FieldOffset(176)]
            internal global::System.IntPtr resiCallback;
            
            [FieldOffset(184)]
            internal global::System.IntPtr resiCallbackUserData;
            
            [FieldOffset(192)]
            internal global::System.IntPtr closeDisplayButtonCallback;
            
            [FieldOffset(200)]
            internal global::System.IntPtr closeDisplayButtonUserData;
            
            [FieldOffset(208)]
            internal global::System.IntPtr communicationCallback;
            
            [FieldOffset(216)]
            internal global::System.IntPtr communicationUserData;
            
            [FieldOffset(224)]
            internal global::System.IntPtr videoInputCallback;
            
            [FieldOffset(232)]
            internal global::System.IntPtr videoInputUserData;
            
            [FieldOffset(240)]
            internal global::System.IntPtr audioInputActionCallback;
            
            [FieldOffset(248)]
            internal global::System.IntPtr audioInputActionUserData;
            
            [FieldOffset(256)]
            internal global::System.IntPtr imageRequestCallback;
            
            [FieldOffset(264)]
            internal global::System.IntPtr imageRequestCallbackUserData;
            
            [FieldOffset(272)]
            internal global::System.IntPtr stopTimelineCallback;
            
            [FieldOffset(280)]
            internal global::System.IntPtr stopTimelineCallbackUserData;
        }
        
        /// <summary>
        /// Wraps an existing block without copying it or taking ownership. Dispose will not free it
        /// and it is not registered in NativeToManagedMap, so the caller must keep the memory alive
        /// while the wrapper is used.
        /// </summary>
        internal static ProCoreInstanceCreateInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProCoreInstanceCreateInfo(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Copies the given value into a new block that the wrapper owns. Later writes through the
        /// wrapper do not change the struct that was passed in.
        /// </summary>
        internal static ProCoreInstanceCreateInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProCoreInstanceCreateInfo(native, skipVTables);
        }
        
        /// <summary>
        /// Allocates exactly sizeof(__Internal), 288 bytes, on the unmanaged heap and copies the
        /// struct into it. The caller becomes responsible for freeing it.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(288);
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Chains to the pointer constructor with a fresh copy, then marks ownership and registers
        /// it. The copy is never null, because AllocHGlobal throws OutOfMemoryException on failure
        /// rather than returning zero.
        /// </summary>
        private ProCoreInstanceCreateInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Borrowing constructor. It stores the address only, leaves __ownsNativeInstance false and
        /// registers nothing, and a null pointer leaves __Instance at zero.
        /// </summary>
        protected ProCoreInstanceCreateInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }
        
        /// <summary>
        /// Allocates a fresh 288-byte block owned by this wrapper and registers it, the same end
        /// state as the __Internal overload but without a source value.
        /// </summary>
        public ProCoreInstanceCreateInfo()
        {
            __Instance = Marshal.AllocHGlobal(288);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// True only for blocks this class allocated. It decides whether Dispose frees the memory
        /// or merely forgets the address.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Frees an owned block at finalization when Dispose was never called.
        /// </summary>
        ~ProCoreInstanceCreateInfo()
        {
            Dispose(false);
        }
        
        /// <summary>
        /// Suppressing finalization avoids a second pass. Calling Dispose again is harmless,
        /// because __Instance is already zero and the second call returns at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The disposing flag is not consulted, so the explicit and finalizer paths do the same
        /// work. The map entry is removed before FreeHGlobal, and __Instance is cleared last, so
        /// repeated calls stop at the first check. Wrappers earlier obtained from
        /// VersionInformation or NdiFinderSettings point into this block and must not be used after
        /// an owning instance is disposed.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProCoreInstanceCreateInfo __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The version record is stored by value: setting it copies the given record into this block.
        /// </summary>
        public ProVersionInformation VersionInformation
        {
            // Returns a new borrowing wrapper over offset 0 on each call. Edits through it change
            // this block, and it becomes invalid once this object is disposed.
            get
            {
                return ProVersionInformation.__CreateInstance(new IntPtr(&((__Internal*)__Instance)->versionInformation));
            }

            // value must be non-null and undisposed, since its __Instance is dereferenced
            // directly. Later changes to value are not reflected here.
            set
            {
                ((__Internal*)__Instance)->versionInformation = *(ProVersionInformation.__Internal*) value.__Instance;
            }
        }

        /// <summary>
        /// A wrapper over the finder settings inside this block, so setting its properties writes
        /// into the create info itself.
        /// </summary>
        public ProNDIFinderSettings NdiFinderSettings
        {
            get
            {
                // Offsets 24 to 47 of this block. Disposing the returned wrapper frees nothing,
                // because it does not own the memory.
                return ProNDIFinderSettings.__CreateInstance(new IntPtr(&((__Internal*)__Instance)->ndiFinderSettings));
            }
        }

        /// <summary>
        /// Stored as the raw 4-byte enum at offset 16 with no range check, so any integer cast to
        /// the enum type passes through unchanged.
        /// </summary>
        public ProCoreRenderMode RenderMode
        {
            get
            {
                return ((__Internal*)__Instance)->renderMode;
            }

            set
            {
                ((__Internal*)__Instance)->renderMode = value;
            }
        }

        /// <summary>
        /// Same raw enum storage as RenderMode, at offset 20.
        /// </summary>
        public ProCoreRenderStatsLevel RenderStatsLevel
        {
            get
            {
                return ((__Internal*)__Instance)->renderStatsLevel;
            }

            set
            {
                ((__Internal*)__Instance)->renderStatsLevel = value;
            }
        }

        /// <summary>
        /// Stores the delegate's function pointer only: the caller keeps the delegate alive for as
        /// long as the engine may call it.
        /// </summary>
        public ProMessageCallback MessageCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->messageCallback;
                // A zero slot reads as null. Otherwise the stored pointer is turned back into a
                // delegate of this type on each read.
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProMessageCallback>(__ptr);
            }

            // Assigning null clears the slot to zero. The matching user-data slot is left as it is
            // and must be cleared separately if needed.
            set
            {
                ((__Internal*)__Instance)->messageCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 56, the partner of the message callback at 48. The value is an opaque pointer
        /// kept exactly as assigned.
        /// </summary>
        public IntPtr MessageCallbackUserData
        {
            get
            {
                return ((__Internal*)__Instance)->messageCallbackUserData;
            }

            set
            {
                ((__Internal*)__Instance)->messageCallbackUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 64, with its user data at 72. It follows the same null-to-zero convention
        /// and the same need to keep the assigned delegate reachable as MessageCallback.
        /// </summary>
        public ProAnalyticCallback AnalyticCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->analyticCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProAnalyticCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->analyticCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Opaque pointer at offset 72. Assigning it does not require a callback to be set.
        /// </summary>
        public IntPtr AnalyticCallbackUserData
        {
            get
            {
                return ((__Internal*)__Instance)->analyticCallbackUserData;
            }

            set
            {
                ((__Internal*)__Instance)->analyticCallbackUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 80, with its user data at 88. A null read means the slot is zero.
        /// </summary>
        public ProTriggerTransferCallback TriggerTransferCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->triggerTransferCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProTriggerTransferCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->triggerTransferCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 88. The value is kept as given, including IntPtr.Zero.
        /// </summary>
        public IntPtr TriggerTransferUserData
        {
            get
            {
                return ((__Internal*)__Instance)->triggerTransferUserData;
            }

            set
            {
                ((__Internal*)__Instance)->triggerTransferUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 96, with its user data at 104. The delegate type must match the native
        /// signature, since the pointer is produced from whatever delegate is assigned.
        /// </summary>
        public ProOperationStateChangedCallback OperationStateCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->operationStateCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProOperationStateChangedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->operationStateCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 104, stored and returned unchanged.
        /// </summary>
        public IntPtr OperationStateUserData
        {
            get
            {
                return ((__Internal*)__Instance)->operationStateUserData;
            }

            set
            {
                ((__Internal*)__Instance)->operationStateUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 112, with its user data at 120.
        /// </summary>
        public ProResourceStateChangedCallback ResourceStateCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->resourceStateCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProResourceStateChangedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->resourceStateCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 120. It is the partner of ResourceStateCallback.
        /// </summary>
        public IntPtr ResourceStateUserData
        {
            get
            {
                return ((__Internal*)__Instance)->resourceStateUserData;
            }

            set
            {
                ((__Internal*)__Instance)->resourceStateUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 128, with its user data at 136. As with every callback here, only the
        /// function pointer is written, so the delegate object itself must be held elsewhere.
        /// </summary>
        public ProTransportStatusChangedCallback TransportStatusCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->transportStatusCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProTransportStatusChangedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->transportStatusCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 136, stored and returned unchanged.
        /// </summary>
        public IntPtr TransportStatusUserData
        {
            get
            {
                return ((__Internal*)__Instance)->transportStatusUserData;
            }

            set
            {
                ((__Internal*)__Instance)->transportStatusUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 144, with its user data at 152.
        /// </summary>
        public ProAudioInputStatusChangedCallback AudioInputStatusCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->audioInputStatusCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProAudioInputStatusChangedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->audioInputStatusCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 152. It is the partner of AudioInputStatusCallback.
        /// </summary>
        public IntPtr AudioInputStatusUserData
        {
            get
            {
                return ((__Internal*)__Instance)->audioInputStatusUserData;
            }

            set
            {
                ((__Internal*)__Instance)->audioInputStatusUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 160, with its user data at 168.
        /// </summary>
        public ProScreenCaptureStatusChangedCallback ScreenCaptureStatusCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->screenCaptureStatusCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProScreenCaptureStatusChangedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->screenCaptureStatusCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 168, stored and returned unchanged.
        /// </summary>
        public IntPtr ScreenCaptureStatusUserData
        {
            get
            {
                return ((__Internal*)__Instance)->screenCaptureStatusUserData;
            }

            set
            {
                ((__Internal*)__Instance)->screenCaptureStatusUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 176, with its user data at 184. The pattern is identical to the other
        /// callbacks: zero reads as null, and null writes zero.
        /// </summary>
        public ProResiCallback ResiCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->resiCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProResiCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->resiCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 184. It is the partner of ResiCallback.
        /// </summary>
        public IntPtr ResiCallbackUserData
        {
            get
            {
                return ((__Internal*)__Instance)->resiCallbackUserData;
            }

            set
            {
                ((__Internal*)__Instance)->resiCallbackUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 192, with its user data at 200.
        /// </summary>
        public ProCloseDisplayButtonClickedCallback CloseDisplayButtonCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->closeDisplayButtonCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProCloseDisplayButtonClickedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->closeDisplayButtonCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 200, stored and returned unchanged.
        /// </summary>
        public IntPtr CloseDisplayButtonUserData
        {
            get
            {
                return ((__Internal*)__Instance)->closeDisplayButtonUserData;
            }

            set
            {
                ((__Internal*)__Instance)->closeDisplayButtonUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 208, with its user data at 216.
        /// </summary>
        public ProCommunicationCallback CommunicationCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->communicationCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProCommunicationCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->communicationCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 216. It is the partner of CommunicationCallback.
        /// </summary>
        public IntPtr CommunicationUserData
        {
            get
            {
                return ((__Internal*)__Instance)->communicationUserData;
            }

            set
            {
                ((__Internal*)__Instance)->communicationUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 224, with its user data at 232. The field is named videoInputCallback,
        /// while the delegate type is ProVideoInputStatusChangedCallback.
        /// </summary>
        public ProVideoInputStatusChangedCallback VideoInputCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->videoInputCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProVideoInputStatusChangedCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->videoInputCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 232, stored and returned unchanged.
        /// </summary>
        public IntPtr VideoInputUserData
        {
            get
            {
                return ((__Internal*)__Instance)->videoInputUserData;
            }

            set
            {
                ((__Internal*)__Instance)->videoInputUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 240, with its user data at 248.
        /// </summary>
        public ProAudioInputActionCallback AudioInputActionCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->audioInputActionCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProAudioInputActionCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->audioInputActionCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 248. It is the partner of AudioInputActionCallback.
        /// </summary>
        public IntPtr AudioInputActionUserData
        {
            get
            {
                return ((__Internal*)__Instance)->audioInputActionUserData;
            }

            set
            {
                ((__Internal*)__Instance)->audioInputActionUserData = value;
            }
        }

        /// <summary>
        /// Slot at offset 256, with its user data at 264.
        /// </summary>
        public ProImageRequestCallback ImageRequestCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->imageRequestCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProImageRequestCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->imageRequestCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 264, stored and returned unchanged.
        /// </summary>
        public IntPtr ImageRequestCallbackUserData
        {
            get
            {
                return ((__Internal*)__Instance)->imageRequestCallbackUserData;
            }

            set
            {
                ((__Internal*)__Instance)->imageRequestCallbackUserData = value;
            }
        }

        /// <summary>
        /// The last callback slot, at offset 272. Its user data at 280 occupies the final 8 bytes
        /// of the 288-byte block.
        /// </summary>
        public ProStopTimelineCallback StopTimelineCallback
        {
            get
            {
                var __ptr = ((__Internal*)__Instance)->stopTimelineCallback;
                return __ptr == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<ProStopTimelineCallback>(__ptr);
            }

            set
            {
                ((__Internal*)__Instance)->stopTimelineCallback = value == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(value);
            }
        }

        /// <summary>
        /// Offset 280, the last field of the block.
        /// </summary>
        public IntPtr StopTimelineCallbackUserData
        {
            get
            {
                return ((__Internal*)__Instance)->stopTimelineCallbackUserData;
            }

            set
            {
                ((__Internal*)__Instance)->stopTimelineCallbackUserData = value;
            }
        }
    }
}
