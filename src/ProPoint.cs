/*
 * Gives read-only access to an x and y float pair stored in 8 bytes of unmanaged memory. ProRect
 * hands out instances of this type that point into its own block, so a point may be a view of
 * another object's memory rather than an owned copy. Owned instances come from the public or
 * struct-copying constructors and are tracked in NativeToManagedMap until they are disposed.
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

    public unsafe class ProPoint : IDisposable
    {
        /// <summary>
        /// x is at offset 0 and y at offset 4; ProRect embeds this struct at its own offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct __Internal
        {
            [FieldOffset(0)]
            internal float x;

            [FieldOffset(4)]
            internal float y;
        }
        
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProPoint> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProPoint>();

        protected bool __ownsNativeInstance;

        /// <summary>
        /// ProRect.Origin calls this with an address inside the rectangle's block; the result
        /// neither owns that address nor registers it.
        /// </summary>
        internal static ProPoint __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProPoint((void*) native, skipVTables);
        }

        internal static ProPoint __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProPoint(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return (void*) ret;
        }

        private ProPoint(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProPoint(void* native, bool skipVTables = false)
        {
            // With a null pointer the wrapper keeps IntPtr.Zero, so X and Y must not be read from
            // it.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProPoint()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProPoint()
        {
            Dispose(false);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProPoint ignored;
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
        /// Reads the current native value on every access rather than a stored copy; with no
        /// setter, changes arrive only through the pointer.
        /// </summary>
        public float X
        {
            get
            {
                return ((__Internal*)__Instance)->x;
            }
        }

        public float Y
        {
            get
            {
                return ((__Internal*)__Instance)->y;
            }
        }
    }
}
