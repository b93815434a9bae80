/*
 * Wraps a 16-byte native record of two pointers, a key at offset 0 and a value at offset 8, in a
 * disposable managed object. A wrapper can allocate and own a fresh block, copy a given record
 * into a new owned block, or point at memory owned elsewhere. Only the owned blocks are entered in
 * the shared address map and freed. Dispose and the finalizer share one teardown path, which
 * clears the address so the teardown runs at most once.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using __Delegate = global::System.Delegate;
    using __IntPtr = global::System.IntPtr;

    public unsafe class ProAnalyticProperty : global::System.IDisposable
    {
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr key;

            [global::System.Runtime.InteropServices.FieldOffset(8)]
            internal global::System.IntPtr value;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// Static, thread-safe lookup from native address to wrapper, shared by every
        /// ProAnalyticProperty. The owning constructors add entries, and Dispose removes them.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAnalyticProperty> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProAnalyticProperty>();

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProAnalyticProperty __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProAnalyticProperty(native.ToPointer(), skipVTables);
        }

        internal static ProAnalyticProperty __CreateInstance(ProAnalyticProperty.__Internal native, bool skipVTables = false)
        {
            return new ProAnalyticProperty(native, skipVTables);
        }

        /// <summary>
        /// Allocates exactly sizeof(__Internal), 16 bytes, and copies the struct in by value, so
        /// the new block does not depend on the caller's copy.
        /// </summary>
        private static void* __CopyValue(ProAnalyticProperty.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProAnalyticProperty.__Internal));
            *(ProAnalyticProperty.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProAnalyticProperty(ProAnalyticProperty.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProAnalyticProperty(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero, which later makes Dispose return at once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProAnalyticProperty()
        {
            // AllocHGlobal does not clear memory, so key and value hold arbitrary bytes until they
            // are written.
            __Instance = Marshal.AllocHGlobal(sizeof(ProAnalyticProperty.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProAnalyticProperty()
        {
            Dispose(disposing: false);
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
            ProAnalyticProperty __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing the address makes a second Dispose, or the finalizer after an explicit
            // Dispose, return at the first check.
            __Instance = IntPtr.Zero;
        }
    }
}
