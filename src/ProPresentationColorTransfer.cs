/*
 * Wraps a 28-byte native record that holds a transfer type, an enabled flag, four float color
 * channels and a force-disable flag. An instance either allocates and owns a block, owns a copy of
 * a given struct, or views an existing pointer without owning it. Only owned blocks go into
 * NativeToManagedMap. There are no accessors, so values are set or read through __Internal at
 * __Instance. Dispose frees an owned block once and then zeroes the pointer.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop
{
    public unsafe class ProPresentationColorTransfer : IDisposable
    {
        /// <summary>
        /// Every field is 4 bytes, and the fields are packed back to back from 0 to 28. There is no
        /// padding and no pointer to align.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 28)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            // bool
            [FieldOffset(4)]
            internal uint isEnabled;

            /// <summary>
            /// Red, green, blue and alpha are consecutive floats at offsets 8, 12, 16 and 20.
            /// </summary>
            [FieldOffset(8)]
            internal float red;

            [FieldOffset(12)]
            internal float green;

            [FieldOffset(16)]
            internal float blue;

            [FieldOffset(20)]
            internal float alpha;

            // bool
            [FieldOffset(24)]
            internal uint forceDisable;
        }

        internal static readonly ConcurrentDictionary<IntPtr, ProPresentationColorTransfer> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProPresentationColorTransfer>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ProPresentationColorTransfer __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProPresentationColorTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProPresentationColorTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProPresentationColorTransfer(native, skipVTables);
        }

        /// <summary>
        /// Allocates 28 bytes and copies the given value into them. The private constructor that
        /// calls this takes ownership of the result.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        private ProPresentationColorTransfer(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the pointer as it is given. A null pointer leaves __Instance at zero and the
        /// object inert.
        /// </summary>
        protected ProPresentationColorTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The new block is not initialized, because AllocHGlobal does not clear it. Write every
        /// field before native code reads the record.
        /// </summary>
        public ProPresentationColorTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProPresentationColorTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the map entry before freeing the block, then zeroes __Instance so that a second
        /// call returns early.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProPresentationColorTransfer removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
