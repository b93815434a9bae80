/*
 * Holds a 24-byte native HTTP request record in unmanaged memory behind __Instance, with a static
 * map from each owned record's address to its wrapper. A wrapper either owns its block, allocated
 * by the public constructor or by copying an __Internal value, or borrows a pointer passed to the
 * protected constructor. Disposal unregisters the address and frees only owned blocks.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProHTTPRequestData : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProHTTPRequestData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProHTTPRequestData>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// method sits at offset 0, and url at 8 and body at 16 take 8 bytes each, filling the
        /// 24-byte record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProHTTPRequestMethod method;

            [FieldOffset(8)]
            internal global::System.IntPtr url;

            [FieldOffset(16)]
            internal global::System.IntPtr body;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProHTTPRequestData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProHTTPRequestData((void*) native, skipVTables);
        }

        internal static ProHTTPRequestData __CreateInstance(ProHTTPRequestData.__Internal native, bool skipVTables = false)
        {
            return new ProHTTPRequestData(native, skipVTables);
        }

        private static void* __CopyValue(ProHTTPRequestData.__Internal native)
        {
            // AllocHGlobal does not zero the block, and the next line overwrites all of it with
            // the caller's value.
            var ret = Marshal.AllocHGlobal(sizeof(ProHTTPRequestData.__Internal));
            *(ProHTTPRequestData.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProHTTPRequestData(ProHTTPRequestData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProHTTPRequestData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The block is not zeroed, so method, url and body are undefined until something writes
        /// them.
        /// </summary>
        public ProHTTPRequestData()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProHTTPRequestData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProHTTPRequestData()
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
            ProHTTPRequestData __dummy;
            // TryRemove tolerates a missing key, which is the case for wrappers built from a
            // borrowed pointer.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
