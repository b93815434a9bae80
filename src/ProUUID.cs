/*
 * Holds a 16-byte identifier in unmanaged memory and moves it to and from managed byte arrays.
 * Bytes copies out on read and copies in on write, so the returned array is detached and changing
 * it does not alter the native id. Owned blocks come from AllocHGlobal and are registered in
 * NativeToManagedMap. Borrowed pointers are only referenced.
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

    public unsafe class ProUUID : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct __Internal
        {
            /// <summary>
            /// A fixed buffer inside the struct, so the 16 bytes are stored inline and the struct
            /// needs no separate allocation.
            /// </summary>
            [FieldOffset(0)]
            internal fixed byte bytes[16];
        }
        
        
        protected int __PointerAdjustment;
        protected void*[] __OriginalVTables;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ProUUID> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ProUUID>();

        protected bool __ownsNativeInstance;

        internal static ProUUID __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ProUUID((void*) native, skipVTables);
        }

        internal static ProUUID __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ProUUID(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return (void*) ret;
        }

        private ProUUID(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        protected ProUUID(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public ProUUID()
        {
            // AllocHGlobal does not zero the block, so Bytes returns arbitrary content until it is
            // set.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~ProUUID()
        {
            Dispose(false);
        }

        public virtual void Dispose(bool disposing)
        {
            if (__Instance == IntPtr.Zero)
                return;
            ProUUID ignored;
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
        /// The 16 bytes of the id; setting it copies the first 16 bytes of the given array.
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                // Each read makes a fresh array, so two reads give equal contents but different
                // array objects.
                var __value = new byte[16];
                for (var i = 0; i < 16; i++)
                    __value[i] = ((__Internal*)__Instance)->bytes[i];
                return __value;
            }

            set
            {
                // The loop does not check the length. A 10-byte array writes bytes 0 to 9, then
                // value[10] throws IndexOutOfRangeException and the last six bytes stay unchanged.
                // A null array throws NullReferenceException.
                for (var i = 0; i < 16; i++)
                    ((__Internal*)__Instance)->bytes[i] = value[i];
            }
        }
    }
}
