/*
 * Wraps a 24-byte unmanaged record holding a request type, an image pointer and an image byte
 * count. Owning instances get their block from AllocHGlobal and are registered in
 * NativeToManagedMap under its address. Instances built from an existing pointer only reference
 * it, and disposing them leaves that memory in place.
 */
using System;

namespace ProPresenterCore.ProCore.Interop
{
    #region Dependencies

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    
    #endregion

    public unsafe class ProImageRequestTransfer : IDisposable
    {
        /// <summary>
        /// type sits at offset 0 and image at offset 8. imageSize at 16 takes four bytes, so the
        /// size of 24 leaves bytes 20 to 23 unused. The image and imageSize types match the pointer
        /// and length that ImageHelper.Encode fills in.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal ProImageRequestTransferType type;

            [FieldOffset(8)]
            internal IntPtr image;

            [FieldOffset(16)]
            internal uint imageSize;
        }
        
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        /// <summary>
        /// Shared static table keyed by native address. Only owning instances add themselves and
        /// Dispose removes the entry, so looking up an owned pointer finds its wrapper until it is
        /// disposed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProImageRequestTransfer> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProImageRequestTransfer>();

        protected bool __ownsNativeInstance;

        internal static ProImageRequestTransfer __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProImageRequestTransfer((void*) native, skipVTables);
        }

        internal static ProImageRequestTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProImageRequestTransfer(native, skipVTables);
        }

        /// <summary>
        /// Allocates a block the size of the struct and copies the value into it; the constructor
        /// that calls this takes ownership of the result.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return (void*) ret;
        }

        private ProImageRequestTransfer(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProImageRequestTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProImageRequestTransfer()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProImageRequestTransfer()
        {
            Dispose(false);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProImageRequestTransfer ignored;
            NativeToManagedMap.TryRemove(__Instance, out ignored);
            // A wrapper over borrowed memory skips the free, so disposing it leaves the native
            // record intact.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
        
        
        
        
        public IntPtr __Instance { get; protected set; }

        

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
