/*
 * Stores four 32-bit integers for a version (major, minor, patch and build) in a 16-byte unmanaged
 * block and exposes each as a read-write property. Every access goes straight to native memory
 * through __Instance, so values written here are visible to any code holding the same pointer.
 * Owned blocks come from AllocHGlobal or from copying a struct value and are tracked in
 * NativeToManagedMap until they are disposed. Borrowed pointers are never freed by this class.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace ProPresenterCore.ProCore.Interop
{
    #region Dependencies

    #pragma warning disable CA1049, CA1401, CA1707, CA1810, CA1815, CA1819, CA2101

    
    #endregion

    public unsafe class ProVersionInformation : IDisposable
    {
        /// <summary>
        /// The fields lie in declaration order at offsets 0, 4, 8 and 12, four bytes each with no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal int majorVersion;

            [FieldOffset(4)]
            internal int minorVersion;

            [FieldOffset(8)]
            internal int patchVersion;

            [FieldOffset(12)]
            internal int build;
        }
        
        
        
        
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        /// <summary>
        /// Static and shared across threads, so wrappers created anywhere can be found by their
        /// native address; only owning instances are added.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProVersionInformation> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProVersionInformation>();

        protected bool __ownsNativeInstance;

        internal static ProVersionInformation __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProVersionInformation((void*) native, skipVTables);
        }

        internal static ProVersionInformation __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProVersionInformation(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return (void*) ret;
        }

        private ProVersionInformation(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProVersionInformation(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// The allocation is not zeroed, so set all four fields before reading any of them.
        /// </summary>
        public ProVersionInformation()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProVersionInformation()
        {
            Dispose(false);
        }

        /// <summary>
        /// Calling this again after the pointer is cleared returns at once, so disposing more than
        /// once is harmless.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProVersionInformation ignored;
            NativeToManagedMap.TryRemove(__Instance, out ignored);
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

        /// <summary>
        /// The getter and setter both dereference __Instance, so using them after Dispose or on a
        /// wrapper built from a null pointer reads or writes address zero.
        /// </summary>
        public int MajorVersion
        {
            get
            {
                return ((__Internal*)__Instance)->majorVersion;
            }

            set
            {
                ((__Internal*)__Instance)->majorVersion = value;
            }
        }

        public int MinorVersion
        {
            get
            {
                return ((__Internal*)__Instance)->minorVersion;
            }

            set
            {
                ((__Internal*)__Instance)->minorVersion = value;
            }
        }

        public int PatchVersion
        {
            get
            {
                return ((__Internal*)__Instance)->patchVersion;
            }

            set
            {
                ((__Internal*)__Instance)->patchVersion = value;
            }
        }

        public int Build
        {
            get
            {
                return ((__Internal*)__Instance)->build;
            }

            // Writes take effect in native memory at once; nothing is buffered on the managed
            // side.
            set
            {
                ((__Internal*)__Instance)->build = value;
            }
        }
    }
}
