/*
 * Wraps one 516-byte native device record in unmanaged memory and keeps a per-class map from
 * native address to wrapper. A record is either allocated and owned here, by the public
 * constructor or by copying an __Internal value, or wrapped from an existing pointer without
 * ownership. Dispose removes the map entry, frees the block only when it is owned, and zeroes the
 * pointer so that later calls do nothing.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProDevice : IDisposable
    {
        protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances and threads. Only the two allocating constructors add entries,
        /// so a wrapper built from a raw pointer is not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProDevice> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProDevice>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// The explicit offsets leave 256 bytes from deviceID at 4 to name at 260, and another 256
        /// bytes from name to the 516-byte end.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 516)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProDeviceType deviceType;

            [FieldOffset(4)]
            internal global::System.IntPtr deviceID;

            [FieldOffset(260)]
            internal global::System.IntPtr name;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProDevice __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProDevice((void*) native, skipVTables);
        }

        internal static ProDevice __CreateInstance(ProDevice.__Internal native, bool skipVTables = false)
        {
            return new ProDevice(native, skipVTables);
        }

        private static void* __CopyValue(ProDevice.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProDevice.__Internal));
            *(ProDevice.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first and sets __Instance to the fresh copy, so ownership
        /// and registration apply to that copy and not to the caller's struct.
        /// </summary>
        private ProDevice(ProDevice.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProDevice(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProDevice()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProDevice.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProDevice()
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
            ProDevice __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // Zeroing the pointer makes any repeated Dispose return at the first check.
            __Instance = IntPtr.Zero;
        }
    }
}
