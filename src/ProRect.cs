/*
 * Wraps a 16-byte unmanaged rectangle made of a point followed by a size. Origin and Size do not
 * copy: each builds a non-owning ProPoint or ProSize over the matching part of this block. They
 * therefore show live values and stay valid only as long as this rectangle's memory does. Owned
 * blocks come from AllocHGlobal and are tracked in NativeToManagedMap until they are disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace ProPresenterCore.ProCore.Interop
{
    #region Dependencies

    #pragma warning disable CA1049, CA1311, CA1401, CA1707, CA1810, CA1815, CA1819, CA2101

    
    #endregion

    public unsafe class ProRect : IDisposable
    {
        /// <summary>
        /// origin fills bytes 0 to 7 and size bytes 8 to 15; for a block at address A, Origin wraps
        /// A and Size wraps A plus 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal ProPoint.__Internal origin;

            [FieldOffset(8)]
            internal ProSize.__Internal size;
        }
        
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProRect> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProRect>();

        protected bool __ownsNativeInstance;

        internal static ProRect __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProRect((void*) native, skipVTables);
        }

        internal static ProRect __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProRect(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return (void*) ret;
        }

        private ProRect(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, and Origin and Size would then wrap addresses
        /// 0 and 8, so they must not be used.
        /// </summary>
        protected ProRect(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProRect()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProRect()
        {
            Dispose(false);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProRect ignored;
            NativeToManagedMap.TryRemove(__Instance, out ignored);
            // Freeing an owned block invalidates every Origin and Size view taken from this
            // rectangle.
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
        /// A new wrapper is created on every call, and disposing it frees nothing because it does
        /// not own the memory it points into.
        /// </summary>
        public ProPoint Origin
        {
            get
            {
                return ProPoint.__CreateInstance(new IntPtr(&((__Internal*)__Instance)->origin));
            }
        }

        public ProSize Size
        {
            get
            {
                return ProSize.__CreateInstance(new IntPtr(&((__Internal*)__Instance)->size));
            }
        }
    }
}
