/*
 * Wraps one native audio-device record, 17296 bytes laid out by __Internal, and exposes its fields
 * as read-only properties that read straight from the block at __Instance. A wrapper either owns
 * its block or only points at memory held elsewhere. It owns the block when the public constructor
 * allocates it with AllocHGlobal or when __CopyValue copies an __Internal value into it. Only
 * owning wrappers are entered in NativeToManagedMap. Dispose, called directly or by the finalizer,
 * drops the map entry, frees an owned block and zeroes __Instance. The properties dereference
 * __Instance without a check, so they must not be read after Dispose.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProAudioDevice : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 17296)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType;

            [FieldOffset(4)]
            internal global::System.IntPtr deviceID;

            /// <summary>
            /// The 256 bytes from offset 4 up to this offset hold the device ID text inline. Only
            /// the address of deviceID is used, never its value as a pointer.
            /// </summary>
            [FieldOffset(260)]
            internal global::System.IntPtr name;

            [FieldOffset(516)]
            internal global::ProPresenterCore.ProCore.Interop.ProAudioDeviceType audioDeviceType;

            [FieldOffset(520)]
            internal int channelCount;

            [FieldOffset(524)]
            internal int formatCount;

            /// <summary>
            /// formats marks the start of an inline block from 528 to 911 (384 bytes). channels
            /// runs from 912 to the record's end at 17296 (17296 − 912 = 16384 bytes).
            /// </summary>
            [FieldOffset(528)]
            internal global::System.IntPtr formats;

            [FieldOffset(912)]
            internal global::System.IntPtr channels;
        }

        /// <summary>
        /// Maps a native block address to the wrapper that owns it. Entries are added only by the
        /// two owning constructors and removed in Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProAudioDevice> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProAudioDevice>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProAudioDevice __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProAudioDevice(native.ToPointer(), skipVTables);
        }

        internal static ProAudioDevice __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProAudioDevice(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Gets a fresh unmanaged block of the record's size and copies the value into it
            // bitwise, so the wrapper keeps no link to where the value came from.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copy made by __CopyValue belongs to this wrapper, so it is flagged as owned and
        /// registered after the pointer constructor has stored its address.
        /// </summary>
        private ProAudioDevice(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Borrows memory owned elsewhere: nothing is allocated or registered here, and Dispose
        /// will not free it.
        /// </summary>
        protected ProAudioDevice(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at Zero, which Dispose later treats as nothing to
            // release.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProAudioDevice()
        {
            // Nothing in this class writes to the new block; the properties only read from it.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProAudioDevice()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has no work left, so finalization is turned
            // off.
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // Zero marks a wrapper that is already disposed or was built from null, so a repeat
            // call does nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProAudioDevice removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Memory borrowed through the pointer constructor is left for its owner to free.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }

        public ProDeviceType DeviceType
        {
            get
            {
                return ((__Internal*)__Instance)->deviceType;
            }
        }

        /// <summary>
        /// Read from the record's inline character array, as is the name.
        /// </summary>
        public string DeviceID
        {
            get
            {
                // The field's address, not its contents, goes to StringFromCString, so the text is
                // read from the bytes starting at offset 4.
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

        public ProAudioDeviceType AudioDeviceType
        {
            get
            {
                return ((__Internal*)__Instance)->audioDeviceType;
            }
        }

        public int ChannelCount
        {
            get
            {
                return ((__Internal*)__Instance)->channelCount;
            }
        }

        public int FormatCount
        {
            get
            {
                return ((__Internal*)__Instance)->formatCount;
            }
        }

        /// <summary>
        /// The first FormatCount entries of the record's inline array of formats.
        /// </summary>
        public NativeFixedArray<ProAudioFormat, ProAudioFormat.__Internal> Formats
        {
            get
            {
                // Each call passes the formatCount held in the record at that moment, together
                // with the address where the formats block begins.
                return new NativeFixedArray<ProAudioFormat, ProAudioFormat.__Internal>(ProAudioFormat.__CreateInstance, new IntPtr(&((__Internal*)__Instance)->formats), ((__Internal*)__Instance)->formatCount);
            }
        }

        /// <summary>
        /// The first ChannelCount entries of the record's inline array of channels.
        /// </summary>
        public NativeFixedArray<ProAudioChannel, ProAudioChannel.__Internal> Channels
        {
            get
            {
                // Pairs the channels block address with channelCount, read fresh on every call.
                return new NativeFixedArray<ProAudioChannel, ProAudioChannel.__Internal>(ProAudioChannel.__CreateInstance, new IntPtr(&((__Internal*)__Instance)->channels), ((__Internal*)__Instance)->channelCount);
            }
        }
    }
}
