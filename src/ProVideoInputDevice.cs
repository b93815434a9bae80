/*
 * Wraps a 23464-byte native video-input record and exposes its fields as read-only properties that
 * read directly from the block at __Instance. The first 516 bytes use the same offsets as the
 * audio-device record: the device type, then 256-byte ID and name texts. The block from 6696 to
 * the end repeats that record's 384-byte formats and 16384-byte channels areas. Text properties
 * pass the address of an inline character array to StringFromCString, and array properties pair an
 * inline array's address with a count read from the same record. Ownership works as in the other
 * wrappers: allocated or copied blocks are registered and freed by Dispose, and borrowed pointers
 * are not.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    /// <summary>Describes a video input device.</summary>
    public unsafe class ProVideoInputDevice : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 23464)]
        public struct __Internal
        {
            /// <summary>Device type.</summary>
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType;

            /// <summary>
            /// The ID text fills the 256 bytes from offset 4 to 260, and name fills 260 to 516;
            /// only these fields' addresses are used.
            /// </summary>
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

            /// <summary>
            /// deviceName, vendorID, modelName and serialNumber each take a 256-byte inline text
            /// area, starting at 528, 784, 1040 and 1296.
            /// </summary>
            [FieldOffset(528)]
            internal global::System.IntPtr deviceName;

            [FieldOffset(784)]
            internal global::System.IntPtr vendorID;

            [FieldOffset(1040)]
            internal global::System.IntPtr modelName;

            [FieldOffset(1296)]
            internal global::System.IntPtr serialNumber;

            /// <summary>
            /// modes starts an inline array from 1552 up to 6672, which is 5120 bytes.
            /// </summary>
            [FieldOffset(1552)]
            internal global::System.IntPtr modes;

            /// <summary>
            /// Four 4-byte flags sit at 6672, 6676, 6680 and 6684, and the getters turn each into a
            /// bool.
            /// </summary>
            [FieldOffset(6672)]
            internal uint isActive;

            [FieldOffset(6676)]
            internal uint hasSignal;

            [FieldOffset(6680)]
            internal uint supportsAutoModeSelection;

            [FieldOffset(6684)]
            internal uint supportsAudio;

            [FieldOffset(6688)]
            internal int audioChannelCount;

            [FieldOffset(6692)]
            internal int audioFormatCount;

            /// <summary>
            /// audioFormats spans 6696 to 7079 (384 bytes), and audioChannels runs from 7080 to the
            /// end (23464 − 7080 = 16384 bytes).
            /// </summary>
            [FieldOffset(6696)]
            internal global::System.IntPtr audioFormats;

            [FieldOffset(7080)]
            internal global::System.IntPtr audioChannels;
        }

        /// <summary>
        /// Maps an owned block's address to its wrapper; pointer wrappers are never entered.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProVideoInputDevice> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProVideoInputDevice>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProVideoInputDevice __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProVideoInputDevice(native.ToPointer(), skipVTables);
        }

        internal static ProVideoInputDevice __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProVideoInputDevice(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Allocates the full 23464 bytes and copies the value bitwise, inline arrays included.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProVideoInputDevice(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The copy belongs to this wrapper, so Dispose will free it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProVideoInputDevice(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at Zero, which Dispose treats as nothing to release.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProVideoInputDevice()
        {
            // The allocated block is owned, and nothing in this class writes to it.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProVideoInputDevice()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the block is released explicitly, the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // Zero marks a disposed or null wrapper, which makes repeat calls do nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProVideoInputDevice removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // A borrowed block is left for its owner to free.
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
        /// Read from the record's inline character array, as are the other names.
        /// </summary>
        public string DeviceID
        {
            get
            {
                // Passes the address of the text at offset 4, not the field's value.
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
                return ((__Internal*)__Instance)->modeCount;
            }
        }

        public int CurrentMode
        {
            get
            {
                // Returned exactly as stored in the record.
                return ((__Internal*)__Instance)->currentMode;
            }
        }

        public string DeviceName
        {
            get
            {
                // Reads the text from the 256-byte area at offset 528; the next three properties
                // follow the same pattern at 784, 1040 and 1296.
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
                // modeCount is read from the record on every call, so each call passes the count
                // held at that moment.
                return new NativeFixedArray<ProVideoMode, ProVideoMode.__Internal>(ProVideoMode.__CreateInstance, new IntPtr(&((__Internal*)__Instance)->modes), ((__Internal*)__Instance)->modeCount);
            }
        }

        public bool IsActive
        {
            get
            {
                // Any nonzero value reads as true, so a stored 2 gives true just as 1 does.
                return ((__Internal*)__Instance)->isActive != 0;
            }
        }

        public bool HasSignal
        {
            get
            {
                return ((__Internal*)__Instance)->hasSignal != 0;
            }
        }

        public bool SupportsAutoModeSelection
        {
            get
            {
                return ((__Internal*)__Instance)->supportsAutoModeSelection != 0;
            }
        }

        public bool SupportsAudio
        {
            get
            {
                return ((__Internal*)__Instance)->supportsAudio != 0;
            }
        }

        public int AudioChannelCount
        {
            get
            {
                return ((__Internal*)__Instance)->audioChannelCount;
            }
        }

        public int AudioFormatCount
        {
            get
            {
                return ((__Internal*)__Instance)->audioFormatCount;
            }
        }

        public NativeFixedArray<ProAudioFormat, ProAudioFormat.__Internal> AudioFormats
        {
            get
            {
                // Pairs the audioFormats address with audioFormatCount from the same record, read
                // fresh on every call.
                return new NativeFixedArray<ProAudioFormat, ProAudioFormat.__Internal>(ProAudioFormat.__CreateInstance, new IntPtr(&((__Internal*)__Instance)->audioFormats), ((__Internal*)__Instance)->audioFormatCount);
            }
        }

        public NativeFixedArray<ProAudioChannel, ProAudioChannel.__Internal> AudioChannels
        {
            get
            {
                // Uses audioChannelCount as the length of the audioChannels block starting at
                // offset 7080.
                return new NativeFixedArray<ProAudioChannel, ProAudioChannel.__Internal>(ProAudioChannel.__CreateInstance, new IntPtr(&((__Internal*)__Instance)->audioChannels), ((__Internal*)__Instance)->audioChannelCount);
            }
        }
    }
}
