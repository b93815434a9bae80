/*
 * Wraps an 80-byte native video mode record in unmanaged memory and exposes its fields through
 * read-only properties that dereference __Instance on every call. Owned records come from the
 * public constructor or a copied __Internal value and are registered in a static address map.
 * Records around a supplied pointer are borrowed. Dispose unregisters, frees owned memory and
 * clears the pointer, after which the getters have no record to read.
 */
namespace ProPresenterCore.ProCore.Interop
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe class ProVideoMode : IDisposable
    {
        protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoMode> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVideoMode>();
        protected void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// name starts at offset 16, which leaves 64 bytes to the end of the 80-byte record.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 80)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal int width;

            [FieldOffset(4)]
            internal int height;

            [FieldOffset(8)]
            internal float frameRate;

            [FieldOffset(12)]
            internal uint interlaced;

            [FieldOffset(16)]
            internal global::System.IntPtr name;
        }

        public global::System.IntPtr __Instance { get; protected set; }

        internal static ProVideoMode __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ProVideoMode((void*) native, skipVTables);
        }

        internal static ProVideoMode __CreateInstance(ProVideoMode.__Internal native, bool skipVTables = false)
        {
            return new ProVideoMode(native, skipVTables);
        }

        private static void* __CopyValue(ProVideoMode.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ProVideoMode.__Internal));
            *(ProVideoMode.__Internal*) ret = native;                
            return ret.ToPointer();
        }

        private ProVideoMode(ProVideoMode.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProVideoMode(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal leaves the 80 bytes unset, so the getters return whatever was there until
        /// the record is filled.
        /// </summary>
        public ProVideoMode()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ProVideoMode.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProVideoMode()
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
            ProVideoMode __dummy;
            NativeToManagedMap.TryRemove(__Instance, out __dummy);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }

        /// <summary>
        /// Width, Height and FrameRate copy the current native value on each read, so changes made
        /// in the native record show up on the next call.
        /// </summary>
        public int Width
        {
            get
            {
                return ((__Internal*)__Instance)->width;
            }
        }

        public int Height
        {
            get
            {
                return ((__Internal*)__Instance)->height;
            }
        }

        public float FrameRate
        {
            get
            {
                return ((__Internal*)__Instance)->frameRate;
            }
        }

        /// <summary>
        /// The uint flag at offset 12 maps 0 to false and any other value, such as 1 or 2, to true.
        /// </summary>
        public bool Interlaced
        {
            get
            {
                return ((__Internal*)__Instance)->interlaced != 0;
            }
        }

        /// <summary>
        /// Read from the record's inline character array.
        /// </summary>
        public string Name
        {
            get
            {
                // Passes the address of the name field, not its value, so the string is read from
                // the bytes starting at offset 16.
                return global::ProPresenterCore.ProCore.Interop.Utility.StringMarshalling.StringFromCString(new IntPtr(&((__Internal*)__Instance)->name));
            }
        }
    }
}
