/*
 * Wraps a 24-byte native record holding a transfer type, a width, a height and a pixel pointer in
 * a disposable managed object. An instance either allocates and owns a new unmanaged block, owns a
 * copy of a struct value it is given, or views a block passed by pointer without owning it. Only
 * the owning paths register the block in NativeToManagedMap. The four properties read and write
 * straight through __Instance, so native code holding the same address sees every change. Dispose
 * unregisters the block, frees it if owned and zeroes __Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop
{
    public unsafe class ProClientImageTransfer : IDisposable
    {
        /// <summary>
        /// Explicit offsets fix the layout to match the native record byte for byte. Width and
        /// height end at 12, so bytes 12–15 are padding, pixels starts 8-aligned at 16, and the
        /// total Size is 24.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal global::ProPresenterCore.ProCore.Interop.ProTriggerTransferType type;

            [FieldOffset(4)]
            internal uint width;

            [FieldOffset(8)]
            internal uint height;

            [FieldOffset(16)]
            internal global::System.IntPtr pixels;
        }

        /// <summary>
        /// Maps each owned unmanaged block to its wrapper and is shared by all instances of this
        /// class. Entries are added only by the two allocating constructors and removed in Dispose.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ProClientImageTransfer> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProClientImageTransfer>();

        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        /// <summary>
        /// Decides whether Dispose frees the block. It is set only where this object allocated
        /// __Instance itself.
        /// </summary>
        protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the unmanaged record. It is zero after Dispose, or when the object was
        /// wrapped from a null pointer.
        /// </summary>
        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// Wraps an existing native block without copying it, owning it or registering it, so the
        /// caller stays responsible for freeing it.
        /// </summary>
        internal static ProClientImageTransfer __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProClientImageTransfer(native.ToPointer(), skipVTables);
        }

        internal static ProClientImageTransfer __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProClientImageTransfer(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes (24) with AllocHGlobal and copies the struct into
        /// them. The owning wrapper releases the block only through Dispose.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)ret.ToPointer() = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor so __Instance is set first, then marks the copy owned
        /// and uses that address as the map key.
        /// </summary>
        private ProClientImageTransfer(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, so a later Dispose does nothing.
        /// </summary>
        protected ProClientImageTransfer(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProClientImageTransfer()
        {
            // AllocHGlobal does not clear memory, so every field holds unspecified bytes until it
            // is set.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProClientImageTransfer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running for an object that is already released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The same steps run for both the disposing and the finalizer call. Zeroing __Instance at
        /// the end makes any repeat call return at once, so an owned block is freed only once.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProClientImageTransfer removed;
            // The entry is removed before the memory is freed, so the map never holds a freed
            // address. For a non-owned view there is normally no entry, and TryRemove just returns
            // false.
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Each property casts __Instance to the struct pointer and works on the native field in
        /// place, with no cached copy. Every property needs a live, non-zero __Instance.
        /// </summary>
        public ProTriggerTransferType Type
        {
            get
            {
                return ((__Internal*)__Instance)->type;
            }

            set
            {
                ((__Internal*)__Instance)->type = value;
            }
        }

        public uint Width
        {
            get
            {
                return ((__Internal*)__Instance)->width;
            }

            set
            {
                ((__Internal*)__Instance)->width = value;
            }
        }

        public uint Height
        {
            get
            {
                return ((__Internal*)__Instance)->height;
            }

            set
            {
                ((__Internal*)__Instance)->height = value;
            }
        }

        /// <summary>
        /// The image's pixels; they are not copied, so they must outlive the call they are passed to.
        /// </summary>
        public IntPtr Pixels
        {
            get
            {
                return ((__Internal*)__Instance)->pixels;
            }

            set
            {
                ((__Internal*)__Instance)->pixels = value;
            }
        }
    }
}
