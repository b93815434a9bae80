/*
 * Wraps fixed-layout native records as disposable classes: transport, audio-input, video-input and
 * screen-capture status, video devices, audio formats and audio channels. Each class holds the
 * record's address in __Instance and gets a record in one of three ways: wrapping an existing
 * native address without owning it, copying a managed __Internal value into a new unmanaged block,
 * or allocating an empty block. Only the last two own their block; they register it in the class's
 * static NativeToManagedMap, and Dispose frees it. Each __Internal struct pins every field at an
 * explicit byte offset, and the property getters read through __Instance on each call. Strings
 * come either from inline character arrays, read by taking a field's address, or from a stored
 * pointer.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Exposes one transport status record: five 32-bit flags, four doubles, two per-channel volume
    /// buffers and a channel count. Every value is read straight from the memory at __Instance.
    /// </summary>
    public unsafe class ProTransportStatus : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        /// <summary>
        /// True when this object allocated the block at __Instance and must free it. False for
        /// wrappers built from an existing native address.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native record. It is zero when the wrapper was built from a null pointer,
        /// and zero again after Dispose, which both checks and resets it.
        /// </summary>
        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Wraps memory owned elsewhere. The wrapper does not own it, is not added to
        /// NativeToManagedMap, and Dispose will not free it, so the native side must keep that
        /// memory alive while this wrapper is read.
        /// </summary>
        internal static ProTransportStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProTransportStatus((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Allocates an unmanaged block of exactly sizeof(__Internal) bytes, 1088 here, and copies
        /// the whole value into it. The caller then holds a block that must later be freed.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProTransportStatus.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProTransportStatus.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProTransportStatus.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Builds an owning wrapper around a private copy of the value, so later changes to the
        /// caller's struct do not reach this wrapper's block.
        /// </summary>
        internal static global::ProPresenterCore.ProCore.Interop.ProTransportStatus __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProTransportStatus.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProTransportStatus(native, skipVTables);
        }
        
        /// <summary>
        /// The chained constructor runs first and sets __Instance to the new copy. Only then can
        /// this body mark ownership and register, because the map key is __Instance.
        /// </summary>
        private ProTransportStatus(global::ProPresenterCore.ProCore.Interop.ProTransportStatus.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, so Dispose later returns at once and nothing
        /// is freed.
        /// </summary>
        protected ProTransportStatus(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned block of the record's size and registers it. Marshal.AllocHGlobal
        /// does not zero memory, so the getters return whatever bytes the block holds until
        /// something writes the record.
        /// </summary>
        public ProTransportStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProTransportStatus.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Maps each owned block's address to its wrapper, one map per class. Only the two owning
        /// constructors add entries, and only Dispose removes them. Assigning by index replaces any
        /// earlier entry for the same address. The map holds a strong reference, so an owned
        /// wrapper stays reachable until Dispose removes it.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTransportStatus> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTransportStatus>();

        /// <summary>
        /// Takes the same release path as Dispose() for a wrapper that reaches finalization without
        /// having been disposed.
        /// </summary>
        ~ProTransportStatus()
        {
            this.Dispose(disposing: false);
        }

        /// <summary>
        /// Suppressing finalization after release stops the finalizer from repeating the work.
        /// Repeat calls are harmless because the release path returns once __Instance is zero.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Releases in a fixed order. The address is unregistered while __Instance still holds it,
        /// the block is freed only if owned, and then __Instance is zeroed so later calls stop at
        /// the first check. A non-owning wrapper just drops its pointer; the memory it viewed stays
        /// with its owner.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProTransportStatus __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Mirrors the native record byte for byte: the field offsets and the 1088-byte size must
        /// match the native definition, or every property reads the wrong bytes. Offsets 20 to 23
        /// are padding so that playbackRate starts on an 8-byte boundary, and the 1084 bytes of
        /// fields round up to 1088.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 1088)]
        public struct __Internal
        {
            /// <summary>
            /// Flags are stored as 32-bit integers; the properties treat any nonzero value as true.
            /// </summary>
            [FieldOffset(0)]
            internal uint isTransportable;

            [FieldOffset(4)]
            internal uint isPlaying;

            [FieldOffset(8)]
            internal uint willAutoAdvance;

            [FieldOffset(12)]
            internal uint isOnStageScreensOnly;

            [FieldOffset(16)]
            internal uint isScrubbing;

            /// <summary>
            /// The four doubles sit back to back at 24, 32, 40 and 48, ending where the peak buffer
            /// begins at 56.
            /// </summary>
            [FieldOffset(24)]
            internal double playbackRate;

            [FieldOffset(32)]
            internal double fps;

            [FieldOffset(40)]
            internal double timeElapsed;

            [FieldOffset(48)]
            internal double timeRemaining;

            /// <summary>
            /// A 512-byte inline buffer with room for 64 doubles, spanning offsets 56 to 567.
            /// rmsVolume follows directly at 568.
            /// </summary>
            [FieldOffset(56)]
            internal __Internal.PeakVolumeBuffer peakVolume;

            [FieldOffset(568)]
            internal __Internal.RmsVolumeBuffer rmsVolume;

            /// <summary>
            /// Number of valid entries in both volume buffers. PeakVolume and RmsVolume read it to
            /// size their arrays.
            /// </summary>
            [FieldOffset(1080)]
            internal uint audioChannelCount;

            /// <summary>
            /// Only the first element is declared: the 512-byte Size reserves the rest, and the
            /// getters reach later elements by pointer arithmetic from FixedElementField.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 512)]
            [global::System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct PeakVolumeBuffer
            {
                public double FixedElementField;
            }

            [StructLayout(LayoutKind.Sequential, Size = 512)]
            [global::System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct RmsVolumeBuffer
            {
                public double FixedElementField;
            }
        }

        /// <summary>
        /// Each getter dereferences __Instance on every call, so the value reflects the native
        /// record at that moment, not when the wrapper was made.
        /// </summary>
        public bool IsTransportable
        {
            get
            {
                return ((__Internal*)__Instance)->isTransportable != 0;
            }
        }

        public bool IsPlaying
        {
            get
            {
                return ((__Internal*)__Instance)->isPlaying != 0;
            }
        }

        public bool WillAutoAdvance
        {
            get
            {
                return ((__Internal*)__Instance)->willAutoAdvance != 0;
            }
        }

        public bool IsOnStageScreensOnly
        {
            get
            {
                return ((__Internal*)__Instance)->isOnStageScreensOnly != 0;
            }
        }

        public bool IsScrubbing
        {
            get
            {
                return ((__Internal*)__Instance)->isScrubbing != 0;
            }
        }

        public double PlaybackRate
        {
            get
            {
                return ((__Internal*)__Instance)->playbackRate;
            }
        }

        public double Fps
        {
            get
            {
                return ((__Internal*)__Instance)->fps;
            }
        }

        public double TimeElapsed
        {
            get
            {
                return ((__Internal*)__Instance)->timeElapsed;
            }
        }

        public double TimeRemaining
        {
            get
            {
                return ((__Internal*)__Instance)->timeRemaining;
            }
        }

        /// <summary>
        /// One value per audio channel, AudioChannelCount in all.
        /// </summary>
        public double[] PeakVolume
        {
            // Copies audioChannelCount doubles from the start of the peak buffer into a new array.
            // With a count of 2 it reads the doubles at record offsets 56 and 64 and returns two
            // elements; a count of 0 gives an empty array.
            get
            {
                var __count = (int) ((__Internal*)__Instance)->audioChannelCount;
                var __values = &((__Internal*)__Instance)->peakVolume.FixedElementField;
                var __array = new double[__count];
                for (var i = 0; i < __count; i++)
                    __array[i] = __values[i];
                return __array;
            }
        }

        /// <summary>
        /// Same copy as PeakVolume, but from rmsVolume, which starts at offset 568. Each call
        /// returns a new array, so changing it does not touch native memory.
        /// </summary>
        public double[] RmsVolume
        {
            get
            {
                var __count = (int) ((__Internal*)__Instance)->audioChannelCount;
                var __values = &((__Internal*)__Instance)->rmsVolume.FixedElementField;
                var __array = new double[__count];
                for (var i = 0; i < __count; i++)
                    __array[i] = __values[i];
                return __array;
            }
        }

        /// <summary>
        /// The raw unsigned count; the volume getters cast it to int before sizing their arrays.
        /// </summary>
        public uint AudioChannelCount
        {
            get
            {
                return ((__Internal*)__Instance)->audioChannelCount;
            }
        }
    }

    /// <summary>
    /// Exposes one audio input's status: an inline device name, a channel count, and per-channel
    /// RMS, peak and clip data. Ownership and disposal work as in ProTransportStatus.
    /// </summary>
    public unsafe class ProAudioInputStatus : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Non-owning wrapper: it is not registered, and Dispose leaves the pointed-to memory
        /// alone.
        /// </summary>
        internal static ProAudioInputStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProAudioInputStatus((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the full 1544-byte record into a new block that the resulting wrapper owns.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus(native, skipVTables);
        }
        
        /// <summary>
        /// Registers only after the chained constructor has set __Instance to the copy's address.
        /// </summary>
        private ProAudioInputStatus(global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, which makes Dispose a no-op.
        /// </summary>
        protected ProAudioInputStatus(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned 1544-byte block that is not zeroed, then registers it under its
        /// address.
        /// </summary>
        public ProAudioInputStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of this class's owned blocks, keyed by address; Dispose removes one entry at a time.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAudioInputStatus> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAudioInputStatus>();

        ~ProAudioInputStatus()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters the address, frees the block only if owned, then zeroes __Instance so a
        /// second call does nothing.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProAudioInputStatus __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Native layout: a 256-byte inline name at 0, channelCount at 256, padding to 264, then
        /// RMS values at 264, peak values at 776 and clip flags from 1288 to 1543. Here RMS comes
        /// before peak, the reverse of ProTransportStatus, so offsets must not be copied between
        /// the two structs.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 1544)]
        public struct __Internal
        {
            /// <summary>
            /// Declared as a pointer-sized field, but only its address is used. It marks the start
            /// of a 256-byte inline character array that ends where channelCount begins.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr deviceID;

            /// <summary>
            /// A signed count, used directly by all three per-channel getters to size their arrays.
            /// </summary>
            [FieldOffset(256)]
            internal int channelCount;

            [FieldOffset(264)]
            internal __Internal.RmsVolumeBuffer rmsVolume;

            [FieldOffset(776)]
            internal __Internal.PeakVolumeBuffer peakVolume;

            [FieldOffset(1288)]
            internal __Internal.IsClippedBuffer isClipped;

            /// <summary>
            /// 256 bytes of 32-bit clip flags, with room for 64 channels, one flag per channel like
            /// the volume buffers.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 256)]
            [global::System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct IsClippedBuffer
            {
                public uint FixedElementField;
            }

            [StructLayout(LayoutKind.Sequential, Size = 512)]
            [global::System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct PeakVolumeBuffer
            {
                public double FixedElementField;
            }

            [StructLayout(LayoutKind.Sequential, Size = 512)]
            [global::System.Runtime.CompilerServices.UnsafeValueType]
            public unsafe struct RmsVolumeBuffer
            {
                public double FixedElementField;
            }
        }

        /// <summary>
        /// Read from the record's inline character array.
        /// </summary>
        public string DeviceID
        {
            get
            {
                // Passes the address of the inline array, not the value stored in the field, so
                // the string is read from the record's own bytes.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->deviceID));
            }
        }

        public int ChannelCount
        {
            get
            {
                return ((__Internal*)__Instance)->channelCount;
            }
        }

        /// <summary>
        /// One value per channel, ChannelCount in all, as in PeakVolume and IsClipped.
        /// </summary>
        public double[] RmsVolume
        {
            get
            {
                // The count here is a signed int read directly from channelCount, with no cast.
                // With 3 channels, the doubles at offsets 264, 272 and 280 are copied.
                var __count = ((__Internal*)__Instance)->channelCount;
                var __values = &((__Internal*)__Instance)->rmsVolume.FixedElementField;
                var __array = new double[__count];
                for (var i = 0; i < __count; i++)
                    __array[i] = __values[i];
                return __array;
            }
        }

        public double[] PeakVolume
        {
            get
            {
                // Reads from offset 776; channelCount sizes the array here just as it does for
                // RmsVolume and IsClipped.
                var __count = ((__Internal*)__Instance)->channelCount;
                var __values = &((__Internal*)__Instance)->peakVolume.FixedElementField;
                var __array = new double[__count];
                for (var i = 0; i < __count; i++)
                    __array[i] = __values[i];
                return __array;
            }
        }

        public bool[] IsClipped
        {
            get
            {
                // Turns each 32-bit flag into a bool, where nonzero means clipped. With
                // channelCount 2 and flags 0 and 1, the result is false, true.
                var __count = ((__Internal*)__Instance)->channelCount;
                var __values = &((__Internal*)__Instance)->isClipped.FixedElementField;
                var __array = new bool[__count];
                for (var i = 0; i < __count; i++)
                    __array[i] = __values[i] != 0;
                return __array;
            }
        }
    }

    /// <summary>
    /// Exposes one video input's status: an inline device name, a signal flag, a mode number and an
    /// inline mode description.
    /// </summary>
    public unsafe class ProVideoInputStatus : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Wraps an existing record without owning or registering it.
        /// </summary>
        internal static ProVideoInputStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProVideoInputStatus((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the 520-byte record into a new block that the wrapper will own.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus(native, skipVTables);
        }
        
        /// <summary>
        /// Marks ownership and registers only after the chained constructor has stored the copy's
        /// address.
        /// </summary>
        private ProVideoInputStatus(global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        protected ProVideoInputStatus(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned, unzeroed 520-byte block and registers it under its address.
        /// </summary>
        public ProVideoInputStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of owned blocks for this class alone; the other classes keep their own maps.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoInputStatus> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoInputStatus>();

        ~ProVideoInputStatus()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters, frees only owned memory, and clears __Instance, so repeated calls are
        /// harmless.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProVideoInputStatus __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Layout: a 256-byte inline device name at 0, hasSignal at 256, currentMode at 260, and a
        /// 256-byte inline mode description from 264 to 519.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 520)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr deviceID;

            [FieldOffset(256)]
            internal uint hasSignal;

            [FieldOffset(260)]
            internal int currentMode;

            /// <summary>
            /// As with deviceID, only this field's address is used. The 256 bytes from here to the
            /// end of the record hold characters.
            /// </summary>
            [FieldOffset(264)]
            internal global::System.IntPtr modeDescription;
        }

        /// <summary>
        /// Read from the record's inline character array, as is the mode description.
        /// </summary>
        public string DeviceID
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->deviceID));
            }
        }

        public bool HasSignal
        {
            get
            {
                // Any nonzero value counts as having a signal.
                return ((__Internal*)__Instance)->hasSignal != 0;
            }
        }

        public int CurrentMode
        {
            get
            {
                return ((__Internal*)__Instance)->currentMode;
            }
        }

        public string ModeDescription
        {
            get
            {
                // Takes the field's address, so the text is read from the bytes inside the record,
                // starting at offset 264.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->modeDescription));
            }
        }
    }

    /// <summary>
    /// Exposes a screen capture stream's status: its identifier, three enum states, an output file
    /// name, and recording counters for time, frames, bit rate and disk space.
    /// </summary>
    public unsafe class ProScreenCaptureStatus : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Non-owning wrapper around an existing record; Dispose only drops the pointer.
        /// </summary>
        internal static ProScreenCaptureStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProScreenCaptureStatus((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the 88-byte record into a new owned block.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus(native, skipVTables);
        }
        
        /// <summary>
        /// Ownership and registration follow the chained constructor, which stores the copy's
        /// address first.
        /// </summary>
        private ProScreenCaptureStatus(global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        protected ProScreenCaptureStatus(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned, unzeroed 88-byte block and registers it.
        /// </summary>
        public ProScreenCaptureStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of owned blocks for this class, keyed by address.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProScreenCaptureStatus> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProScreenCaptureStatus>();

        ~ProScreenCaptureStatus()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters first, frees only if owned, then zeroes __Instance.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStatus __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Layout: a 16-byte identifier at 0, three enums at 16, 20 and 24, padding to 32, a
        /// pointer at 32, then doubles and counters up to 88. Each enum must stay 4 bytes wide,
        /// because the next field starts 4 bytes later.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 88)]
        public struct __Internal
        {
            /// <summary>
            /// Occupies offsets 0 to 15, the same 16 bytes that StreamID reinterprets as a Guid.
            /// </summary>
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal streamID;

            [FieldOffset(16)]
            internal global::ProPresenterCore.ProCore.Interop.ProScreenCaptureState state;

            [FieldOffset(20)]
            internal global::ProPresenterCore.ProCore.Interop.ProScreenCaptureStreamStatus streamStatus;

            [FieldOffset(24)]
            internal global::ProPresenterCore.ProCore.Interop.ProScreenCaptureDiskStatus diskStatus;

            /// <summary>
            /// Holds a pointer to a separate string, unlike the inline arrays elsewhere in this
            /// file. FileName passes this stored value, not the field's address.
            /// </summary>
            [FieldOffset(32)]
            internal global::System.IntPtr fileName;

            [FieldOffset(40)]
            internal double currentRecordTime;

            /// <summary>
            /// A 4-byte int followed by 4 padding bytes, so percentDroppedFrames lands on offset
            /// 56.
            /// </summary>
            [FieldOffset(48)]
            internal int droppedFrames;

            [FieldOffset(56)]
            internal double percentDroppedFrames;

            [FieldOffset(64)]
            internal double bitRate;

            /// <summary>
            /// Both disk figures are unsigned 64-bit values, returned by the getters without
            /// scaling.
            /// </summary>
            [FieldOffset(72)]
            internal ulong freeBytesOnDisk;

            [FieldOffset(80)]
            internal ulong totalBytesOnDisk;
        }

        public Guid StreamID
        {
            get
            {
                // Reinterprets the 16 bytes of streamID as a Guid by pointer cast, so the Guid's
                // fields come from those bytes in memory order, with no conversion.
                return *(Guid*) &((__Internal*)__Instance)->streamID;
            }
        }

        public ProScreenCaptureState State
        {
            get
            {
                return ((__Internal*)__Instance)->state;
            }
        }

        public ProScreenCaptureStreamStatus StreamStatus
        {
            get
            {
                return ((__Internal*)__Instance)->streamStatus;
            }
        }

        public ProScreenCaptureDiskStatus DiskStatus
        {
            get
            {
                return ((__Internal*)__Instance)->diskStatus;
            }
        }

        public string FileName
        {
            get
            {
                // Hands the stored pointer to StringFromCString. The string lives outside this
                // record, so it must still be valid whenever this getter runs.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(((__Internal*)__Instance)->fileName);
            }
        }

        public double CurrentRecordTime
        {
            get
            {
                return ((__Internal*)__Instance)->currentRecordTime;
            }
        }

        public int DroppedFrames
        {
            get
            {
                return ((__Internal*)__Instance)->droppedFrames;
            }
        }

        public double PercentDroppedFrames
        {
            get
            {
                return ((__Internal*)__Instance)->percentDroppedFrames;
            }
        }

        public double BitRate
        {
            get
            {
                return ((__Internal*)__Instance)->bitRate;
            }
        }

        public ulong FreeBytesOnDisk
        {
            get
            {
                return ((__Internal*)__Instance)->freeBytesOnDisk;
            }
        }

        public ulong TotalBytesOnDisk
        {
            get
            {
                return ((__Internal*)__Instance)->totalBytesOnDisk;
            }
        }
    }

    /// <summary>
    /// Holds a video device record but exposes no field properties; callers reach its bytes only
    /// through __Instance. Its 6672-byte layout matches the first 6672 bytes of
    /// ProVideoOutputDevice.
    /// </summary>
    public unsafe class ProVideoDevice : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Non-owning wrapper; the record stays with whoever supplied the address.
        /// </summary>
        internal static ProVideoDevice __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProVideoDevice((void*) native, skipVTables);
        }
        
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProVideoDevice.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProVideoDevice.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProVideoDevice.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProVideoDevice __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProVideoDevice.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProVideoDevice(native, skipVTables);
        }
        
        /// <summary>
        /// Registers the copied block after the chained constructor has set __Instance.
        /// </summary>
        private ProVideoDevice(global::ProPresenterCore.ProCore.Interop.ProVideoDevice.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        protected ProVideoDevice(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned, unzeroed 6672-byte block and registers it.
        /// </summary>
        public ProVideoDevice()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProVideoDevice.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of owned blocks for this class, separate from ProVideoOutputDevice's map.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoDevice> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoDevice>();

        ~ProVideoDevice()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Same release order as the other classes: unregister, free if owned, zero the address.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProVideoDevice __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Layout: deviceType at 0, then 256-byte inline text fields for the ID at 4, name at 260,
        /// device name at 528, vendor at 784, model at 1040 and serial at 1296. The type and mode
        /// numbers sit between them, and an inline mode array runs from 1552 to 6671.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 6672)]
        public struct __Internal
        {
            /// <summary>
            /// Must be 4 bytes wide, since the inline deviceID array begins at offset 4.
            /// </summary>
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType;

            [FieldOffset(4)]
            internal global::System.IntPtr deviceID;

            [FieldOffset(260)]
            internal global::System.IntPtr name;

            [FieldOffset(516)]
            internal global::ProPresenterCore.ProCore.Interop.ProVideoDeviceType videoDeviceType;

            [FieldOffset(520)]
            internal int modeCount;

            [FieldOffset(524)]
            internal int currentMode;

            [FieldOffset(528)]
            internal global::System.IntPtr deviceName;

            [FieldOffset(784)]
            internal global::System.IntPtr vendorID;

            [FieldOffset(1040)]
            internal global::System.IntPtr modelName;

            [FieldOffset(1296)]
            internal global::System.IntPtr serialNumber;

            /// <summary>
            /// Start of the inline array of mode records; 5120 bytes lie between here and the
            /// record's end at 6672.
            /// </summary>
            [FieldOffset(1552)]
            internal global::System.IntPtr modes;
        }
    }

    /// <summary>
    /// Exposes a video output device: the shared device layout of ProVideoDevice followed by a
    /// primary-monitor flag, a system frame rectangle, a system number and four alpha key
    /// capability flags.
    /// </summary>
    public unsafe class ProVideoOutputDevice : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Non-owning wrapper; Dispose drops the pointer without freeing it.
        /// </summary>
        internal static ProVideoOutputDevice __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProVideoOutputDevice((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the 6712-byte record into a new owned block.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice(native, skipVTables);
        }
        
        /// <summary>
        /// Stores the copy's address through the chained constructor before registering it.
        /// </summary>
        private ProVideoOutputDevice(global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        protected ProVideoOutputDevice(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned, unzeroed 6712-byte block and registers it.
        /// </summary>
        public ProVideoOutputDevice()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of owned blocks for this class alone.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoOutputDevice> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoOutputDevice>();

        ~ProVideoOutputDevice()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters, frees only owned memory, then zeroes __Instance.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProVideoOutputDevice __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The first 6672 bytes match ProVideoDevice.__Internal field for field, and the output
        /// fields begin exactly at 6672. A change to the shared part must therefore move every
        /// later offset in both structs.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 6712)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType;

            [FieldOffset(4)]
            internal global::System.IntPtr deviceID;

            [FieldOffset(260)]
            internal global::System.IntPtr name;

            [FieldOffset(516)]
            internal global::ProPresenterCore.ProCore.Interop.ProVideoDeviceType videoDeviceType;

            [FieldOffset(520)]
            internal int modeCount;

            [FieldOffset(524)]
            internal int currentMode;

            [FieldOffset(528)]
            internal global::System.IntPtr deviceName;

            [FieldOffset(784)]
            internal global::System.IntPtr vendorID;

            [FieldOffset(1040)]
            internal global::System.IntPtr modelName;

            [FieldOffset(1296)]
            internal global::System.IntPtr serialNumber;

            [FieldOffset(1552)]
            internal global::System.IntPtr modes;

            /// <summary>
            /// First field past the shared layout, at the offset where ProVideoDevice's record
            /// ends.
            /// </summary>
            [FieldOffset(6672)]
            internal uint isPrimaryMonitor;

            /// <summary>
            /// A 16-byte rectangle record embedded from 6676 to 6691, just before systemID at 6692.
            /// </summary>
            [FieldOffset(6676)]
            internal global::ProPresenterCore.ProCore.Interop.ProRect.__Internal systemFrame;

            /// <summary>
            /// An unsigned 32-bit value, returned as is by SystemID.
            /// </summary>
            [FieldOffset(6692)]
            internal uint systemID;

            [FieldOffset(6696)]
            internal uint supportsAlphaKey;

            [FieldOffset(6700)]
            internal uint supportsAlphaKeyBlending;

            [FieldOffset(6704)]
            internal uint supportsInternalAlphaKey;

            [FieldOffset(6708)]
            internal uint supportsExternalAlphaKey;
        }

        public ProDeviceType DeviceType
        {
            get
            {
                // The enum is read directly from offset 0, with no validation of its value.
                return ((__Internal*)__Instance)->deviceType;
            }
        }

        /// <summary>
        /// Read from the record's inline character array, as are the other names.
        /// </summary>
        public string DeviceID
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->deviceID));
            }
        }

        public string Name
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->name));
            }
        }

        public ProVideoDeviceType VideoDeviceType
        {
            get
            {
                return ((__Internal*)__Instance)->videoDeviceType;
            }
        }

        public int ModeCount
        {
            get
            {
                // The same count that Modes uses as its length.
                return ((__Internal*)__Instance)->modeCount;
            }
        }

        public int CurrentMode
        {
            get
            {
                return ((__Internal*)__Instance)->currentMode;
            }
        }

        public string DeviceName
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->deviceName));
            }
        }

        public string VendorID
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->vendorID));
            }
        }

        public string ModelName
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->modelName));
            }
        }

        public string SerialNumber
        {
            get
            {
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->serialNumber));
            }
        }

        /// <summary>
        /// The first ModeCount entries of the record's inline array of modes.
        /// </summary>
        public NativeFixedArray<ProVideoMode, ProVideoMode.__Internal> Modes
        {
            get
            {
                // Builds the view from three parts: ProVideoMode.__CreateInstance as the element
                // factory, the address of the inline modes array at offset 1552, and modeCount as
                // the length, read fresh on each call.
                return new NativeFixedArray<ProVideoMode, ProVideoMode.__Internal>(ProVideoMode.__CreateInstance, new IntPtr(&((__Internal*)__Instance)->modes), ((__Internal*)__Instance)->modeCount);
            }
        }

        public bool IsPrimaryMonitor
        {
            get
            {
                return ((__Internal*)__Instance)->isPrimaryMonitor != 0;
            }
        }

        public ProRect SystemFrame
        {
            get
            {
                // Passes the address of the rectangle embedded at offset 6676, not its value, to
                // ProRect.__CreateInstance.
                return ProRect.__CreateInstance(new IntPtr(&((__Internal*)__Instance)->systemFrame));
            }
        }

        public uint SystemID
        {
            get
            {
                return ((__Internal*)__Instance)->systemID;
            }
        }

        public bool SupportsAlphaKey
        {
            get
            {
                // Each of the four alpha key flags is read independently; nonzero means supported.
                return ((__Internal*)__Instance)->supportsAlphaKey != 0;
            }
        }

        public bool SupportsAlphaKeyBlending
        {
            get
            {
                return ((__Internal*)__Instance)->supportsAlphaKeyBlending != 0;
            }
        }

        public bool SupportsInternalAlphaKey
        {
            get
            {
                return ((__Internal*)__Instance)->supportsInternalAlphaKey != 0;
            }
        }

        public bool SupportsExternalAlphaKey
        {
            get
            {
                return ((__Internal*)__Instance)->supportsExternalAlphaKey != 0;
            }
        }
    }

    /// <summary>
    /// Exposes a 12-byte audio format record holding a sample rate, a bit depth and a format type,
    /// each 4 bytes wide.
    /// </summary>
    public unsafe class ProAudioFormat : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Wraps an existing format record without owning or registering it.
        /// </summary>
        internal static ProAudioFormat __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProAudioFormat((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the 12-byte record into a new owned block.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProAudioFormat.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProAudioFormat.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProAudioFormat.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProAudioFormat __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProAudioFormat.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProAudioFormat(native, skipVTables);
        }
        
        /// <summary>
        /// Registers the copy only after the chained constructor has set __Instance.
        /// </summary>
        private ProAudioFormat(global::ProPresenterCore.ProCore.Interop.ProAudioFormat.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        protected ProAudioFormat(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned, unzeroed 12-byte block and registers it.
        /// </summary>
        public ProAudioFormat()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProAudioFormat.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of owned format blocks, keyed by address.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAudioFormat> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAudioFormat>();

        ~ProAudioFormat()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters, frees only if owned, then zeroes the address so a later call returns at
        /// once.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProAudioFormat __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The type enum sits at offset 8 and ends the record, so it must be 4 bytes wide to fit
        /// the 12-byte size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 12)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal int sampleRate;

            [FieldOffset(4)]
            internal int bitDepth;

            [FieldOffset(8)]
            internal global::ProPresenterCore.ProCore.Interop.ProAudioFormatType type;
        }

        public int SampleRate
        {
            get
            {
                // Values are returned raw, with no unit conversion or range check.
                return ((__Internal*)__Instance)->sampleRate;
            }
        }

        public int BitDepth
        {
            get
            {
                return ((__Internal*)__Instance)->bitDepth;
            }
        }

        public ProAudioFormatType Type
        {
            get
            {
                return ((__Internal*)__Instance)->type;
            }
        }
    }

    /// <summary>
    /// Exposes an audio channel record that consists only of a 256-byte inline name.
    /// </summary>
    public unsafe class ProAudioChannel : IDisposable
    {
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }
        
        /// <summary>
        /// Non-owning wrapper around an existing channel record.
        /// </summary>
        internal static ProAudioChannel __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProAudioChannel((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Copies the 256-byte record into a new owned block.
        /// </summary>
        private static void* __CopyValue(global::ProPresenterCore.ProCore.Interop.ProAudioChannel.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((global::System.IntPtr) sizeof(global::ProPresenterCore.ProCore.Interop.ProAudioChannel.__Internal));
            *((global::ProPresenterCore.ProCore.Interop.ProAudioChannel.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        
        internal static global::ProPresenterCore.ProCore.Interop.ProAudioChannel __CreateInstance(global::ProPresenterCore.ProCore.Interop.ProAudioChannel.__Internal native, bool skipVTables = false)
        {
            return new global::ProPresenterCore.ProCore.Interop.ProAudioChannel(native, skipVTables);
        }
        
        /// <summary>
        /// Marks ownership and registers after the chained constructor has stored the copy's
        /// address.
        /// </summary>
        private ProAudioChannel(global::ProPresenterCore.ProCore.Interop.ProAudioChannel.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            this.__ownsNativeInstance = true;
            NativeToManagedMap[this.__Instance] = this;
        }

        protected ProAudioChannel(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Allocates an owned, unzeroed 256-byte block and registers it.
        /// </summary>
        public ProAudioChannel()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::ProPresenterCore.ProCore.Interop.ProAudioChannel.__Internal));
            this.__ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Map of owned channel blocks, keyed by address.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAudioChannel> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAudioChannel>();

        ~ProAudioChannel()
        {
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Unregisters, frees only owned memory, and clears __Instance.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if(__Instance == IntPtr.Zero)
                return;
            global::ProPresenterCore.ProCore.Interop.ProAudioChannel __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (this.__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// The whole 256-byte record is the name's character array; the pointer-sized field at
        /// offset 0 only marks its start.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 256)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr name;
        }

        /// <summary>
        /// Read from the record's inline character array.
        /// </summary>
        public string Name
        {
            get
            {
                // Takes the address of the field, which is also the record's start, so the name is
                // read from the record's own bytes.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->name));
            }
        }
    }
}
