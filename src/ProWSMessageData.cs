/*
 * Wraps a 24-byte native message record made of a buffer pointer, a byte length and a data type,
 * kept in unmanaged memory. Allocating or copying owns the block and registers it in the static
 * address map, while wrapping a supplied pointer does neither. The three properties read and write
 * the native record directly, so setting them changes the memory at __Instance that anything else
 * reading it will see.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProWSMessageData : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProWSMessageData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProWSMessageData>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// buffer and length take 8 bytes each at offsets 0 and 8, and dataType sits at 16 within
        /// the 24-byte record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr buffer;

            [FieldOffset(8)]
            internal ulong length;

            [FieldOffset(16)]
            internal global::ProPresenterCore.ProCore.Interop.ProWSDataType dataType;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProWSMessageData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProWSMessageData((void*) native, skipVTables);
        }

        internal static ProWSMessageData __CreateInstance(ProWSMessageData.__Internal native, bool skipVTables = false)
        {
            return new ProWSMessageData(native, skipVTables);
        }

        private static void* __CopyValue(ProWSMessageData.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProWSMessageData.__Internal));
            *(ProWSMessageData.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProWSMessageData(ProWSMessageData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProWSMessageData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProWSMessageData()
        {
            // The block is not zeroed, so Buffer and Length hold leftover bytes until they are
            // set.
            __Instance = Marshal.AllocHGlobal(sizeof(ProWSMessageData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProWSMessageData()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProWSMessageData __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public IntPtr Buffer
        {
            get
            {
                return ((__Internal*)__Instance)->buffer;
            }

            // Stores only the pointer. The memory it names is neither copied nor freed by this
            // wrapper, so it must stay valid while the record refers to it.
            set
            {
                ((__Internal*)__Instance)->buffer = value;
            }
        }

        public ulong Length
        {
            get
            {
                return ((__Internal*)__Instance)->length;
            }

            // The setter does not check Length against Buffer, so keeping the two consistent is up
            // to the caller.
            set
            {
                ((__Internal*)__Instance)->length = value;
            }
        }

        public ProWSDataType DataType
        {
            get
            {
                return ((__Internal*)__Instance)->dataType;
            }

            // Writes the enum straight into offset 16 without checking its value.
            set
            {
                ((__Internal*)__Instance)->dataType = value;
            }
        }
    }
}
