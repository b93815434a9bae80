/*
 * Wraps a 56-byte native trigger address made of two UUID records, a client id, a client data
 * pointer and a handle, kept in unmanaged memory. A wrapper owns its block and registers it in a
 * static address map when it allocated the block or copied an __Internal value. Otherwise it only
 * refers to a supplied pointer. Dispose clears the entry, frees owned memory and zeroes
 * __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProTriggerAddress : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTriggerAddress> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProTriggerAddress>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// cue and action take 16 bytes each, clientId takes 4 bytes at 32 with padding to 40,
        /// clientData takes 8 bytes at 40, and handle takes 8 bytes at 48, ending at 56.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 56)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal cue;

            [FieldOffset(16)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal action;

            [FieldOffset(32)]
            internal int clientId;

            [FieldOffset(40)]
            internal global::System.IntPtr clientData;

            [FieldOffset(48)]
            internal ulong handle;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProTriggerAddress __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProTriggerAddress((void*) native, skipVTables);
        }

        internal static ProTriggerAddress __CreateInstance(ProTriggerAddress.__Internal native, bool skipVTables = false)
        {
            return new ProTriggerAddress(native, skipVTables);
        }

        /// <summary>
        /// clientData is copied as an address only, so the data it points to is shared with the
        /// source.
        /// </summary>
        private static void* __CopyValue(ProTriggerAddress.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProTriggerAddress.__Internal));
            *(ProTriggerAddress.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProTriggerAddress(ProTriggerAddress.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProTriggerAddress(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The raw block is not zeroed, so both UUIDs and the handle hold leftover bytes until
        /// written.
        /// </summary>
        public ProTriggerAddress()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProTriggerAddress.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProTriggerAddress()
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
            // Only the removal matters here, and the removed wrapper returned in __dummy is
            // discarded.
            ProTriggerAddress __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
