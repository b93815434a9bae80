/*
 * Wraps a 36-byte native record pairing a transfer type and a 4-byte success value with an inline
 * copy of the event-status record. The class tracks ownership of the block and has no accessors.
 * An AllocHGlobal block, either empty or holding a copy of an __Internal value, is owned and
 * registered in NativeToManagedMap. A pointer passed in is only borrowed. Dispose removes the
 * entry, frees an owned block and zeroes __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiTransferEventStatus : IDisposable
    {
        /// <summary>
        /// 36 bytes is the 8 bytes of type and success plus the 28-byte embedded event status.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 36)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiTransferType type;

            [FieldOffset(4)]
            internal uint success;

            /// <summary>
            /// Stored inline, so its embedded upload-status record lands at offset 8 + 12 = 20 of
            /// this record.
            /// </summary>
            [FieldOffset(8)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiEventStatus.__Internal status;
        }

        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiTransferEventStatus> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiTransferEventStatus>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiTransferEventStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiTransferEventStatus(native.ToPointer(), skipVTables);
        }

        internal static ProResiTransferEventStatus __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiTransferEventStatus(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Copies all 36 bytes into a fresh block that this wrapper owns.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiTransferEventStatus(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiTransferEventStatus(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at Zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiTransferEventStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiTransferEventStatus()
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
            // After the first Dispose, every later call returns here.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiTransferEventStatus removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Borrowed memory stays with its owner.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
