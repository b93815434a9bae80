/*
 * Wraps a 16-byte native destination-group record of two pointer-sized fields at offsets 0 and 8.
 * The class manages only who owns the unmanaged block and offers no field accessors. Blocks
 * allocated by the public constructor or copied from an __Internal value are owned and registered
 * in NativeToManagedMap. A wrapper around an existing pointer only borrows it. Dispose removes the
 * entry, frees owned memory and zeroes __Instance so later calls do nothing.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiDestinationGroup : IDisposable
    {
        /// <summary>
        /// Two 8-byte fields give the 16-byte size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr id;

            [FieldOffset(8)]
            internal global::System.IntPtr name;
        }

        /// <summary>
        /// Keyed by block address; it holds only owning wrappers, and only until they are disposed.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiDestinationGroup> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiDestinationGroup>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiDestinationGroup __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiDestinationGroup(native.ToPointer(), skipVTables);
        }

        internal static ProResiDestinationGroup __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiDestinationGroup(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Copies the value bitwise into a new 16-byte block that this wrapper will own.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiDestinationGroup(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marked as owned so Dispose frees the copy.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiDestinationGroup(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at Zero, which Dispose treats as already released.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiDestinationGroup()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiDestinationGroup()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            // Makes repeated disposal harmless, because __Instance is zeroed at the end of the
            // first call.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiDestinationGroup removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Borrowed memory is not freed here.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
