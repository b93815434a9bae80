/*
 * Wraps a native record with a count followed by a small inline array of ranges, and exposes the
 * count and the ranges as properties over that memory. The ranges are not separate allocations:
 * Ranges builds its view from the address of the inline array inside this block. Any range
 * obtained from it therefore depends on this wrapper's block staying alive. The block is
 * allocated, copied or borrowed, and then released, the same way as in the other wrappers.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using __Delegate = global::System.Delegate;
    using __IntPtr = global::System.IntPtr;

    public unsafe class ProSuperscriptRangeData : global::System.IDisposable
    {
        /// <summary>
        /// The count at offset 0 is followed by an inline array of four 8-byte ranges at offset 4,
        /// 36 bytes in all, as the native side lays it out.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 36)]
        public struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal uint rangeCount;

            /// <summary>
            /// Entry i of the inline array starts at byte 4 + 8 × i. For example, entry 3 spans
            /// bytes 28 to 35, the last bytes of the record.
            /// </summary>
            [global::System.Runtime.InteropServices.FieldOffset(4)]
            internal fixed byte ranges[32];
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// Shared static map from address to wrapper, written only by the two owning constructors.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProSuperscriptRangeData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProSuperscriptRangeData>();

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProSuperscriptRangeData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProSuperscriptRangeData(native.ToPointer(), skipVTables);
        }

        internal static ProSuperscriptRangeData __CreateInstance(ProSuperscriptRangeData.__Internal native, bool skipVTables = false)
        {
            return new ProSuperscriptRangeData(native, skipVTables);
        }

        private static void* __CopyValue(ProSuperscriptRangeData.__Internal native)
        {
            // The copy takes the inline ranges along with the count, because they sit inside the
            // struct rather than behind a pointer.
            var ret = Marshal.AllocHGlobal(sizeof(ProSuperscriptRangeData.__Internal));
            *(ProSuperscriptRangeData.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProSuperscriptRangeData(ProSuperscriptRangeData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProSuperscriptRangeData(void* native, bool skipVTables = false)
        {
            // Wrapping a borrowed pointer skips both ownership and registration in
            // NativeToManagedMap.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProSuperscriptRangeData()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProSuperscriptRangeData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProSuperscriptRangeData()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the block, with the ranges it holds inline, when this wrapper allocated it.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProSuperscriptRangeData __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public uint RangeCount
        {
            get
            {
                return ((__Internal*)__Instance)->rangeCount;
            }

            // Setting the count changes how many entries Ranges reports on its next call; the
            // entries themselves are not touched.
            set
            {
                ((__Internal*)__Instance)->rangeCount = value;
            }
        }

        /// <summary>
        /// The first RangeCount entries of the record's inline array of ranges; each can be set
        /// through its own properties.
        /// </summary>
        public NativeFixedArray<ProSuperscriptRange, ProSuperscriptRange.__Internal> Ranges
        {
            get
            {
                // A new view is built on every get, from the inline array's address and the count,
                // cast to int, as it stands at that moment.
                return new NativeFixedArray<ProSuperscriptRange, ProSuperscriptRange.__Internal>(ProSuperscriptRange.__CreateInstance, new IntPtr(((__Internal*)__Instance)->ranges), (int) ((__Internal*)__Instance)->rangeCount);
            }
        }
    }
}
