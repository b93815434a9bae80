/*
 * Mirrors an 8-byte native record of a transfer type and a uint success value in unmanaged memory.
 * A wrapper owns its block when it allocated or copied it, and is then listed in a static map from
 * native address to wrapper. A wrapper around a supplied pointer is neither owned nor listed.
 * Dispose, whether called directly or reached from the finalizer, unregisters the address, frees
 * owned memory and clears __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProResiTransfer : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProResiTransfer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProResiTransfer>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// success is stored as a raw uint at offset 4, and the class reads neither field itself.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiTransferType type;

            [FieldOffset(4)]
            internal uint success;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Casting to void* routes to the protected constructor, which stores the address without
        /// registering or owning it.
        /// </summary>
        internal static ProResiTransfer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiTransfer((void*) native, skipVTables);
        }

        internal static ProResiTransfer __CreateInstance(ProResiTransfer.__Internal native, bool skipVTables = false)
        {
            return new ProResiTransfer(native, skipVTables);
        }

        private static void* __CopyValue(ProResiTransfer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProResiTransfer.__Internal));
            *(ProResiTransfer.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProResiTransfer(ProResiTransfer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProResiTransfer()
        {
            // sizeof of the explicit-layout struct is 8, matching the declared Size.
            __Instance = Marshal.AllocHGlobal(sizeof(ProResiTransfer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiTransfer()
        {
            Dispose(false);
        }

        /// <summary>
        /// SuppressFinalize follows the cleanup, so the finalizer is skipped once the block is
        /// released.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProResiTransfer __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
