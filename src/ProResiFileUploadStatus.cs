/*
 * Wraps an 8-byte native file-upload-status record of two 4-byte integers and manages who owns the
 * block. The same __Internal layout is embedded at offset 12 of the event-status record. Wrappers
 * made by the public or by-value constructor own an AllocHGlobal block and register it in
 * NativeToManagedMap; pointer wrappers borrow. Dispose unregisters, frees an owned block and
 * zeroes __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiFileUploadStatus : IDisposable
    {
        /// <summary>
        /// Two ints at offsets 0 and 4 fill the 8 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal int initialCount;

            [FieldOffset(4)]
            internal int currentCount;
        }

        /// <summary>
        /// Owned wrappers only, keyed by block address.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiFileUploadStatus> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiFileUploadStatus>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiFileUploadStatus __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiFileUploadStatus(native.ToPointer(), skipVTables);
        }

        internal static ProResiFileUploadStatus __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiFileUploadStatus(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // An 8-byte block receives a bitwise copy of the value.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiFileUploadStatus(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The copy is owned, so Dispose will free it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiFileUploadStatus(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at Zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiFileUploadStatus()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiFileUploadStatus()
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
            // Zero means already released, so a repeat call does nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiFileUploadStatus removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Borrowed memory is left alone.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
