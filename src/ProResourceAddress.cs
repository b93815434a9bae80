/*
 * Wraps a 96-byte native resource address that nests two UUID records and a full trigger address
 * record, kept in unmanaged memory behind __Instance. Copying an __Internal value or using the
 * public constructor yields an owned, registered block. Wrapping a raw pointer yields an unowned
 * one that is absent from the static map. Dispose unregisters, frees owned memory and clears the
 * pointer.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProResourceAddress : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProResourceAddress> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProResourceAddress>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// The offsets give resource 16 bytes, type and layer 4 each at 16 and 20, slot 16 bytes at
        /// 24, and the trigger record 56 bytes at 40, so 40 + 56 = 96.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 96)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal resource;

            [FieldOffset(16)]
            internal global::ProPresenterCore.ProCore.Interop.ProResourceType type;

            [FieldOffset(20)]
            internal global::ProPresenterCore.ProCore.Interop.ProLayerIndex layer;

            [FieldOffset(24)]
            internal global::ProPresenterCore.ProCore.Interop.ProUUID.__Internal slot;

            [FieldOffset(40)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerAddress.__Internal trigger;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResourceAddress __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResourceAddress((void*) native, skipVTables);
        }

        internal static ProResourceAddress __CreateInstance(ProResourceAddress.__Internal native, bool skipVTables = false)
        {
            return new ProResourceAddress(native, skipVTables);
        }

        /// <summary>
        /// The assignment copies all 96 bytes into the new block, nested UUIDs and trigger
        /// included. Pointers inside the trigger record are copied, not what they point to.
        /// </summary>
        private static void* __CopyValue(ProResourceAddress.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProResourceAddress.__Internal));
            *(ProResourceAddress.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        /// <summary>
        /// The caller's struct is left untouched, and this wrapper owns only the copy.
        /// </summary>
        private ProResourceAddress(ProResourceAddress.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResourceAddress(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProResourceAddress()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProResourceAddress.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResourceAddress()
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
            ProResourceAddress __dummy;
            // Removal comes before FreeHGlobal, so the map entry goes away before its address can
            // be handed out by another allocation.
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
