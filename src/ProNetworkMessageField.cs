/*
 * Wraps a 24-byte native message field made of an embedded id record followed by a value pointer.
 * There are no field accessors; the class only manages the block's lifetime. It can allocate a
 * fresh owned block, copy a given record into one, or wrap an address owned elsewhere. Only the
 * first two kinds are tracked in the static address map and freed.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using __Delegate = global::System.Delegate;
    using __IntPtr = global::System.IntPtr;

    public unsafe class ProNetworkMessageField : global::System.IDisposable
    {
        /// <summary>
        /// The value pointer starts at byte 16, so the id record is given the first 16 bytes.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal ProUUID.__Internal id;

            [global::System.Runtime.InteropServices.FieldOffset(16)]
            internal global::System.IntPtr value;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// One dictionary is shared across all instances and threads. Assigning through the indexer
        /// replaces any earlier wrapper registered for the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProNetworkMessageField> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProNetworkMessageField>();

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProNetworkMessageField __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProNetworkMessageField(native.ToPointer(), skipVTables);
        }

        internal static ProNetworkMessageField __CreateInstance(ProNetworkMessageField.__Internal native, bool skipVTables = false)
        {
            return new ProNetworkMessageField(native, skipVTables);
        }

        private static void* __CopyValue(ProNetworkMessageField.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProNetworkMessageField.__Internal));
            *(ProNetworkMessageField.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProNetworkMessageField(ProNetworkMessageField.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProNetworkMessageField(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            // The block is borrowed: __ownsNativeInstance stays false, so Dispose will not free
            // it.
            __Instance = new global::System.IntPtr(native);
        }

        public ProNetworkMessageField()
        {
            // The new block is uninitialised, because AllocHGlobal does not zero it.
            __Instance = Marshal.AllocHGlobal(sizeof(ProNetworkMessageField.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProNetworkMessageField()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Explicit disposal and finalization both take this path. Whichever runs first clears
        /// __Instance, so the other returns immediately.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProNetworkMessageField __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
