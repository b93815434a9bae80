/*
 * Wraps a 16-byte native record that holds a data pointer and an int size. It uses the same
 * ownership scheme as the other transfer wrappers: allocate and own a block, copy a struct into an
 * owned block, or view a given pointer without owning it. No properties are exposed, so the fields
 * are reached only through __Internal at __Instance. Dispose unregisters the address, frees it if
 * owned and zeroes __Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop
{
    public unsafe class ProDataOut : IDisposable
    {
        /// <summary>
        /// The pointer at 0 and the int at 8 leave 4 bytes of trailing padding, which makes the
        /// Size 16.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr data;

            [FieldOffset(8)]
            internal int dataSize;
        }

        /// <summary>
        /// Holds only blocks allocated by this class. Views wrapped from a pointer are never added.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProDataOut> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProDataOut>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static ProDataOut __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProDataOut(native.ToPointer(), skipVTables);
        }

        internal static ProDataOut __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProDataOut(native, skipVTables);
        }

        /// <summary>
        /// Copies the 16-byte struct into a fresh AllocHGlobal block, which the new wrapper then
        /// owns.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        private ProDataOut(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Creates a non-owning view. The owned flag stays false, so Dispose will not free the
        /// caller's memory.
        /// </summary>
        protected ProDataOut(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProDataOut()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProDataOut()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Once __Instance is zero, every later call returns immediately, including the
        /// finalizer's. Only the 16-byte record is freed, never the memory that data refers to.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProDataOut removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
