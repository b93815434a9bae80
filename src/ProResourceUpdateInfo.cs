/*
 * Wraps a 4-byte native record that holds only an update type, stored in unmanaged memory. Owned
 * wrappers, from the public constructor or a copied __Internal value, allocate the block and
 * register in a static map keyed by native address. Wrappers built from a raw pointer leave both
 * ownership and the map alone. Dispose unregisters, frees owned memory and zeroes __Instance so
 * that repeated calls return early.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProResourceUpdateInfo : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProResourceUpdateInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProResourceUpdateInfo>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// The record is exactly the type field, so sizeof gives 4 bytes for every allocation
        /// below.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResourceUpdateType type;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// No lookup in NativeToManagedMap happens here, so two calls with one pointer yield two
        /// separate wrappers.
        /// </summary>
        internal static ProResourceUpdateInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResourceUpdateInfo((void*) native, skipVTables);
        }

        internal static ProResourceUpdateInfo __CreateInstance(ProResourceUpdateInfo.__Internal native, bool skipVTables = false)
        {
            return new ProResourceUpdateInfo(native, skipVTables);
        }

        private static void* __CopyValue(ProResourceUpdateInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProResourceUpdateInfo.__Internal));
            *(ProResourceUpdateInfo.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProResourceUpdateInfo(ProResourceUpdateInfo.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Set after the chained constructor has stored the copy's address, so the flag covers
            // the block that __CopyValue allocated.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResourceUpdateInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProResourceUpdateInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProResourceUpdateInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Runs only for wrappers not already disposed through Dispose(), which suppresses
        /// finalization.
        /// </summary>
        ~ProResourceUpdateInfo()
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
            ProResourceUpdateInfo __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
