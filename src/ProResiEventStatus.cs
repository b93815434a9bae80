/*
 * Wraps a 28-byte native event-status record built from three enums, an embedded
 * file-upload-status record and two more enums. The class handles only the block's ownership; the
 * fields are reached through __Instance. Owning wrappers get their block from AllocHGlobal, or
 * from a bitwise copy of an __Internal value, and register in NativeToManagedMap. Pointer wrappers
 * borrow. The same __Internal layout is embedded at offset 8 of the transfer-event-status record.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiEventStatus : IDisposable
    {
        /// <summary>
        /// The size is 28 bytes: three 4-byte enums (12), the 8-byte embedded record (20), then two
        /// more 4-byte enums.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 28)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiStreamState currentState;

            [FieldOffset(4)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiStreamState requestedState;

            [FieldOffset(8)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiAccountStatus accountStatus;

            /// <summary>
            /// Embedded by value rather than as a pointer, so the upload-status record occupies
            /// offsets 12 through 19.
            /// </summary>
            [FieldOffset(12)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiFileUploadStatus.__Internal fileUploadStatus;

            [FieldOffset(20)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiErrorCode errorCodes;

            [FieldOffset(24)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiUploadHealth uploadHealth;
        }

        /// <summary>
        /// Holds owned wrappers by address; entries are removed in Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiEventStatus> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiEventStatus>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiEventStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiEventStatus(native.ToPointer(), skipVTables);
        }

        internal static ProResiEventStatus __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiEventStatus(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Copies the value, including its embedded upload status, into a new 28-byte block.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiEventStatus(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiEventStatus(void* native, bool skipVTables = false)
        {
            // A null pointer leaves the wrapper with __Instance at Zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiEventStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiEventStatus()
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
            // __Instance set to Zero at the end makes later calls return here.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiEventStatus removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // A borrowed block is not freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
