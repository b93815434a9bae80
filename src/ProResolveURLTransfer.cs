/*
 * Wraps a 32-byte native record that holds a transfer type, an input buffer pointer with a size, a
 * resolved flag, and an output pointer with a size. The object can own a freshly allocated block,
 * own a copy of a given struct, or view a block passed by pointer. Ownership decides whether
 * Dispose frees the block. Only the record itself is managed here: the two buffers it points to
 * are neither allocated nor freed by this class.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using ProPresenterCore.ProCore.Interop;

namespace ProPresenterCore.ProCore.Interop
{
    public unsafe class ProResolveURLTransfer : IDisposable
    {
        /// <summary>
        /// Each 4-byte field fills the gap before the next 8-aligned pointer (4–7 before 8, and
        /// 20–23 before 24). That leaves no padding, so the Size is 32.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(4)]
            internal uint urlProtoSize;

            /// <summary>
            /// Holds a raw address only. Nothing in this class copies or frees what it points to.
            /// </summary>
            [FieldOffset(8)]
            internal global::System.IntPtr urlProtoBuffer;

            // bool
            [FieldOffset(16)]
            internal uint wasResolved;

            [FieldOffset(20)]
            internal uint resolvedUrlSize;

            [FieldOffset(24)]
            internal global::System.IntPtr resolvedUrl;
        }

        /// <summary>
        /// Registry of owned blocks for this type only, keyed by address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProResolveURLTransfer> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProResolveURLTransfer>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps the block without copying it. The returned object neither owns nor registers the
        /// block.
        /// </summary>
        internal static ProResolveURLTransfer __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProResolveURLTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProResolveURLTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResolveURLTransfer(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        private ProResolveURLTransfer(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResolveURLTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// Allocates 32 uncleared bytes, owns them and registers the address.
        /// </summary>
        public ProResolveURLTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResolveURLTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees only the 32-byte record. The buffers behind urlProtoBuffer and resolvedUrl are
        /// left untouched.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProResolveURLTransfer removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
