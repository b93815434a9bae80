/*
 * Wraps an 8-byte native record of two unsigned 32-bit indices, a start and an end, and exposes
 * both as properties that read and write the record in place. An instance is either allocated and
 * owned here or laid over memory owned elsewhere. In the second case, disposing the wrapper leaves
 * that memory untouched.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using __Delegate = global::System.Delegate;
    using __IntPtr = global::System.IntPtr;

    public unsafe class ProSuperscriptRange : global::System.IDisposable
    {
        /// <summary>
        /// startIndex takes bytes 0 to 3 and endIndex bytes 4 to 7. Four such records fill the
        /// 32-byte inline array of ProSuperscriptRangeData.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal uint startIndex;

            [global::System.Runtime.InteropServices.FieldOffset(4)]
            internal uint endIndex;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProSuperscriptRange> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProSuperscriptRange>();

        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static ProSuperscriptRange __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Produces a non-owning wrapper over an existing range, so that memory must outlive
            // the wrapper, and Dispose will not free it.
            return new ProSuperscriptRange(native.ToPointer(), skipVTables);
        }

        internal static ProSuperscriptRange __CreateInstance(ProSuperscriptRange.__Internal native, bool skipVTables = false)
        {
            return new ProSuperscriptRange(native, skipVTables);
        }

        private static void* __CopyValue(ProSuperscriptRange.__Internal native)
        {
            // Allocates 8 bytes and copies both indices in, giving the new wrapper a block of its
            // own that does not depend on the argument.
            var ret = Marshal.AllocHGlobal(sizeof(ProSuperscriptRange.__Internal));
            *(ProSuperscriptRange.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private ProSuperscriptRange(ProSuperscriptRange.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProSuperscriptRange(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProSuperscriptRange()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProSuperscriptRange.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProSuperscriptRange()
        {
            Dispose(disposing: false);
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
            ProSuperscriptRange __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        public uint StartIndex
        {
            get
            {
                // Reads and writes go straight to native memory, so __Instance must be non-zero.
                // After Dispose, the wrapper must not be used.
                return ((__Internal*)__Instance)->startIndex;
            }

            set
            {
                ((__Internal*)__Instance)->startIndex = value;
            }
        }

        public uint EndIndex
        {
            get
            {
                // No relation between the two indices is enforced here. For example, StartIndex 5
                // with EndIndex 2 is stored as given.
                return ((__Internal*)__Instance)->endIndex;
            }

            set
            {
                ((__Internal*)__Instance)->endIndex = value;
            }
        }
    }
}
