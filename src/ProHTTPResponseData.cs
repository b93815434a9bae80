/*
 * Keeps a 16-byte native HTTP response record in unmanaged memory and tracks owned records in a
 * static address-to-wrapper map. The two __CreateInstance factories choose the path: a raw pointer
 * is wrapped as it is and stays unowned, while an __Internal value is copied into a new owned
 * block. Dispose and the finalizer share Dispose(bool), which frees only owned blocks.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProHTTPResponseData : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProHTTPResponseData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProHTTPResponseData>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// status and contentType take the first 8 bytes, and the response pointer takes the last
        /// 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProHTTPResponseStatusCode status;

            [FieldOffset(4)]
            internal global::ProPresenterCore.ProCore.Interop.ProHTTPContentType contentType;

            [FieldOffset(8)]
            internal global::System.IntPtr response;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// The resulting wrapper neither registers itself nor takes ownership, so the native block
        /// must outlive the wrapper and is never freed by it.
        /// </summary>
        internal static ProHTTPResponseData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProHTTPResponseData((void*) native, skipVTables);
        }

        internal static ProHTTPResponseData __CreateInstance(ProHTTPResponseData.__Internal native, bool skipVTables = false)
        {
            return new ProHTTPResponseData(native, skipVTables);
        }

        private static void* __CopyValue(ProHTTPResponseData.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProHTTPResponseData.__Internal));
            *(ProHTTPResponseData.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProHTTPResponseData(ProHTTPResponseData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProHTTPResponseData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProHTTPResponseData()
        {
            // Each newly allocated address maps to this wrapper, and the indexer replaces any
            // stale entry with the same address.
            __Instance = Marshal.AllocHGlobal(sizeof(ProHTTPResponseData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProHTTPResponseData()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted, so the explicit and finalizer paths do the same
        /// work.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProHTTPResponseData __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
