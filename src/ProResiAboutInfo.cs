/*
 * Gives a managed handle to a 32-byte native about-information record made of four pointer-sized
 * fields. No accessors are defined, so callers reach the data through __Instance. The same
 * __Internal layout is embedded at offset 8 of the transfer-about record. Owning wrappers, made by
 * the public or by-value constructor, allocate with AllocHGlobal and register in
 * NativeToManagedMap; pointer wrappers do neither. Dispose unregisters the wrapper, frees only an
 * owned block and zeroes __Instance.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Runtime.InteropServices;

    public unsafe class ProResiAboutInfo : IDisposable
    {
        /// <summary>
        /// Four 8-byte fields at offsets 0, 8, 16 and 24 make up the 32 bytes. Unlike the device
        /// records, nothing is stored inline between them.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr customerName;

            [FieldOffset(8)]
            internal global::System.IntPtr encoderName;

            [FieldOffset(16)]
            internal global::System.IntPtr encoderVersion;

            [FieldOffset(24)]
            internal global::System.IntPtr manageURL;
        }

        /// <summary>
        /// Holds owning wrappers keyed by their block address until Dispose removes them.
        /// </summary>
        internal static readonly ConcurrentDictionary<global::System.IntPtr, ProResiAboutInfo> NativeToManagedMap = new ConcurrentDictionary<global::System.IntPtr, ProResiAboutInfo>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        protected bool __ownsNativeInstance;

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProResiAboutInfo __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProResiAboutInfo(native.ToPointer(), skipVTables);
        }

        internal static ProResiAboutInfo __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProResiAboutInfo(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            // Allocates 32 bytes and copies the passed value into them bitwise.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret = native;
            return ret.ToPointer();
        }

        private ProResiAboutInfo(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProResiAboutInfo(void* native, bool skipVTables = false)
        {
            // Null leaves __Instance at Zero, so Dispose returns at once.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public ProResiAboutInfo()
        {
            // A new owned block is allocated but not filled in here.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProResiAboutInfo()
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
            // Once __Instance is Zero, a second Dispose or a later finalizer call does nothing.
            if (__Instance == global::System.IntPtr.Zero)
                return;
            ProResiAboutInfo removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            // Only a block this wrapper allocated is freed; a borrowed one is left alone.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = global::System.IntPtr.Zero;
        }
    }
}
