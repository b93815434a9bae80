/*
 * Keeps a 4-byte native trigger transfer record, just a type field, in unmanaged memory. The
 * pointer factory wraps foreign memory without owning it. The struct factory and the public
 * constructor allocate, own and register a block in the static address-to-wrapper map. Dispose
 * removes the entry, frees owned blocks and zeroes __Instance, which makes further calls no-ops.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProTriggerTransfer : IDisposable
    {
        protected int __PointerAdjustment;
        /// <summary>
        /// A ConcurrentDictionary lets constructors and Dispose on different threads add and remove
        /// entries without outside locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTriggerTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTriggerTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProTriggerTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProTriggerTransfer((void*) native, skipVTables);
        }

        /// <summary>
        /// Unlike the pointer overload, this one produces a wrapper that owns its copy, and the
        /// copy is freed by Dispose or, failing that, by the finalizer.
        /// </summary>
        internal static ProTriggerTransfer __CreateInstance(ProTriggerTransfer.__Internal native, bool skipVTables = false)
        {
            return new ProTriggerTransfer(native, skipVTables);
        }

        private static void* __CopyValue(ProTriggerTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProTriggerTransfer.__Internal));
            *(ProTriggerTransfer.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProTriggerTransfer(ProTriggerTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProTriggerTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProTriggerTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProTriggerTransfer.__Internal));
            __ownsNativeInstance = true;
            // The indexer overwrites, so an address reused after a free maps to the newest
            // wrapper.
            NativeToManagedMap[__Instance] = this;
        }

        ~ProTriggerTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is ignored, so both paths free owned memory the same way.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProTriggerTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
