/*
 * Exposes left, right, top and bottom float insets stored in a 16-byte unmanaged block. The
 * properties read and write that block directly through __Instance, so a change is seen by
 * anything else holding the same pointer and nothing is cached on the managed side. Blocks that
 * are allocated or copied here are owned and registered in NativeToManagedMap. Borrowed pointers
 * are neither owned nor registered.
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

    public unsafe class ProInsets : IDisposable
    {
        /// <summary>
        /// The order is left, right, top, bottom at offsets 0, 4, 8 and 12.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal float left;

            [FieldOffset(4)]
            internal float right;

            [FieldOffset(8)]
            internal float top;

            [FieldOffset(12)]
            internal float bottom;
        }
        
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProInsets> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProInsets>();

        protected bool __ownsNativeInstance;

        internal static ProInsets __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProInsets((void*) native, skipVTables);
        }

        internal static ProInsets __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProInsets(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return (void*) ret;
        }

        private ProInsets(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProInsets(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        /// <summary>
        /// AllocHGlobal does not zero memory, so all four insets hold arbitrary values until each
        /// one is set.
        /// </summary>
        public ProInsets()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProInsets()
        {
            Dispose(false);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProInsets ignored;
            // The entry is removed before the block is freed, so the map stops returning a wrapper
            // whose memory is being released.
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
        /// Each accessor dereferences __Instance, so none may be used after Dispose or on an
        /// instance built from a null pointer, where the pointer is zero.
        /// </summary>
        public float Left
        {
            get
            {
                return ((__Internal*)__Instance)->left;
            }

            // Writes straight into native memory; for example, setting Left to 4 changes the four
            // bytes at offset 0 of the block.
            set
            {
                ((__Internal*)__Instance)->left = value;
            }
        }

        public float Right
        {
            get
            {
                return ((__Internal*)__Instance)->right;
            }

            set
            {
                ((__Internal*)__Instance)->right = value;
            }
        }

        public float Top
        {
            get
            {
                return ((__Internal*)__Instance)->top;
            }

            set
            {
                ((__Internal*)__Instance)->top = value;
            }
        }

        public float Bottom
        {
            get
            {
                return ((__Internal*)__Instance)->bottom;
            }

            set
            {
                ((__Internal*)__Instance)->bottom = value;
            }
        }
    }
}
