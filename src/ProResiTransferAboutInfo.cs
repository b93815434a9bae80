/*
 * Wraps a 40-byte native record pairing a transfer type and a 4-byte success value with an inline
 * copy of the about-information record. Only ownership is managed here; the fields are reached
 * through __Instance. Wrappers made by the public constructor or from an __Internal value own an
 * AllocHGlobal block and register it in NativeToManagedMap. Pointer wrappers borrow. Dispose drops
 * the entry, frees owned memory and zeroes __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiTransferAboutInfo : IDisposable
    {
        /// <summary>
        /// Size 40 is 8 bytes of type and success plus the 32-byte embedded about-info record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 40)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiTransferType type;

            /// <summary>
            /// An unsigned 4-byte value, not a managed bool, to keep the native width.
            /// </summary>
            [FieldOffset(4)]
            internal uint success;

            /// <summary>
            /// Stored by value, so its four pointer fields sit at offsets 8, 16, 24 and 32 of this
            /// record.
            /// </summary>
            [FieldOffset(8)]
            internal global::ProPresenterCore.ProCore.Interop.ProResiAboutInfo.__Internal aboutInfo;
        }

        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiTransferAboutInfo> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiTransferAboutInfo>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiTransferAboutInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiTransferAboutInfo(native.ToPointer(), skipVTables);
        }

        internal static ProResiTransferAboutInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiTransferAboutInfo(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Copies all 40 bytes, the embedded record included, into a new owned block.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiTransferAboutInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiTransferAboutInfo(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at Zero, which Dispose skips.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiTransferAboutInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiTransferAboutInfo()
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
            // Repeat calls return here once __Instance has been zeroed.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiTransferAboutInfo removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Only owned memory is freed.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
